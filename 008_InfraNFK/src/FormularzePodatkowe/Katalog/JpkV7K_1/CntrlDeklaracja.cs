using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Infra.Xml;
using Infra.Konwersje;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;
using Infra.NFK.EwidencjaVAT;
using Infra.Bezpieczenstwo;
using Infra.Typy;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7K_1
{
    [KonstruktorFormularzaAttr("JPK_V7K", 1)]
    public class CntrlDeklaracja : IKonstruktorFormularza
    {
        /// <summary>Numer wariantu deklaracji VAT7K</summary>
        private const int NumerWariantuDeklaracjiVAT7K = 15;
        /// <summary>Uprawnienia</summary>
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Formularz JPK_V7K
        /// </summary>
        private XSlFormularzePodatkowe formularzJpkVat;
        /// <summary>
        /// Rok i miesiąc źródłowy dla JPK_V7K
        /// </summary>
        private RokMiesiac rokMiesiac;
        /// <summary>Jeżeli ustawiono na true to formularz obejmuje deklaracje VAT7</summary>
        private bool czyVat7K;
        /// <summary>Rok i kwartał źródłowy dla formularza VAT7K</summary>
        private RokKwartal? rokKwartalVat7K;
        /// <summary>Czy deklaracja JPK_VAT 7K jest deklaracją korygującą</summary>
        private bool czyKorekta;
        /// <summary>Uzasadnienie korekty</summary>
        private string uzasadnienieKorekty;
        /// <summary>Tabela z dodatkowymi danymi kontrahenta</summary>
        private DSFKDokKontrahenci dsDokKth;
        /// <summary>Tabela z informacjami o znacznikach dokumentu</summary>
        private Infra.NFK.Slowniki.FKDokZnaczniki.DSFKDokZnaczniki dsDokZnacznikiGTUSprzedaz;
        /// <summary>Tabela z informacjami o procedurach dokumentu</summary>
        private Infra.NFK.Slowniki.FKDokZnaczniki.DSFKDokZnaczniki dsDokZnacznikiProcedurySprzedaz;
        /// <summary>Tabela z informacjami o opisach pol dokumentu dokumentu</summary>
        private Infra.NFK.Slowniki.FKDokZnaczniki.DSFKDokZnaczniki dsDokZnacznikiOpisSprzedaz;
        /// <summary>Tabela z informacjami o procedurach dokumentu zakupu</summary>
        private Infra.NFK.Slowniki.FKDokZnaczniki.DSFKDokZnaczniki dsDokZnacznikiProceduryZakup;
        /// <summary>Słownik kontrahentów</summary>
        private DSXSlKth dsXSlKth;
        /// <summary>Słownik miast</summary>
        private DSXSlMiast dsMiasta;
        /// <summary>Tabela ze słownikiem państw</summary>
        private Infra.XInfra.DSXPanstwa dsPanstwa;
        /// <summary>Tabela ze słownikiem form prawnych</summary>
        private Infra.XInfra.Slowniki.XFormyPrawne.DSXFormyPrawne dsFormyPrawne;
        /// <summary>Specjalna wartość NIP</summary>
        private const string BrakNIP = "brak";
        /// <summary>
        /// Okresy
        /// </summary>
        private XOkresy okres;

        /// <summary>
        /// Konstrktor obiektu klasy zawierającej logikę tworzenia formularza
        /// </summary>
        /// <param name="upr">Uprawnienia</param>
        /// <param name="formularzJpkVat">JPK VAT 7</param>
        /// <param name="rokMiesiac">Rok miesiąc źródłowy dla danych</param>
        /// <param name="czyDeklaracjaVat7K">True jeżeli formularz ma obejmować deklaracje VAT7K</param>
        /// <param name="rokKwartalVat7K">Rok i kwartał dla deklaracji VAT7K</param>
        /// <param name="czyKorekta">Deklaracja JPK_V7K korygująca</param>
        /// <param name="uzasadnienieKorekty">Uzasadnienie korekty</param>
        /// <param name="okres">Okres</param>
        public CntrlDeklaracja(Uprawnienia upr, XSlFormularzePodatkowe formularzJpkVat, RokMiesiac rokMiesiac, bool czyDeklaracjaVat7K, RokKwartal? rokKwartalVat7K, bool czyKorekta, string uzasadnienieKorekty, XOkresy okres)
        {
            // The form passed in must have the same symbol and form number as this class's
            // attribute. Any other form is rejected before any state is stored.
            if (!CzyFormularzVATObslugiwany(formularzJpkVat))
                throw new ArgumentException("Ta klasa wymaga aby przekazano obslugiwany formularz JPK_V7K. Przekazano formularz: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularzJpkVat, false));

            // A quarter is required whenever the declaration is requested, because Deklaracja and
            // the quarterly register read rokKwartalVat7K.Value without checking it.
            if (czyDeklaracjaVat7K && !rokKwartalVat7K.HasValue)
                throw new ArgumentException("Jeżeli podano parametr \"czyDeklaracjaVat7K\", to należy też wskazać kwartał dla deklaracji");
            this.okres = okres;

            this.upr = upr;
            this.formularzJpkVat = formularzJpkVat;
            this.rokMiesiac = rokMiesiac;
            this.czyKorekta = czyKorekta;
            czyVat7K = czyDeklaracjaVat7K;
            this.rokKwartalVat7K = rokKwartalVat7K;
            this.uzasadnienieKorekty = uzasadnienieKorekty;
        }

        /// <summary>
        /// Konstruuje obiekt formularza na podstawie parametrów całego obiektu
        /// </summary>
        /// <returns>Rezultat konstrukcji formularza, obiekt zawiera sam formularz lub infromację na temat błędu</returns>
        public WynikKonstrukcjiFormularza TworzFormularz()
        {
            //tworzenie wyniku utworzenia formularze
            WynikKonstrukcjiFormularza wynikKonstrukcji = new WynikKonstrukcjiFormularza();

            //tworzenie pojemnika na dane pomocnicze
            dsDokKth = new DSFKDokKontrahenci();
            dsDokZnacznikiGTUSprzedaz = new Infra.NFK.Slowniki.FKDokZnaczniki.DSFKDokZnaczniki();
            dsDokZnacznikiProcedurySprzedaz = new Infra.NFK.Slowniki.FKDokZnaczniki.DSFKDokZnaczniki();
            dsDokZnacznikiOpisSprzedaz = new Infra.NFK.Slowniki.FKDokZnaczniki.DSFKDokZnaczniki();
            dsDokZnacznikiProceduryZakup = new Infra.NFK.Slowniki.FKDokZnaczniki.DSFKDokZnaczniki();
            dsXSlKth = new DSXSlKth();
            dsMiasta = new DSXSlMiast();
            dsPanstwa = new Infra.XInfra.DSXPanstwa();
            dsFormyPrawne = new Infra.XInfra.Slowniki.XFormyPrawne.DSXFormyPrawne();
            // All dictionaries and marker groups are loaded in full once per TworzFormularz call.
            // The row builders then search them in memory.
            Infra.NFK.FKDokKontrahenci.DajWszystko(dsDokKth);
            Infra.NFK.FKDokZnaczniki.DajWszystkoGrupa("GTU_S", dsDokZnacznikiGTUSprzedaz);
            Infra.NFK.FKDokZnaczniki.DajWszystkoGrupa("PROC_S", dsDokZnacznikiProcedurySprzedaz);
            Infra.NFK.FKDokZnaczniki.DajWszystkoGrupa("OPIS_S", dsDokZnacznikiOpisSprzedaz);
            Infra.NFK.FKDokZnaczniki.DajWszystkoGrupa("PROC_Z", dsDokZnacznikiProceduryZakup);
            Infra.XInfra.XSlKth.DajWszystko(dsXSlKth);
            Infra.XInfra.XSlMiast.DajWszystko(dsMiasta);
            Infra.XInfra.XPanstwa.DajWszystko(dsPanstwa);
            Infra.XInfra.XFormyPrawne.DajWszystko(dsFormyPrawne);

            //lista na wiadomości bledy i ostrzezenia
            List<string> bledyIUwagi = new List<string>();

            //utworzenie obiektu opisującego formularz
            JPK jpk = new JPK();

            // Any exception marks the form as not created and adds its message as an error. The
            // XML is still generated below from whatever parts of jpk were filled before the
            // failure.
            try
            {
                //utworzenie nagłówka
                jpk.Naglowek = JPKNaglowek(bledyIUwagi);

                //utworzenie Podmiotu1
                jpk.Podmiot1 = Podmiot1(bledyIUwagi);

                //utworzenie Deklaracji
                if (czyVat7K)
                {
                    // The declaration is filled first from the quarterly VAT totals. A separate
                    // quarterly register is then built only so its flagged rows can fill
                    // P_68/P_69. That quarterly register is then discarded, and the monthly
                    // register built below is the one put into the file. Both register builds add
                    // their warnings to the same list, so the same warning can appear twice.
                    jpk.Deklaracja = Deklaracja(bledyIUwagi);

                    //przeliczenie kolumn deklaracji korygujących podstawę opodatkowana ze zwrotami z art. 89a ust. 1
                    var ewidencjaZaKwartal = Ewidencja(true, bledyIUwagi);
                    // This must run after Deklaracja, because it overwrites P_68 and P_69 on the
                    // PozycjeSzczegolowe that Deklaracja created. If Deklaracja returned early on
                    // a template problem, the positions object still exists and is still updated.
                    WyliczKolumnyDeklaracjiKorPodstOpodArt89aUst1(jpk.Deklaracja, ewidencjaZaKwartal);
                }

                //utworzenie Ewidencji
                jpk.Ewidencja = Ewidencja(false, bledyIUwagi);

                wynikKonstrukcji.CzyUtworzono = true;
            }
            catch (Exception ex)
            {
                wynikKonstrukcji.CzyUtworzono = false;
                bledyIUwagi.Add("Błąd: " + ex.Message);
            }

            Infra.Xml.XmlCreator<JPK> creator = new Infra.Xml.XmlCreator<JPK>(false);

            //zwrocenie wyniku i komunikatow
            wynikKonstrukcji.Nazwa = "JPK_V7K (1) za okres " + rokMiesiac.ToString() + (rokKwartalVat7K.HasValue ? " + VAT7 kwartał " + rokKwartalVat7K.Value.ToString() : "");
            wynikKonstrukcji.RodzajFormularza = RodzajFormularzaEnum.PlikJPK_Xml;
            wynikKonstrukcji.FormularzXML = creator.Create(jpk);
            wynikKonstrukcji.BledyIUwagiKonstrukcji = bledyIUwagi.ToArray();

            return wynikKonstrukcji;
        }

        /// <summary>
        /// Na podstawie przekazanej deklaracji i przekazanej ewidencji, oblicza pola 68 i 69 deklaracji które odnoszą się do kolumn korygujących, a nie zawierających wartości do sumy z okresu, deklaracji
        /// </summary>
        /// <param name="deklaracja">Deklaracja</param>
        /// <param name="ewidencja">Ewidencja</param>
        private void WyliczKolumnyDeklaracjiKorPodstOpodArt89aUst1(JPKDeklaracja deklaracja, JPKEwidencja ewidencja)
        {
            if (deklaracja?.PozycjeSzczegolowe != null)
            {
                if (ewidencja?.SprzedazWiersz != null)
                {
                    //wyciągnięcie z ewidencji tylko operacji ujemnych o vacie
                    var operacjeUjemneZeZwrotamiArt89aUst1 = ewidencja.SprzedazWiersz.Where(s => s.KorektaPodstawyOpodtSpecified && s.KorektaPodstawyOpodt == 1).ToList();

                    // The sums stay null until at least one negative amount is found, so P_68/P_69
                    // are left untouched when no flagged row has a negative value. Positive
                    // amounts on flagged rows are never counted.
                    decimal? sumaCalkowitaZwrotowNetto = null;
                    decimal? sumaCalkowitaZwrotowVat = null;

                    foreach (var operacjaZeZwrotem in operacjeUjemneZeZwrotamiArt89aUst1)
                    {
                        if(operacjaZeZwrotem.K_15Specified && operacjaZeZwrotem.K_15 < 0)
                        {
                            // Net amounts come from K_15, K_17 and K_19, and VAT amounts from
                            // K_16, K_18 and K_20. For example, K_15 = -100.004 and K_17 = -50
                            // give a net sum of -150.004.
                            sumaCalkowitaZwrotowNetto = (sumaCalkowitaZwrotowNetto ?? 0) + operacjaZeZwrotem.K_15;
                        }
                        if(operacjaZeZwrotem.K_17Specified && operacjaZeZwrotem.K_17 < 0)
                        {
                            sumaCalkowitaZwrotowNetto = (sumaCalkowitaZwrotowNetto ?? 0) + operacjaZeZwrotem.K_17;
                        }
                        if(operacjaZeZwrotem.K_19Specified && operacjaZeZwrotem.K_19 < 0)
                        {
                            sumaCalkowitaZwrotowNetto = (sumaCalkowitaZwrotowNetto ?? 0) + operacjaZeZwrotem.K_19;
                        }

                        if (operacjaZeZwrotem.K_16Specified && operacjaZeZwrotem.K_16 < 0)
                        {
                            sumaCalkowitaZwrotowVat = (sumaCalkowitaZwrotowVat ?? 0) + operacjaZeZwrotem.K_16;
                        }
                        if (operacjaZeZwrotem.K_18Specified && operacjaZeZwrotem.K_18 < 0)
                        {
                            sumaCalkowitaZwrotowVat = (sumaCalkowitaZwrotowVat ?? 0) + operacjaZeZwrotem.K_18;
                        }
                        if (operacjaZeZwrotem.K_20Specified && operacjaZeZwrotem.K_20 < 0)
                        {
                            sumaCalkowitaZwrotowVat = (sumaCalkowitaZwrotowVat ?? 0) + operacjaZeZwrotem.K_20;
                        }
                    }

                    if (sumaCalkowitaZwrotowNetto.HasValue)
                        sumaCalkowitaZwrotowNetto = Math.Round(sumaCalkowitaZwrotowNetto.Value, 2, MidpointRounding.AwayFromZero);

                    if (sumaCalkowitaZwrotowVat.HasValue)
                        sumaCalkowitaZwrotowVat = Math.Round(sumaCalkowitaZwrotowVat.Value, 2, MidpointRounding.AwayFromZero);

                    if (sumaCalkowitaZwrotowNetto.HasValue)
                        deklaracja.PozycjeSzczegolowe.P_68 = sumaCalkowitaZwrotowNetto.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

                    if (sumaCalkowitaZwrotowVat.HasValue)
                        deklaracja.PozycjeSzczegolowe.P_69 = sumaCalkowitaZwrotowVat.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Tworzy element nagłówka
        /// </summary>
        /// <param name="bledyIUwagi">W parametrze przekazywana jest kolekcja w której mogą pojawic się błędy i uwagi związane z tworzeniem nagłówka</param>
        /// <returns>Element nagłówka</returns>
        private JPKNaglowek JPKNaglowek(List<string> bledyIUwagi)
        {
            var atrybutKonstruktora = DajAtrybutKonstruktorDeklaracji();

            //utworzenie nagłówka
            JPKNaglowek naglowek = new JPKNaglowek();
            naglowek.KodFormularza = new TNaglowekKodFormularza();
            naglowek.KodFormularza.Value = TKodFormularza.JPK_VAT;
            // The form variant comes from the number in the class attribute, so the header always
            // matches the form that CzyFormularzVATObslugiwany accepted.
            naglowek.WariantFormularza = (sbyte)(atrybutKonstruktora.NumerWzoru);
            naglowek.DataWytworzeniaJPK = DateTime.Now;
            naglowek.NazwaSystemu = "NORREVIO";
            naglowek.Rok = rokMiesiac.Rok.ToString(System.Globalization.CultureInfo.InvariantCulture);
            naglowek.Miesiac = ((sbyte)(rokMiesiac.Miesiac));
            naglowek.CelZlozenia = new TNaglowekCelZlozenia();
            if (!czyKorekta)
            {
                // A first filing uses purpose 1 and a correction uses purpose 2.
                naglowek.CelZlozenia.Value = 1;
            }
            else
            {
                naglowek.CelZlozenia.Value = 2;
            }

            //pobranie danych firmy
            XFirmaCechy firma = null;
            XSlUS urzadSkarbowy = null;
            firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            if (firma != null)
                urzadSkarbowy = XSlUS.DajObiekt(firma.opisFirmy2);

            //pobranie informacji o urzedzie skarbowym
            if (firma == null)
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            // When the company is not found, this warning is added as well, because no tax office
            // could be looked up.
            if (urzadSkarbowy == null)
                bledyIUwagi.Add("Nie odnaleziono danych o urzędzie skarbowym w tabeli XFirmaCechy");
            if (urzadSkarbowy != null)
                //próba wpisania kodu urzędu
                if (System.Enum.TryParse("Item" + urzadSkarbowy.kodEUS, true, out TKodUS kodUs))
                    naglowek.KodUrzedu = kodUs;
                else
                    bledyIUwagi.Add("Błędny kod urzędu skarbowego: \"" + urzadSkarbowy.kodEUS + "\" dla urzędu firmy: \"" + urzadSkarbowy.nazwaSkr + "\"");

            //zwrocenie obiektu
            return naglowek;
        }

        /// <summary>
        /// Tworzy element Podmiot1
        /// </summary>
        /// <param name="bledyIUwagi">W parametrze przekazywana jest kolekcja w której mogą pojawic się błędy i uwagi związane z tworzeniem elementu Podemiot1</param>
        /// <returns>Element Podemiot1</returns>
        private JPKPodmiot1 Podmiot1(List<string> bledyIUwagi)
        {
            JPKPodmiot1 podmiot1 = new JPKPodmiot1();
            var firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            if (firma == null)
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            else
            {
                DSXMedia media = new DSXMedia();
                XMedia.DajMaileSySlowSyKlucz(firma.sySlow, firma.syPodm, media);

                DSXMedia telefony = new DSXMedia();
                XMedia.DajTelefonySySlowSyKlucz(firma.sySlow, firma.syPodm, telefony);

                // Only the legal form "F" is written as a natural person. Every other value,
                // including null, is written as a non-natural person.
                if (firma.syFormyPraw != "F")
                {
                    var nfFirmy = DajNazwePelnaFirmy(firma.naFirmy1, firma.naFirmy2, firma.naFirmy3, firma.naFirmy4);
                    if (string.IsNullOrEmpty(nfFirmy))
                        bledyIUwagi.Add("W danych firmy nie wypełniono nazwy pełnej firmy");

                    string nipFirmy;
                    if (!string.IsNullOrWhiteSpace(firma.nIP))
                        nipFirmy = firma.nIP.Replace("-", "").Replace(" ", "");
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełnionio numeru NIP");
                        nipFirmy = string.Empty;
                    }

                    //ustawienie danych instytucji
                    var osobaNiefizyczna = new TPodmiotDowolnyBezAdresuOsobaNiefizyczna();
                    podmiot1.Item = osobaNiefizyczna;

                    if (!string.IsNullOrEmpty(nfFirmy))
                        osobaNiefizyczna.PelnaNazwa = nfFirmy;

                    if (!string.IsNullOrEmpty(nipFirmy))
                        osobaNiefizyczna.NIP = nipFirmy;

                    // Only the first e-mail and the first phone number are used. A missing phone
                    // number is not reported, while a missing e-mail is.
                    if (media.XMedia.Count > 0)
                        osobaNiefizyczna.Email = media.XMedia[0].Zawartosc;
                    else
                        bledyIUwagi.Add("Nie wypełniono adresu e-mail w danych własnych firmy. Proszę o wypełnienie adresu w opcji dane firmy - zakładka dane kontatowe");

                    if (telefony.XMedia.Count > 0)
                        osobaNiefizyczna.Telefon = telefony.XMedia[0].Zawartosc;
                }
                else
                {
                    //ustawienie danych osoby fizycznej
                    var osobaFizyczna = new TPodmiotDowolnyBezAdresuOsobaFizyczna();
                    podmiot1.Item = osobaFizyczna;

                    string naFirmy3;
                    if (!string.IsNullOrWhiteSpace(firma.naFirmy3))
                        naFirmy3 = firma.naFirmy3;
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono imienia");
                        naFirmy3 = string.Empty;
                    }

                    string naFirmy4;
                    if (!string.IsNullOrWhiteSpace(firma.naFirmy4))
                        naFirmy4 = firma.naFirmy4;
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono nazwiska");
                        naFirmy4 = string.Empty;
                    }

                    DateTime? dataUrodzenia;
                    // A date in 1900 or earlier is treated as not filled in.
                    if (firma.dataRozpDzial.HasValue && firma.dataRozpDzial.Value.Year > 1900)
                        dataUrodzenia = firma.dataRozpDzial;
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono daty urodzenia");
                        dataUrodzenia = null;
                    }

                    string nipFirmy;
                    if (!string.IsNullOrWhiteSpace(firma.nIP))
                        nipFirmy = firma.nIP.Replace("-", "").Replace(" ", "");
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełnionio numeru NIP");
                        nipFirmy = string.Empty;
                    }

                    if (!string.IsNullOrWhiteSpace(naFirmy4))
                        osobaFizyczna.Nazwisko = naFirmy4;

                    if (!string.IsNullOrWhiteSpace(naFirmy3))
                        osobaFizyczna.ImiePierwsze = naFirmy3;

                    if (dataUrodzenia.HasValue)
                        osobaFizyczna.DataUrodzenia = dataUrodzenia.Value;

                    if (!string.IsNullOrWhiteSpace(nipFirmy))
                        osobaFizyczna.NIP = nipFirmy;

                    if (media.XMedia.Count > 0)
                        osobaFizyczna.Email = media.XMedia[0].Zawartosc;
                    else
                        bledyIUwagi.Add("Nie wypełniono adresu e-mail w danych własnych firmy. Proszę o wypełnienie adresu w opcji dane firmy - zakładka dane kontatowe");

                    if (telefony.XMedia.Count > 0)
                        osobaFizyczna.Telefon = telefony.XMedia[0].Zawartosc;
                }
            }

            return podmiot1;
        }

        /// <summary>
        /// Tworzy element Deklaracja
        /// </summary>
        /// <param name="bledyIUwagi">W parametrze przekazywana jest kolekcja w której mogą pojawic się błędy i uwagi związane z tworzeniem elementu Deklaracja</param>
        /// <returns>Element Deklaracja</returns>
        private JPKDeklaracja Deklaracja(List<string> bledyIUwagi)
        {
            JPKDeklaracja deklaracja = new JPKDeklaracja();

            deklaracja.Naglowek = new JPKDeklaracjaNaglowek();
            deklaracja.Naglowek.KodFormularzaDekl = new JPKDeklaracjaNaglowekKodFormularzaDekl();
            deklaracja.Naglowek.WariantFormularzaDekl = NumerWariantuDeklaracjiVAT7K;
            // The quarter is cast to sbyte, so it is expected to be in the 1 to 4 range.
            deklaracja.Naglowek.Kwartal = (sbyte)rokKwartalVat7K.Value.Kwartal;

            deklaracja.Pouczenia = 1m;

            deklaracja.PozycjeSzczegolowe = DeklaracjaPozycjeSzczegolowe(bledyIUwagi);

            return deklaracja;
        }

        /// <summary>
        /// Tworzy pozycje szczegolowe do deklaracji
        /// </summary>
        /// <param name="bledyIUwagi">W parametrze przekazywana jest kolekcja w której mogą pojawic się błędy i uwagi związane z tworzeniem pola</param>
        /// <returns>Pozycje szczegolowe do deklaracji</returns>
        private JPKDeklaracjaPozycjeSzczegolowe DeklaracjaPozycjeSzczegolowe(List<string> bledyIUwagi)
        {
            //tworzenie pustej struktury 
            var pozycjeSzczegolowe = new JPKDeklaracjaPozycjeSzczegolowe();



            if (czyKorekta && !string.IsNullOrWhiteSpace(uzasadnienieKorekty))
                pozycjeSzczegolowe.P_ORDZU = uzasadnienieKorekty;

            //pobranie źródłowej listy pól dla formularza VAT7
            var dsPola = new DataSet();
            FKFormularzePodatkowePozDef.DajWszystkoDlaFormularzaOkresO(okres.okresO, formularzJpkVat.symbDeklaracji, formularzJpkVat.rok.Value, formularzJpkVat.numerWzoru.Value, dsPola);
            // The field definitions are read from the first table of the DataSet.
            FKFormularzePodatkowePozDef[] definicjaPol = dsPola.Tables[0].Rows.Cast<DataRow>().Select(row => FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(row)).ToArray();


            //wyznaczenie listy wzorców sum zbiorczych użytych do zdefiniowania pozycji formularza
            var wzorceSumyVat = DajUzyteWzorceSumZbiorczychWPozycjach(definicjaPol);

            //informacja dla użytkownika jeżeli nie wskazano żadnego wzorca sum dla formularza VAT7
            if (wzorceSumyVat.Length == 0)
            {
                bledyIUwagi.Add("Brak definicji wartości dla pól formularza. Proszę uzupełnić definicję pól.");
                return pozycjeSzczegolowe;
            }

            //informacja dla użytkownika jeżeli wskazano więcej niż jeden wzorzec sum dla formularza VAT7
            if (wzorceSumyVat.Length > 1)
            {
                bledyIUwagi.Add("Błędna definicja wartości dla pól formularza: definicja pól zawiera wartości sum zbiorczych z róznych wzorców. Proszę poprawić definicję pól.");
                return pozycjeSzczegolowe;
            }

            var wzorzecSumaVat = wzorceSumyVat[0];


            //pobranie zestawu danych zawierującego wszystkie watrości sum na poziomie miesiąca
            DSSumyZbiorczeVATWybor dsWyboru = new DSSumyZbiorczeVATWybor();
            var sumyVat = new CntrlZarzadzanieRaportami(upr, okres);
            sumyVat.DajVatSumyDSWybor(wzorzecSumaVat.okresO.Value, dsWyboru);


            //przygotowanie układu filtrów wybranych danych dla VAT
            var param = new ParametrySumyZbiorczeVAT();
            param.WzorzecSumyVAT = wzorzecSumaVat;
            param.OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy;
            param.OkresOkres = OkresVATOkresEnum.Kwartal;
            param.OkresKwartal = rokKwartalVat7K.Value;
            // Only posted documents are included, whether or not their month is closed.
            param.StatusDokumentow = new StatusDokumentowEnum[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety };
            param.WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie;

            //pobranie danych dla VAT
            var dsVat = new DSEwidencjaVAT();
            var dsSumyZbiorcze = new DSSumyZbiorczeVAT();
            var ctrl = new CntrlEwidencjaVAT(upr, okres);
            ctrl.DajDaneSumyZbiorczeVAT((param), dsVat);
            ctrl.UtworzKolumnyWartosciSumyZbiorczeVAT((param), dsSumyZbiorcze);
            ctrl.OdswiezWartosciZDanychSumyZbiorczeVAT((param), dsVat, dsSumyZbiorcze, true, false);



            //przedział czasu wyliczenia pola - część wspólna okresu obrachunkowego i kwartału
            PrzedzialCzasu przedzialWykonaniaKwartal = new PrzedzialCzasu(okres.dataOd, okres.dataDo).CzescWspolna(rokKwartalVat7K.Value.JakoPrzedzialCzasu());


            //dla wszystkich definicji pozycji VAT7
            foreach (var defPola in definicjaPol)
            {

                //uwzględnienie tylko pól o typie wartości Pusta
                if (TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString()) == TypWartosciPozDefEnum.SumaZbiorcza)
                {
                    //pominięcie komórek nie zawierających filtrów do sum zbiorczych
                    if (defPola.rokObOd.HasValue && defPola.mcObOd.HasValue && !string.IsNullOrEmpty(defPola.wzorzecSumyVat) && !string.IsNullOrEmpty(defPola.sySumyVat))
                    {
                        DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej = null;
                        if (!defPola.lpSumyWgStawek.HasValue)
                            wartoscSumyZbiorczej = dsSumyZbiorcze.FKVatSumy.FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd((short)defPola.okresO.Value, 0, defPola.sySumyVat, defPola.wzorzecSumyVat, (short)defPola.mcObOd.Value, (short)defPola.rokObOd.Value);
                        else
                        {
                            //pobranie informacji na temat filtrów przekazanych do raportu sum - stawki od 09.2018
                            var rejVatSumyStawki = dsWyboru.FKRejVatSumyStawki.FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVatLpSumyWgStawek((short)defPola.okresO.Value, (short)defPola.rokObOd.Value, (short)defPola.mcObOd.Value, defPola.wzorzecSumyVat, defPola.sySumyVat, (short)defPola.lpSumyWgStawek.Value);
                            if (rejVatSumyStawki == null) { bledyIUwagi.Add("Nie odnaleziono wybranych stawek VAT dla pola: " + defPola.numerPola + " - " + defPola.opisPola); continue; }

                            //zamiana przekazanych uprzednio filtrów wg stawek na listę stawek
                            var stawkiVat = rejVatSumyStawki.WybraneStawkiVat.Split('|');

                            //analizowanie wszystkich danych sum rozdzielonych na stawki w poszukiwaniu sumy spełniającej cechę wszystkich wybranych stawek
                            wartoscSumyZbiorczej = dsSumyZbiorcze.FKVatSumy.Where(sumaRow => sumaRow.OkresO == defPola.okresO.Value && sumaRow.RokObOd == defPola.rokObOd.Value && sumaRow.McObOd == defPola.mcObOd.Value && sumaRow.WzorzecSumyVat == defPola.wzorzecSumyVat && sumaRow.SySumyVat == defPola.sySumyVat && !string.IsNullOrEmpty(sumaRow.CustPozVat))
                                .Select(sumaRow => new { sumaRow, stawkiSumy = sumaRow.CustPozVat.Split('|') })
                                .Where(a => stawkiVat.Intersect(a.stawkiSumy).Count() == a.stawkiSumy.Length).Select(a => a.sumaRow).FirstOrDefault();
                        }
                        if (wartoscSumyZbiorczej != null)
                        {
                            //pobranie określenia pola jako liczby (P_x)
                            RdWartosciPozDefEnum rodzajWartosci = RdWartosciPozDefEnumParser.Parse(defPola.rdWartosci.ToString());
                            string nzKolumnySumyZbiorczej = DajSymbolNettoVatBruttoSumyZbiorcze(rodzajWartosci);

                            DataColumn dcSlownik = ctrl.DajKolumneZWartosciaSumyZbiorczej(dsSumyZbiorcze, przedzialWykonaniaKwartal, nzKolumnySumyZbiorczej);

                            if (dcSlownik != null)
                            {
                                //pobranie wartości pola
                                var wartPola = (decimal)wartoscSumyZbiorczej[dcSlownik];


                                //przejście na liczby całkowite
                                wartPola = Math.Round(wartPola, 0, MidpointRounding.AwayFromZero);

                                int numerPola;
                                // In the declaration, a non-numeric field number only adds a
                                // warning. The register path at line 874 has no such handling.
                                if (int.TryParse(defPola.numerPola, out numerPola))
                                    UstawWartoscPola(pozycjeSzczegolowe, numerPola, wartPola, bledyIUwagi);
                                else
                                    bledyIUwagi.Add("Nie udało się zinterpretować numeru pola jako liczby dla pola: " + defPola.numerPola + " - " + defPola.opisPola);

                            }
                            else
                                bledyIUwagi.Add("Nie udało się odnaleźć wartości sumy zbiorczej dla pola: " + defPola.numerPola + " - " + defPola.opisPola + " w okresie: " + rokMiesiac.ToString() + " i rodzaju wartości: " + rodzajWartosci.ToString());

                        }


                    }

                }

            }

            //wyliczenie wartości zależnych (oblicznych na podstawie innych wartości)
            ObliczSumyDeklaracji(pozycjeSzczegolowe);


            return pozycjeSzczegolowe;


        }

        /// <summary>
        /// Wylicza wartości sum, które nie są bezpośrednio przechowywane w bazie danych
        /// Należy przeprowadzić wszystkie obliczenia, które nie są bezpośrednio przechowywane w bazie danych ale sa wymagane do wyliczenia
        /// </summary>
        /// <param name="pozycjeSzczegolowe">Obiekt przechowujący wartości pól formularza</param>
        private void ObliczSumyDeklaracji(JPKDeklaracjaPozycjeSzczegolowe pozycjeSzczegolowe)
        {
            if (pozycjeSzczegolowe != null)
            {
                // Each field is stored as an integer string produced by UstawWartoscPola, so a
                // plain decimal.Parse is enough here. A null field counts as 0.
                decimal p10, p11, p13, p15, p16, p17, p18, p19, p20, p21, p22, p23, p24, p25, p26, p27, p28, p29, p30, p31, p32, p33, p34, p35, p36;
                p10 = pozycjeSzczegolowe.P_10 != null ? decimal.Parse(pozycjeSzczegolowe.P_10) : 0;
                p11 = pozycjeSzczegolowe.P_11 != null ? decimal.Parse(pozycjeSzczegolowe.P_11) : 0;
                p13 = pozycjeSzczegolowe.P_13 != null ? decimal.Parse(pozycjeSzczegolowe.P_13) : 0;
                p15 = pozycjeSzczegolowe.P_15 != null ? decimal.Parse(pozycjeSzczegolowe.P_15) : 0;
                p16 = pozycjeSzczegolowe.P_16 != null ? decimal.Parse(pozycjeSzczegolowe.P_16) : 0;
                p17 = pozycjeSzczegolowe.P_17 != null ? decimal.Parse(pozycjeSzczegolowe.P_17) : 0;
                p18 = pozycjeSzczegolowe.P_18 != null ? decimal.Parse(pozycjeSzczegolowe.P_18) : 0;
                p19 = pozycjeSzczegolowe.P_19 != null ? decimal.Parse(pozycjeSzczegolowe.P_19) : 0;
                p20 = pozycjeSzczegolowe.P_20 != null ? decimal.Parse(pozycjeSzczegolowe.P_20) : 0;
                p21 = pozycjeSzczegolowe.P_21 != null ? decimal.Parse(pozycjeSzczegolowe.P_21) : 0;
                p22 = pozycjeSzczegolowe.P_22 != null ? decimal.Parse(pozycjeSzczegolowe.P_22) : 0;
                p23 = pozycjeSzczegolowe.P_23 != null ? decimal.Parse(pozycjeSzczegolowe.P_23) : 0;
                p24 = pozycjeSzczegolowe.P_24 != null ? decimal.Parse(pozycjeSzczegolowe.P_24) : 0;
                p25 = pozycjeSzczegolowe.P_25 != null ? decimal.Parse(pozycjeSzczegolowe.P_25) : 0;
                p26 = pozycjeSzczegolowe.P_26 != null ? decimal.Parse(pozycjeSzczegolowe.P_26) : 0;
                p27 = pozycjeSzczegolowe.P_27 != null ? decimal.Parse(pozycjeSzczegolowe.P_27) : 0;
                p28 = pozycjeSzczegolowe.P_28 != null ? decimal.Parse(pozycjeSzczegolowe.P_28) : 0;
                p29 = pozycjeSzczegolowe.P_29 != null ? decimal.Parse(pozycjeSzczegolowe.P_29) : 0;
                p30 = pozycjeSzczegolowe.P_30 != null ? decimal.Parse(pozycjeSzczegolowe.P_30) : 0;
                p31 = pozycjeSzczegolowe.P_31 != null ? decimal.Parse(pozycjeSzczegolowe.P_31) : 0;
                p32 = pozycjeSzczegolowe.P_32 != null ? decimal.Parse(pozycjeSzczegolowe.P_32) : 0;
                p33 = pozycjeSzczegolowe.P_33 != null ? decimal.Parse(pozycjeSzczegolowe.P_33) : 0;
                p34 = pozycjeSzczegolowe.P_34 != null ? decimal.Parse(pozycjeSzczegolowe.P_34) : 0;
                p35 = pozycjeSzczegolowe.P_35 != null ? decimal.Parse(pozycjeSzczegolowe.P_35) : 0;
                p36 = pozycjeSzczegolowe.P_36 != null ? decimal.Parse(pozycjeSzczegolowe.P_36) : 0;

                decimal p39;
                p39 = pozycjeSzczegolowe.P_39 != null ? decimal.Parse(pozycjeSzczegolowe.P_39) : 0;

                decimal p41;
                p41 = pozycjeSzczegolowe.P_41 != null ? decimal.Parse(pozycjeSzczegolowe.P_41) : 0;

                decimal p43;
                p43 = pozycjeSzczegolowe.P_43 != null ? decimal.Parse(pozycjeSzczegolowe.P_43) : 0;
                decimal p44;
                p44 = pozycjeSzczegolowe.P_44 != null ? decimal.Parse(pozycjeSzczegolowe.P_44) : 0;
                decimal p45;
                p45 = pozycjeSzczegolowe.P_45 != null ? decimal.Parse(pozycjeSzczegolowe.P_45) : 0;
                decimal p46;
                p46 = pozycjeSzczegolowe.P_46 != null ? decimal.Parse(pozycjeSzczegolowe.P_46) : 0;
                decimal p47;
                p47 = pozycjeSzczegolowe.P_47 != null ? decimal.Parse(pozycjeSzczegolowe.P_47) : 0;

                decimal p49;
                p49 = pozycjeSzczegolowe.P_49 != null ? decimal.Parse(pozycjeSzczegolowe.P_49) : 0;
                decimal p50;
                p50 = pozycjeSzczegolowe.P_50 != null ? decimal.Parse(pozycjeSzczegolowe.P_50) : 0;

                decimal p52;
                p52 = pozycjeSzczegolowe.P_52 != null ? decimal.Parse(pozycjeSzczegolowe.P_52) : 0;

                decimal p54;
                p54 = pozycjeSzczegolowe.P_54 != null ? decimal.Parse(pozycjeSzczegolowe.P_54) : 0;


                //obliczanie sum
                decimal p37;
                // P_37 is the total of the listed output-tax base fields. The (int) cast drops any
                // fraction, but the inputs are already whole numbers.
                p37 = (p10 + p11 + p13 + p15 + p17 + p19 + p21 + p22 + p23 + p25 + p27 + p29 + p31);
                pozycjeSzczegolowe.P_37 = ((int)p37).ToString();

                decimal p38;
                // P_38 adds the listed output-tax fields and subtracts P_35 and P_36. For example,
                // 1000 + 200 - 50 gives 1150.
                p38 = (p16 + p18 + p20 + p24 + p26 + p28 + p30 + p32 + p33 + p34 - p35 - p36);
                pozycjeSzczegolowe.P_38 = ((int)p38).ToString();


                decimal p48 = 0;
                // P_48 is written only when at least one input-tax field exists. Otherwise it
                // stays null, and 0 is used for it in the steps below.
                if (pozycjeSzczegolowe.P_39 != null || pozycjeSzczegolowe.P_41 != null || pozycjeSzczegolowe.P_43 != null || pozycjeSzczegolowe.P_44 != null || pozycjeSzczegolowe.P_45 != null || pozycjeSzczegolowe.P_46 != null || pozycjeSzczegolowe.P_47 != null)
                {
                    p48 = p39 + p41 + p43 + p44 + p45 + p46 + p47;
                    pozycjeSzczegolowe.P_48 = ((int)p48).ToString();
                }

                // P_49 may not exceed the surplus P_38 - P_48, and is 0 when there is no surplus.
                // For example, P_38 = 1000, P_48 = 300 and a stored P_49 of 900 gives P_49 = 700.
                // A P_49 already within range is left exactly as stored.
                if (p38 - p48 <= 0)
                {
                    p49 = 0;
                    pozycjeSzczegolowe.P_49 = ((int)p49).ToString();
                }
                else if (p49 > p38 - p48)
                {
                    p49 = p38 - p48;
                    pozycjeSzczegolowe.P_49 = ((int)p49).ToString();
                }

                // P_50 is capped to whatever surplus remains after P_49. Continuing the example,
                // 1000 - 300 - 700 = 0, so P_50 becomes 0.
                if (p38 - p48 - p49 <= 0)
                {
                    p50 = 0;
                    pozycjeSzczegolowe.P_50 = ((int)p50).ToString();
                }
                else if (p50 > (p38 - p48 - p49))
                {
                    p50 = p38 - p48 - p49;
                    pozycjeSzczegolowe.P_50 = ((int)p50).ToString();
                }

                // P_51 is the remaining tax due, never below zero. For example, 1150 - 300 - 100 -
                // 0 gives 750.
                decimal p51 = Math.Max((p38 - p48 - p49 - p50), 0);
                pozycjeSzczegolowe.P_51 = ((int)p51).ToString();

                // P_52 is kept only when input tax covers output tax and the stored value is not
                // negative. In every other case it is removed from the file and counted as 0.
                if ((p38 - p48) > 0 || p52 < 0)
                {
                    p52 = 0;
                    pozycjeSzczegolowe.P_52 = null;
                }

                decimal p53 = 0;
                // P_53 is the excess of input tax over output tax plus P_52. For example, P_48 =
                // 500, P_38 = 200 and P_52 = 50 give 350. When output tax is higher, P_53 is 0.
                if ((p48 - p38) >= 0)
                {
                    p53 = p48 - p38 + p52;
                }
                // P_53 is always written, even when it is 0.
                pozycjeSzczegolowe.P_53 = ((int)p53).ToString();

                if (p53 > 0)
                {
                    if (p54 > 0)
                    {
                        // A requested P_54 is limited to P_53. For example, a requested P_54 of
                        // 400 with P_53 = 350 becomes 350. When P_53 is 0 or less, P_54 is
                        // removed.
                        p54 = Math.Min(p54, p53);
                        pozycjeSzczegolowe.P_54 = ((int)p54).ToString();
                    }
                }
                else
                {
                    p54 = 0;
                    pozycjeSzczegolowe.P_54 = null;
                }

                if (p54 > 0)
                {
                    // Any P_54 above zero also selects the P_56 choice element with the value 1.
                    pozycjeSzczegolowe.ItemElementName = ItemChoiceType.P_56;
                    pozycjeSzczegolowe.ItemSpecified = true;
                    pozycjeSzczegolowe.Item = 1;
                }

                decimal p62 = 0;
                if (pozycjeSzczegolowe.P_53 != null || pozycjeSzczegolowe.P_54 != null)
                {
                    // P_62 is P_53 minus P_54. For example, 350 - 300 = 50.
                    p62 = p53 - p54;
                    pozycjeSzczegolowe.P_62 = ((int)p62).ToString();
                }
                else
                {
                    pozycjeSzczegolowe.P_62 = "0";
                }
            }
        }

        /// <summary>
        /// Ustawia wartość dla danego pola w pojemniku na pozycje deklaracji
        /// </summary>
        /// <param name="poz">POjemnik z pozycjami</param>
        /// <param name="numerPolaInt">Numer pola</param>
        /// <param name="wartosc">Wartość do wpisania</param>
        /// <param name="bledyIUwagi">Lista błędów i uwag</param>
        private void UstawWartoscPola(JPKDeklaracjaPozycjeSzczegolowe poz, int numerPolaInt, decimal wartosc, List<string> bledyIUwagi)
        {
            string nzPola = "P_" + numerPolaInt.ToString();
            string specPole = nzPola + "Specified";

            PropertyInfo pi = poz.GetType().GetProperty(nzPola);
            PropertyInfo piSpecified = poz.GetType().GetProperty(specPole);

            // A field number that has no P_ property in the generated type is reported and
            // skipped, and the build goes on.
            if (pi == null)
            {
                bledyIUwagi.Add("Nie można odnaleźć wartości w pliku XML dla pola: " + numerPolaInt.ToString());
                return;
            }
            try
            {
                // The property name is built from the number: field 45 maps to P_45. The value is
                // written as an invariant integer string. The (int) cast cannot lose a fraction
                // here, because the caller has already rounded. A value outside the int range
                // throws, and that case is reported as a warning.
                pi.SetValue(poz, ((int)wartosc).ToString(System.Globalization.CultureInfo.InvariantCulture), null);
            }
            catch (Exception ex)
            {
                bledyIUwagi.Add("Nie można przypisać wartości: " + wartosc.ToString() + " do pola: " + numerPolaInt.ToString() + "; błąd: " + ex.Message);
            }

            // The matching ...Specified flag, where the type has one, must be set, or the XML
            // serializer leaves the optional element out.
            if (piSpecified != null)
            {
                try
                {
                    piSpecified.SetValue(poz, true, null);
                }
                catch (Exception ex)
                {
                    bledyIUwagi.Add("Nie można ustawić informacji o istnieniu wartości pola dla pola: " + numerPolaInt.ToString() + "; błąd: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Tworzy element Ewidencji
        /// </summary>
        /// <param name="czyZaKwartal">Jeżeli true to tworzenie ewidencji będzie realizowane za kwartał, jeżeli false - za miesiąc</param>
        /// <param name="bledyIUwagi">W parametrze przekazywana jest kolekcja w której mogą pojawic się błędy i uwagi związane z tworzeniem elementu Ewidencji</param>
        /// <returns>Zwracany element Ewidencji</returns>
        private JPKEwidencja Ewidencja(bool czyZaKwartal, List<string> bledyIUwagi)
        {
            JPKEwidencja ewidencja = new JPKEwidencja();

            //wiersze sprzedaży i zakupu wraz z kluczami dokumentów źródłowych
            List<JPKSprzedazIdDanych> sprzedaze = new List<JPKSprzedazIdDanych>();
            List<JPKZakupIdDanych> zakupy = new List<JPKZakupIdDanych>();

            //pobranie źródłowej listy pól dla formularza VAT7
            var dsPola = new DataSet();
            FKFormularzePodatkowePozDef.DajWszystkoDlaFormularzaOkresO(okres.okresO, formularzJpkVat.symbDeklaracji, formularzJpkVat.rok.Value, formularzJpkVat.numerWzoru.Value, dsPola);
            FKFormularzePodatkowePozDef[] definicjaPol = dsPola.Tables[0].Rows.Cast<DataRow>().Select(row => FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(row)).ToArray();

            //wyznaczenie listy wzorców sum zbiorczych użytych do zdefiniowania pozycji formularza
            var wzorceSumyVat = DajUzyteWzorceSumZbiorczychWPozycjach(definicjaPol);

            //informacja dla użytkownika jeżeli nie wskazano żadnego wzorca sum dla formularza VAT7
            if (wzorceSumyVat.Length == 0)
            {
                bledyIUwagi.Add("Brak definicji wartości dla pól formularza: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularzJpkVat, false) + ". Proszę uzupełnić definicję pól.");
                return ewidencja;
            }

            //informacja dla użytkownika jeżeli wskazano więcej niż jeden wzorzec sum dla formularza VAT7
            if (wzorceSumyVat.Length > 1)
            {
                bledyIUwagi.Add("Błędna definicja wartości dla pól formularza: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularzJpkVat, false) + ". Definicja pól zawiera wartości sum zbiorczych z róznych wzorców. Proszę poprawić definicję pól.");
                return ewidencja;
            }

            var wzorzecSumaVat = wzorceSumyVat[0];


            //pobranie zestawu danych zawierującego wszystkie watrości sum na poziomie miesiąca
            DSSumyZbiorczeVATWybor dsWyboru = new DSSumyZbiorczeVATWybor();
            var sumyVat = new CntrlZarzadzanieRaportami(upr, okres);
            sumyVat.DajVatSumyDSWybor(wzorzecSumaVat.okresO.Value, dsWyboru);


            //przygotowanie układu filtrów wybranych danych dla VAT
            var param = new ParametrySumyZbiorczeVAT();
            // The register uses the same single-template rule as the declaration. Without exactly
            // one template it returns an empty register with no control elements.
            param.WzorzecSumyVAT = wzorzecSumaVat;
            param.OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy;

            if (!czyZaKwartal)
            {
                param.OkresOkres = OkresVATOkresEnum.Miesiac;
                param.OkresMiesiacOd = rokMiesiac;
                param.OkresMiesiacDo = rokMiesiac;
            }
            else
            {
                param.OkresOkres = OkresVATOkresEnum.Kwartal;
                param.OkresKwartal = rokKwartalVat7K.Value;
            }

            param.StatusDokumentow = new StatusDokumentowEnum[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety };
            param.WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie;

            //pobranie danych dla VAT
            var dsVat = new DSEwidencjaVAT();
            var dsSumyZbiorcze = new DSSumyZbiorczeVAT();
            var ctrl = new CntrlEwidencjaVAT(upr, okres);
            ctrl.DajDaneSumyZbiorczeVAT((param), dsVat);
            ctrl.UtworzKolumnyWartosciSumyZbiorczeVAT((param), dsSumyZbiorcze);
            ctrl.OdswiezWartosciZDanychSumyZbiorczeVAT((param), dsVat, dsSumyZbiorcze, true, true);


            decimal podatekNalezny = 0;
            decimal podatekNaliczony = 0;

            //przedział czasu wyliczenia pola - miesiąc lub część wspólna okresu obrachunkowego i kwartału
            PrzedzialCzasu przedzialWykonania;
            if (!czyZaKwartal)
                przedzialWykonania = rokMiesiac.JakoPrzedzialCzasu();
            else
                przedzialWykonania = new PrzedzialCzasu(okres.dataOd, okres.dataDo).CzescWspolna(rokKwartalVat7K.Value.JakoPrzedzialCzasu());


            //stworzenie wszystkich wierszy sprzedaży i zakupu na podstawie danych o sumach VAT
            foreach (var defPola in definicjaPol)
            {
                //uwzględnienie tylko pól o typie wartości Pusta
                if (TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString()) == TypWartosciPozDefEnum.SumaZbiorcza)
                {
                    if (defPola.rokObOd.HasValue && defPola.mcObOd.HasValue && !string.IsNullOrEmpty(defPola.wzorzecSumyVat) && !string.IsNullOrEmpty(defPola.sySumyVat))
                    {
                        DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej = null;
                        if (!defPola.lpSumyWgStawek.HasValue)
                            wartoscSumyZbiorczej = dsSumyZbiorcze.FKVatSumy.FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd((short)defPola.okresO.Value, 0, defPola.sySumyVat, defPola.wzorzecSumyVat, (short)defPola.mcObOd.Value, (short)defPola.rokObOd.Value);
                        else
                        {
                            //pobranie informacji na temat filtrów przekazanych do raportu sum - stawki od 09.2018
                            var rejVatSumyStawki = dsWyboru.FKRejVatSumyStawki.FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVatLpSumyWgStawek((short)defPola.okresO.Value, (short)defPola.rokObOd.Value, (short)defPola.mcObOd.Value, defPola.wzorzecSumyVat, defPola.sySumyVat, (short)defPola.lpSumyWgStawek.Value);
                            if (rejVatSumyStawki == null) { bledyIUwagi.Add("Nie odnaleziono wybranych stawek VAT dla pola: " + defPola.numerPola + " - " + defPola.opisPola); continue; }

                            //zamiana przekazanych uprzednio filtrów wg stawek na listę stawek
                            var stawkiVat = rejVatSumyStawki.WybraneStawkiVat.Split('|');

                            //analizowanie wszystkich danych sum rozdzielonych na stawki w poszukiwaniu sumy spełniającej cechę wszystkich wybranych stawek
                            wartoscSumyZbiorczej = dsSumyZbiorcze.FKVatSumy.Where(sumaRow => sumaRow.OkresO == defPola.okresO.Value && sumaRow.RokObOd == defPola.rokObOd.Value && sumaRow.McObOd == defPola.mcObOd.Value && sumaRow.WzorzecSumyVat == defPola.wzorzecSumyVat && sumaRow.SySumyVat == defPola.sySumyVat && !string.IsNullOrEmpty(sumaRow.CustPozVat))
                                .Select(sumaRow => new { sumaRow, stawkiSumy = sumaRow.CustPozVat.Split('|') })
                                .Where(a => stawkiVat.Intersect(a.stawkiSumy).Count() == a.stawkiSumy.Length).Select(a => a.sumaRow).FirstOrDefault();
                        }

                        if (wartoscSumyZbiorczej != null)
                        {
                            //pobranie określenia pola jako liczby (P_x)
                            int numerKolumnyJPK = WyznaczNumerKolumnyJPK(defPola.numerPola);

                            //analizowanie rodzaju wartości pola - netto, VAT lub brutto
                            RdWartosciPozDefEnum rodzajWartosci = RdWartosciPozDefEnumParser.Parse(defPola.rdWartosci.ToString());

                            string nzKolumnySumyZbiorczej = DajSymbolNettoVatBruttoSumyZbiorcze(rodzajWartosci);

                            DataColumn dcSlownik = ctrl.DajKolumneZWartosciaSumyZbiorczej(dsSumyZbiorcze, przedzialWykonania, nzKolumnySumyZbiorczej);

                            //jeżeli określono numer pola jako liczbę i liczba ta jest dodatnia
                            if (numerKolumnyJPK > 0)
                            {
                                if (dcSlownik != null)
                                {
                                    //pola od 10 do 36 - wiersze sprzedaży
                                    if (numerKolumnyJPK >= 10 && numerKolumnyJPK <= 36)
                                    {
                                        var sumaZWiersza = StworzWierszeSprzedazy(numerKolumnyJPK, wartoscSumyZbiorczej, dsSumyZbiorcze, dcSlownik.ColumnName, sprzedaze, bledyIUwagi);

                                        //dla pól z wartością VAT - dodanie do sumy podatku należnego
                                        if (rodzajWartosci == RdWartosciPozDefEnum.Vat)
                                            podatekNalezny += sumaZWiersza;
                                    }
                                    else
                                    {
                                        //pozostałe pola - wiersze zakupu
                                        var sumaZWiersza = StworzWierszeZakupu(numerKolumnyJPK, wartoscSumyZbiorczej, dsSumyZbiorcze, dcSlownik.ColumnName, zakupy, bledyIUwagi);

                                        //dla pól z wartością VAT - dodanie do sumy podatku naliczonego
                                        if (rodzajWartosci == RdWartosciPozDefEnum.Vat)
                                            podatekNaliczony += sumaZWiersza;
                                    }
                                }
                                else
                                {
                                    bledyIUwagi.Add("Nie udało się odnaleźć wartości sumy zbiorczej dla pola: " + defPola.numerPola + " - " + defPola.opisPola + " w okresie: " + rokMiesiac.ToString() + " i rodzaju wartości: " + rodzajWartosci.ToString());
                                }
                            }
                        }
                    }
                }
            }

            //usunięcie wierszy zerowych sprzedaży
            for (int i = sprzedaze.Count - 1; i >= 0; i--)
            {
                if (CzyWierszZerowy(sprzedaze[i].SprzedazWiersz))
                    sprzedaze.RemoveAt(i);
            }

            //usunięcie wierszy zerowych zakupów
            for (int i = zakupy.Count - 1; i >= 0; i--)
            {
                if (CzyWierszZerowy(zakupy[i].ZakupWiersz))
                    zakupy.RemoveAt(i);
            }

            //numeracja wierszy sprzedaży zgodnie z kolejnościa wierszy
            for (int i = 0; i < sprzedaze.Count; i++)
            {
                //numeracja wiersza
                sprzedaze[i].SprzedazWiersz.LpSprzedazy = (i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }

            //numeracja wierszy zakupu zgodnie z kolejnościa wierszy
            for (int i = 0; i < zakupy.Count; i++)
            {
                //numeracja wiersza
                zakupy[i].ZakupWiersz.LpZakupu = (i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }

            //przypisanie wierszy sprzedaży do ewidencji
            if (sprzedaze.Count > 0)
            {
                ewidencja.SprzedazWiersz = sprzedaze.Select(s => s.SprzedazWiersz).ToArray();

                // The control element is written even when there are no rows, with a count of "0"
                // and a tax of 0.
                ewidencja.SprzedazCtrl = new JPKEwidencjaSprzedazCtrl();
                ewidencja.SprzedazCtrl.LiczbaWierszySprzedazy = (ewidencja.SprzedazWiersz.Length).ToString(System.Globalization.CultureInfo.InvariantCulture);
                // The control tax is the sum of WartoscDoSumy from VAT-kind definitions. It is
                // collected before zero rows are removed, but rows that total zero contribute
                // nothing to it anyway.
                ewidencja.SprzedazCtrl.PodatekNalezny = podatekNalezny;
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
                ewidencja.ZakupCtrl.LiczbaWierszyZakupow = (ewidencja.ZakupWiersz.Length).ToString(System.Globalization.CultureInfo.InvariantCulture);
                ewidencja.ZakupCtrl.PodatekNaliczony = podatekNaliczony;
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
        /// Tworzy wpisy w wierszu sprzedaży. Jeżeli istnieje wpis do sprzedaży, to dodaje wartość do istniejącego wiersza. Jeżeli nie istnieje, to tworzy nowy wiersz.
        /// </summary>
        /// <param name="numerKolumnyJPK">Numer kolumny JPK dla którego ustawiana jest wartość</param>
        /// <param name="wartoscSumyZbiorczej">Suma zbiorcza z której po filtrze brany jest wiersz sumy w dsSumyZbiorczeVAT</param>
        /// <param name="dsSumyZbiorcze">Tablice z danymi sum zbiorczych</param>
        /// <param name="nzKolumnySumyZbiorczej">nzKolumnySumyZbiorczej z której brana jest wartość do wpisania w odpowiedni wiersz</param>
        /// <param name="sprzedaze">Kolekcja obiektów JPKSprzedazIdDanych, która w której tworzona jest sprzedaż</param>
        /// <param name="bledyIUwagi">Komunikaty ostrzegawcze i błędy wykryte podczas formatowania danych</param>
        /// <returns>Zwraca sumę wartości do sumy z przetworzonych źródeł danych</returns>
        private decimal StworzWierszeSprzedazy(int numerKolumnyJPK, DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej, DSSumyZbiorczeVAT dsSumyZbiorcze, string nzKolumnySumyZbiorczej, List<JPKSprzedazIdDanych> sprzedaze, List<string> bledyIUwagi)
        {
            decimal sumaWierszyDlaDodDoSumyPolWierszy = 0;

            //przejście przez wszystkie wiersze ze sum zbiorczych - odwołania do dokumentów
            foreach (DSSumyZbiorczeVAT.ZrodlaDanychRow zrodloDanychRow in dsSumyZbiorcze.ZrodlaDanych.Where(z => z.OkresO == wartoscSumyZbiorczej.OkresO && z.RokObOd == wartoscSumyZbiorczej.RokObOd && z.McObOd == wartoscSumyZbiorczej.McObOd && z.WzorzecSumyVat == wartoscSumyZbiorczej.WzorzecSumyVat && z.SySumyVat == wartoscSumyZbiorczej.SySumyVat && z.CustLpPrezentacji == wartoscSumyZbiorczej.CustLpPrezentacji && z.CustNazwaKolumnyWartosciDtFKVatSumy == nzKolumnySumyZbiorczej))
            {
                var dokument = zrodloDanychRow.DaneDokumentyRow;

                KluczDokumentu kluczDok = new KluczDokumentu(dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);

                //wyszukanie obiektu zawierającego dane o sprzedaży o wskazanym kluczu dokumentu - czyli do którego zostanie wstawiona suma lub zostanie stworzony wiersz
                var sprzedaz = sprzedaze.FirstOrDefault(s => kluczDok.Equals(s.KluczDokumentu));

                // jeżeli nie odnaleziono żadnego wiersza w którym można wstawić sumę, zostanie stworzony nowy obiekt ewidencji dla wskazanego dokumentu
                JPKEwidencjaSprzedazWiersz wiersz;
                if (sprzedaz == null)
                {
                    //stworzenie nowego wiersza
                    wiersz = new JPKEwidencjaSprzedazWiersz();
                    sprzedaz = new JPKSprzedazIdDanych();
                    sprzedaze.Add(sprzedaz);
                    sprzedaz.IdDanych = dokument.IdDanych;
                    sprzedaz.KluczDokumentu = kluczDok;
                    sprzedaz.SprzedazWiersz = wiersz;

                    //numer w ewidencji - bedzie poprawiony po dodaniu wszystkich wierszy
                    wiersz.LpSprzedazy = (sprzedaze.Count()).ToString(System.Globalization.CultureInfo.InvariantCulture);

                    //data wystawienia dokumentu
                    wiersz.DataWystawienia = dokument.DokDtWys;

                    //data sprzedaży - wypełniana jeżeli różni się od daty wystawienia
                    if (!dokument.IsDokDtSpNull() && dokument.DokDtSp != dokument.DokDtWys)
                    {
                        wiersz.DataSprzedazy = dokument.DokDtSp;
                        wiersz.DataSprzedazySpecified = true;
                    }

                    //wypełnienie formularza ewidencji numerem dokumentu
                    wiersz.DowodSprzedazy = dokument.DokNr;

                    //rodzaj dokumentu mający wpływ na formatowanie raportu - jeżeli podano rodzaj dokumentu to będzie on opracowany jako wartość przypisana do typu wyliczeniowego - w przeciwnym wypadku pole nie zostanie uzupełnione
                    if (!string.IsNullOrWhiteSpace(dokument.RodzajFaktury) && Enum.TryParse<TDowoduSprzedazy>(dokument.RodzajFaktury, out TDowoduSprzedazy rodzajDok))
                    {
                        wiersz.TypDokumentu = rodzajDok;
                        wiersz.TypDokumentuSpecified = true;
                    }

                    //pobranie danych kontrahenta - jeżeli jest wskazanym kontrahentem
                    if (dokument.JakKth == "L")
                    {
                        //pobranie wiersza z słownika
                        var kontrahentJakKth = dsXSlKth.XSlKth.FindBySySlowSyKth(dokument.SySlow, dokument.Analityka);
                        if (kontrahentJakKth == null)
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        else
                        {
                            wiersz.NazwaKontrahenta = DajNazwePelnaFirmy(kontrahentJakKth.NaKth1, kontrahentJakKth.NaKth2, kontrahentJakKth.NaKth3, kontrahentJakKth.NaKth4, kontrahentJakKth.NaKth5, kontrahentJakKth.NaKth6);


                            string syKthJakIdentyfikuje = null;
                            if (!kontrahentJakKth.IsSyFormyPrawNull() && !string.IsNullOrEmpty(kontrahentJakKth.SyFormyPraw))
                            {
                                Infra.XInfra.Slowniki.XFormyPrawne.DSXFormyPrawne.XFormyPrawneRow syFormyPraw = dsFormyPrawne.XFormyPrawne.FindBySyFormyPraw(kontrahentJakKth.SyFormyPraw);
                                if (syFormyPraw != null)
                                {
                                    // For a contractor whose legal form is not a legal person,
                                    // BrakNIP is passed as the value to use when no number is
                                    // found. A legal person, or a contractor without a known form,
                                    // gets no such value.
                                    bool osobaPrawna = syFormyPraw.OsobaPrawna;
                                    if (!osobaPrawna)
                                        syKthJakIdentyfikuje = BrakNIP;
                                }

                            }


                            //umieszczenie informacji o kraju jeżeli jest inny niż Polska - co oznacza że kontrahent jest zewnętrzny
                            if (!kontrahentJakKth.IsSyKrajNull() && kontrahentJakKth.SyKraj.ToUpper() != "PLN")
                            {
                                wiersz.KodKrajuNadaniaTIN = kontrahentJakKth.SyKraj.ToUpper();
                            }

                            try
                            {
                                // A NIP is taken first, falling back to NIPKlucz when the NIP is
                                // empty. Any failure is rethrown as a general exception naming the
                                // contractor, which stops the whole form instead of adding a
                                // warning.
                                wiersz.NrKontrahenta = DajNumerNIP(PierwszaNiepusta(kontrahentJakKth.NIP, kontrahentJakKth.NIPKlucz), kontrahentJakKth.NIPUE, kontrahentJakKth.IsSyKrajNull() ? null : kontrahentJakKth.SyKraj, syKthJakIdentyfikuje);
                            }
                            catch
                            {
                                throw new Exception("Błędny numer NIP lub NIPUE kontrahenta: '" + wiersz.NazwaKontrahenta + "' o numerze " + dokument.SySlow + ":" + dokument.Analityka);
                            }

                            if (string.IsNullOrWhiteSpace(wiersz.NazwaKontrahenta))
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);

                            if (string.IsNullOrWhiteSpace(wiersz.NrKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                                // When no number is found, a warning is added and BrakNIP is
                                // written so the element is not left empty.
                                wiersz.NrKontrahenta = BrakNIP;
                            }

                        }
                    }
                    else
                    {
                        //pobranie wiersza z tabeli pomocniczej
                        var kontrahentJakDok = dsDokKth.FKDokKontrahenci.FindByOkresORokMiesDowodNrDokLp(dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);
                        if (kontrahentJakDok == null)
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        else
                        {
                            wiersz.NazwaKontrahenta = DajNazwePelnaFirmy(kontrahentJakDok.NaKth1, kontrahentJakDok.NaKth2, kontrahentJakDok.NaKth3, kontrahentJakDok.NaKth4);


                            //umieszczenie informacji o kraju jeżeli jest inny niż Polska - co oznacza że kontrahent jest zewnętrzny
                            if (!string.IsNullOrWhiteSpace(kontrahentJakDok.SyKraj) && kontrahentJakDok.SyKraj.ToUpper() != "PLN")
                            {
                                wiersz.KodKrajuNadaniaTIN = kontrahentJakDok.SyKraj.ToUpper();
                            }

                            // For per-document contractors, the same first non-empty value is
                            // passed as both the national and the EU number.
                            wiersz.NrKontrahenta = DajNumerNIP(PierwszaNiepusta(kontrahentJakDok.NIP, kontrahentJakDok.NIPKlucz), PierwszaNiepusta(kontrahentJakDok.NIP, kontrahentJakDok.NIPKlucz), kontrahentJakDok.SyKraj, BrakNIP);


                            if (string.IsNullOrWhiteSpace(wiersz.NazwaKontrahenta))
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);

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
                    wiersz = sprzedaz.SprzedazWiersz;
                }

                //ustawienie wartości dla kolumny w wierszu
                string nzPola = "K_" + numerKolumnyJPK.ToString();
                string specPole = nzPola + "Specified";

                PropertyInfo pi = wiersz.GetType().GetProperty(nzPola);
                PropertyInfo piSpecified = wiersz.GetType().GetProperty(specPole);

                // The value added into the K_ column is the document's share (WartoscDoSumy), the
                // same amount returned for the tax total (line 1146), as in the purchase path.
                decimal wartoscPola = ((decimal)pi.GetValue(wiersz, null)) + zrodloDanychRow.WartoscDoSumy;

                pi.SetValue(wiersz, wartoscPola, null);

                if (piSpecified != null)
                {
                    piSpecified.SetValue(wiersz, true, null);
                }


                //dodanie wartości do sumy wierszy
                sumaWierszyDlaDodDoSumyPolWierszy += zrodloDanychRow.WartoscDoSumy;


                //dodanie znaczników do wiersza
                if (dsDokZnacznikiOpisSprzedaz.FKDokZnaczniki.Where(z => z.OkresO == dokument.OkresO && z.Rok == dokument.Rok && z.Mies == dokument.Mies && z.DowodNr == dokument.DowodNr && z.DokLp == dokument.DokLp && z.ZnacznikiSymb == "ZD").Select(z => z.ZnacznikiSymb).Any())
                {
                    // Only rows flagged with the "ZD" description marker get KorektaPodstawyOpodt
                    // = 1. WyliczKolumnyDeklaracjiKorPodstOpodArt89aUst1 selects exactly these
                    // rows to build P_68 and P_69.
                    wiersz.KorektaPodstawyOpodt = 1;
                    wiersz.KorektaPodstawyOpodtSpecified = true;


                }

                //przejście przez wszystkie znaczniki GTU i procedur dokumentu
                foreach (string sz in dsDokZnacznikiGTUSprzedaz.FKDokZnaczniki.Where(z => z.OkresO == dokument.OkresO && z.Rok == dokument.Rok && z.Mies == dokument.Mies && z.DowodNr == dokument.DowodNr && z.DokLp == dokument.DokLp).Select(z => z.ZnacznikiSymb).Union(dsDokZnacznikiProcedurySprzedaz.FKDokZnaczniki.Where(z => z.OkresO == dokument.OkresO && z.Rok == dokument.Rok && z.Mies == dokument.Mies && z.DowodNr == dokument.DowodNr && z.DokLp == dokument.DokLp).Select(z => z.ZnacznikiSymb)).ToArray())
                {
                    //ujednolicenie nazw znaczników skróconych
                    string znacznikJpk;
                    // Shortened stored symbols are expanded to the property names of the row type.
                    // All other symbols must match a property name exactly.
                    if (sz == "B_MPV_PROW")
                        znacznikJpk = "B_MPV_PROWIZJA";
                    else if (sz == "B_SPV_DOST")
                        znacznikJpk = "B_SPV_DOSTAWA";
                    else
                        znacznikJpk = sz;

                    //odpowiedni wpis do wiersza
                    string nzPole = znacznikJpk + "Specified";

                    PropertyInfo piZnacznika = wiersz.GetType().GetProperty(znacznikJpk);
                    PropertyInfo piZnacznikaSpecified = wiersz.GetType().GetProperty(nzPole);

                    if (piZnacznika == null)
                    {
                        bledyIUwagi.Add("Nie odnaleziono właściwości dla znacznika: " + znacznikJpk);
                    }
                    else
                    {
                        // Markers are written as the sbyte value 1. A marker without a matching
                        // property only produces a warning.
                        piZnacznika.SetValue(wiersz, (sbyte)1, null);
                        if (piZnacznikaSpecified == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono właściwości Specified dla znacznika: " + znacznikJpk);
                        }
                        else
                        {
                            piZnacznikaSpecified.SetValue(wiersz, true, null);
                        }
                    }
                }
            }


            return sumaWierszyDlaDodDoSumyPolWierszy;
        }

        /// <summary>
        /// Tworzy wpisy w wierszu zakupu. Jeżeli istnieje wpis do zakupu, to dodaje wartość do istniejącego wiersza. Jeżeli nie istnieje, to tworzy nowy wiersz.
        /// </summary>
        /// <param name="numerKolumnyJPK">Numer kolumny JPK dla którego ustawiana jest wartość</param>
        /// <param name="wartoscSumyZbiorczej">Suma zbiorcza z której po filtrze brany jest wiersz sumy w dsSumyZbiorczeVAT</param>
        /// <param name="dsSumyZbiorcze">Tablice z danymi sum zbiorczych</param>
        /// <param name="nzKolumnySumyZbiorczej">nzKolumnySumyZbiorczej z której brana jest wartość do wpisania w odpowiedni wiersz</param>
        /// <param name="zakupy">Kolekcja obiektów JPKZakupIdDanych, która w której tworzony jest zakup</param>
        /// <param name="bledyIUwagi">Komunikaty ostrzegawcze i błędy wykryte podczas formatowania danych</param>
        /// <returns>Zwraca sumę wartości do sumy z przetworzonych źródeł danych</returns>
        private decimal StworzWierszeZakupu(int numerKolumnyJPK, DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej, DSSumyZbiorczeVAT dsSumyZbiorcze, string nzKolumnySumyZbiorczej, List<JPKZakupIdDanych> zakupy, List<string> bledyIUwagi)
        {
            decimal sumaWierszyDlaDodDoSumyPolWierszy = 0;

            //przejście przez wszystkie wiersze ze sum zbiorczych - odwołania do dokumentów
            foreach (DSSumyZbiorczeVAT.ZrodlaDanychRow zrodloDanychRow in dsSumyZbiorcze.ZrodlaDanych.Where(z => z.OkresO == wartoscSumyZbiorczej.OkresO && z.RokObOd == wartoscSumyZbiorczej.RokObOd && z.McObOd == wartoscSumyZbiorczej.McObOd && z.WzorzecSumyVat == wartoscSumyZbiorczej.WzorzecSumyVat && z.SySumyVat == wartoscSumyZbiorczej.SySumyVat && z.CustLpPrezentacji == wartoscSumyZbiorczej.CustLpPrezentacji && z.CustNazwaKolumnyWartosciDtFKVatSumy == nzKolumnySumyZbiorczej))
            {
                var dokument = zrodloDanychRow.DaneDokumentyRow;
                KluczDokumentu kluczDok = new KluczDokumentu(dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);

                //wyszukanie obiektu zawierającego dane o zakupie o wskazanym kluczu dokumentu - czyli do którego zostanie wstawiona suma lub zostanie stworzony wiersz
                var zakup = zakupy.FirstOrDefault(s => kluczDok.Equals(s.KluczDokumentu));

                // jeżeli nie odnaleziono żadnego wiersza w którym można wstawić sumę, zostanie stworzony nowy obiekt ewidencji dla wskazanego dokumentu
                JPKEwidencjaZakupWiersz wiersz;
                if (zakup == null)
                {
                    //stworzenie nowego wiersza
                    wiersz = new JPKEwidencjaZakupWiersz();
                    zakup = new JPKZakupIdDanych();
                    zakupy.Add(zakup);
                    zakup.IdDanych = dokument.IdDanych;
                    zakup.KluczDokumentu = kluczDok;
                    zakup.ZakupWiersz = wiersz;

                    //numer w ewidencji - bedzie poprawiony po dodaniu wszystkich wierszy
                    wiersz.LpZakupu = (zakupy.Count()).ToString(System.Globalization.CultureInfo.InvariantCulture);

                    //wypełnienie formularza ewidencji numerem dokumentu
                    wiersz.DowodZakupu = dokument.DokNr;

                    //data zakupu
                    wiersz.DataZakupu = dokument.DokDtWys;

                    //data wpływu dokumentu
                    if (!dokument.IsDokDtWpNull())
                    {
                        // The time part is removed, so only the calendar date of receipt is
                        // written.
                        wiersz.DataWplywu = dokument.DokDtWp.Date;
                        wiersz.DataWplywuSpecified = true;
                    }

                    //rodzaj dokumentu mający wpływ na formatowanie raportu - jeżeli podano rodzaj dokumentu to będzie on opracowany jako wartość przypisana do typu wyliczeniowego - w przeciwnym wypadku pole nie zostanie uzupełnione
                    if (!string.IsNullOrWhiteSpace(dokument.RodzajFaktury) && Enum.TryParse<TDowoduZakupu>(dokument.RodzajFaktury, out TDowoduZakupu rodzajDok))
                    {
                        wiersz.DokumentZakupu = rodzajDok;
                        wiersz.DokumentZakupuSpecified = true;
                    }

                    //pobranie danych kontrahenta - jeżeli jest wskazanym kontrahentem
                    if (dokument.JakKth == "L")
                    {
                        //pobranie wiersza z słownika
                        var kontrahentJakKth = dsXSlKth.XSlKth.FindBySySlowSyKth(dokument.SySlow, dokument.Analityka);
                        if (kontrahentJakKth == null)
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        else
                        {
                            wiersz.NazwaDostawcy = DajNazwePelnaFirmy(kontrahentJakKth.NaKth1, kontrahentJakKth.NaKth2, kontrahentJakKth.NaKth3, kontrahentJakKth.NaKth4, kontrahentJakKth.NaKth5, kontrahentJakKth.NaKth6);

                            //umieszczenie informacji o kraju jeżeli jest inny niż Polska - co oznacza że kontrahent jest zewnętrzny
                            if (!kontrahentJakKth.IsSyKrajNull() && kontrahentJakKth.SyKraj.ToUpper() != "PLN")
                            {
                                wiersz.KodKrajuNadaniaTIN = kontrahentJakKth.SyKraj.ToUpper();
                            }

                            // No fallback value is passed here. A missing number is caught by the
                            // check that follows and replaced with BrakNIP.
                            wiersz.NrDostawcy = DajNumerNIP(PierwszaNiepusta(kontrahentJakKth.NIP, kontrahentJakKth.NIPKlucz), kontrahentJakKth.NIPUE, kontrahentJakKth.IsSyKrajNull() ? null : kontrahentJakKth.SyKraj);
                        }

                        // In the dictionary-contractor branch this check runs even when the
                        // contractor was not found, so a missing contractor produces both warnings
                        // and BrakNIP.
                        if (string.IsNullOrWhiteSpace(wiersz.NazwaDostawcy))
                            bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);

                        if (string.IsNullOrWhiteSpace(wiersz.NrDostawcy))
                        {
                            bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                            wiersz.NrDostawcy = BrakNIP;
                        }
                    }
                    else
                    {
                        //pobranie wiersza z tabeli pomocniczej
                        var kontrahentJakDok = dsDokKth.FKDokKontrahenci.FindByOkresORokMiesDowodNrDokLp(dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);
                        if (kontrahentJakDok == null)
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        else
                        {
                            wiersz.NazwaDostawcy = DajNazwePelnaFirmy(kontrahentJakDok.NaKth1, kontrahentJakDok.NaKth2, kontrahentJakDok.NaKth3, kontrahentJakDok.NaKth4);

                            //umieszczenie informacji o kraju jeżeli jest inny niż Polska - co oznacza że kontrahent jest zewnętrzny
                            if (!string.IsNullOrWhiteSpace(kontrahentJakDok.SyKraj) && kontrahentJakDok.SyKraj.ToUpper() != "PLN")
                            {
                                wiersz.KodKrajuNadaniaTIN = kontrahentJakDok.SyKraj.ToUpper();
                            }

                            wiersz.NrDostawcy = DajNumerNIP(PierwszaNiepusta(kontrahentJakDok.NIP, kontrahentJakDok.NIPKlucz), PierwszaNiepusta(kontrahentJakDok.NIP, kontrahentJakDok.NIPKlucz), kontrahentJakDok.SyKraj);

                            if (string.IsNullOrWhiteSpace(wiersz.NazwaDostawcy))
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);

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
                    wiersz = zakup.ZakupWiersz;
                }

                // A positive amount in column 49 only adds a warning. The amount is still added to
                // the row and to the control total.
                if (numerKolumnyJPK == 49 && zrodloDanychRow.WartoscDoSumy > 0)
                    bledyIUwagi.Add("Niepoprawna wartość pola 49 - wartość pownna być ujemna lub równa zero. Proszę sprawdzić kwoty w dokumencie: " + wiersz.DowodZakupu);

                //ustawienie wartości dla kolumny w wierszu
                string nzPola = "K_" + numerKolumnyJPK.ToString();
                string specPole = nzPola + "Specified";

                PropertyInfo pi = wiersz.GetType().GetProperty(nzPola);
                PropertyInfo piSpecified = wiersz.GetType().GetProperty(specPole);

                // For purchases, the row column and the returned sum both use WartoscDoSumy.
                decimal wartoscPola = ((decimal)pi.GetValue(wiersz, null)) + zrodloDanychRow.WartoscDoSumy;
                pi.SetValue(wiersz, wartoscPola, null);

                if (piSpecified != null)
                {
                    piSpecified.SetValue(wiersz, true, null);
                }


                //dodanie wartości do sumy wierszy
                sumaWierszyDlaDodDoSumyPolWierszy += zrodloDanychRow.WartoscDoSumy;

                //dodanie znaczników do wiersza
                foreach (string sz in dsDokZnacznikiProceduryZakup.FKDokZnaczniki.Where(z => z.OkresO == dokument.OkresO && z.Rok == dokument.Rok && z.Mies == dokument.Mies && z.DowodNr == dokument.DowodNr && z.DokLp == dokument.DokLp).Select(z => z.ZnacznikiSymb))
                {
                    //odpowiedni wpis do wiersza
                    string nzPole = sz + "Specified";

                    PropertyInfo piZnacznika = wiersz.GetType().GetProperty(sz);
                    PropertyInfo piZnacznikaSpecified = wiersz.GetType().GetProperty(nzPole);

                    if (piZnacznika == null)
                    {
                        bledyIUwagi.Add("Nie odnaleziono właściwości dla znacznika: " + sz);
                    }
                    else
                    {
                        piZnacznika.SetValue(wiersz, (sbyte)1, null);
                        if (piZnacznikaSpecified == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono właściwości Specified dla znacznika: " + sz);
                        }
                        else
                        {
                            piZnacznikaSpecified.SetValue(wiersz, true, null);
                        }
                    }
                }
            }

            return sumaWierszyDlaDodDoSumyPolWierszy;
        }

        /// <summary>
        /// Zwraca pierwszy niepusty tekst z przekazanych
        /// </summary>
        /// <param name="teksty">Teksty do sprawdzenia w kolejności</param>
        /// <returns>Pierwszy niepusty tekst lub null</returns>
        private static string PierwszaNiepusta(params string[] teksty)
        {
            for (int i = 0; i < teksty.Length; i++)
            {
                // Only null and "" count as empty. A whitespace-only text is returned as it is.
                if (!string.IsNullOrEmpty(teksty[i]))
                    return teksty[i];
            }

            return null;
        }

        /// <summary>
        /// Zwraca numer NIP; dla krajów UE usuwa z początku numeru przedrostek kraju
        /// </summary>
        /// <param name="nip">Numer NIP z bazy danych</param>
        /// <param name="nipUE">Numer NIP w wariancie unijnym</param>
        /// <param name="syKraj">Symbol kraju z bazy danych</param>
        /// <param name="wartoscWRazieBrak">Wartość zwracana w razie braku numeru</param>
        /// <returns>Zwraca numer NIP bez przedrostka kraju</returns>
        private string DajNumerNIP(string nip, string nipUE, string syKraj, string wartoscWRazieBrak = null)
        {
            //ustalenie czy kraj należy do UE
            bool czyKrajUE = false;
            // A country that is missing, or not found in the country dictionary, is treated as
            // outside the EU.
            if (!string.IsNullOrEmpty(syKraj))
            {
                //odnalezienie wiersza z informacjami o kraju
                var panstwoRow = dsPanstwa.XPanstwa.FindBySyKraj(syKraj);
                if (panstwoRow != null)
                {
                    //przypisanie informacji o wystąpieniu kodu UE
                    czyKrajUE = panstwoRow.CzyUE;
                }
            }

            var data = Infra.Konwersje.Strings.DajNumerNIP(nip, nipUE, syKraj, czyKrajUE, true, wartoscWRazieBrak);

            //dla kraju UE - jeżeli zwrócona wartość rozpoczyna się od kodu kraju, to należy go usunąć
            if (czyKrajUE && data != null && data.ToUpper().StartsWith(syKraj.ToUpper()))
            {
                data = data.Substring(syKraj.Length);
            }

            return data;
        }

        /// <summary>
        /// Sprawdza czy wiesz zawiera same wartości 0
        /// </summary>
        /// <param name="wiersz">Wiersz do sprawdzenia</param>
        /// <returns>Zwraca czy wiesz zawiera same wartości 0</returns>
        private bool CzyWierszZerowy(JPKEwidencjaSprzedazWiersz wiersz)
        {
            //K_10, K_11, K_12, K_13, K_14, K_15, K_16, K_17, K_18, K_19, K_20, K_21, K_22, K_23, K_24, K_25, K_26, K_27, K_28, K_29, K_30, K_31, K_32, K_33, K_34, K_35, K_36
            if (!wiersz.K_10Specified || wiersz.K_10 == 0)
                if (!wiersz.K_11Specified || wiersz.K_11 == 0)
                    if (!wiersz.K_12Specified || wiersz.K_12 == 0)
                        if (!wiersz.K_13Specified || wiersz.K_13 == 0)
                            if (!wiersz.K_14Specified || wiersz.K_14 == 0)
                                if (!wiersz.K_15Specified || wiersz.K_15 == 0)
                                    if (!wiersz.K_16Specified || wiersz.K_16 == 0)
                                        if (!wiersz.K_17Specified || wiersz.K_17 == 0)
                                            if (!wiersz.K_18Specified || wiersz.K_18 == 0)
                                                if (!wiersz.K_19Specified || wiersz.K_19 == 0)
                                                    if (!wiersz.K_20Specified || wiersz.K_20 == 0)
                                                        if (!wiersz.K_21Specified || wiersz.K_21 == 0)
                                                            if (!wiersz.K_22Specified || wiersz.K_22 == 0)
                                                                if (!wiersz.K_23Specified || wiersz.K_23 == 0)
                                                                    if (!wiersz.K_24Specified || wiersz.K_24 == 0)
                                                                        if (!wiersz.K_25Specified || wiersz.K_25 == 0)
                                                                            if (!wiersz.K_26Specified || wiersz.K_26 == 0)
                                                                                if (!wiersz.K_27Specified || wiersz.K_27 == 0)
                                                                                    if (!wiersz.K_28Specified || wiersz.K_28 == 0)
                                                                                        if (!wiersz.K_29Specified || wiersz.K_29 == 0)
                                                                                            if (!wiersz.K_30Specified || wiersz.K_30 == 0)
                                                                                                if (!wiersz.K_31Specified || wiersz.K_31 == 0)
                                                                                                    if (!wiersz.K_32Specified || wiersz.K_32 == 0)
                                                                                                        if (!wiersz.K_33Specified || wiersz.K_33 == 0)
                                                                                                            if (!wiersz.K_34Specified || wiersz.K_34 == 0)
                                                                                                                if (!wiersz.K_35Specified || wiersz.K_35 == 0)
                                                                                                                    if (!wiersz.K_36Specified || wiersz.K_36 == 0)
                                                                                                                        return true;


            return false;
        }

        /// <summary>
        /// Sprawdza czy wiesz zawiera same wartości 0
        /// </summary>
        /// <param name="wiersz">Wiersz do sprawdzenia</param>
        /// <returns>Zwraca czy wiesz zawiera same wartości 0</returns>
        private bool CzyWierszZerowy(JPKEwidencjaZakupWiersz wiersz)
        {
            //K_40, K_41, K_42, K_43, K_44, K_45, K_46, K_47
            if (!wiersz.K_40Specified || wiersz.K_40 == 0)
                if (!wiersz.K_41Specified || wiersz.K_41 == 0)
                    if (!wiersz.K_42Specified || wiersz.K_42 == 0)
                        if (!wiersz.K_43Specified || wiersz.K_43 == 0)
                            if (!wiersz.K_44Specified || wiersz.K_44 == 0)
                                if (!wiersz.K_45Specified || wiersz.K_45 == 0)
                                    if (!wiersz.K_46Specified || wiersz.K_46 == 0)
                                        if (!wiersz.K_47Specified || wiersz.K_47 == 0)
                                            return true;


            return false;
        }

        /// <summary>
        /// Zwraca numer kolumny JPK dla odpowiedniego pola formularza JPK_VAT7
        /// </summary>
        /// <param name="numerPolaVat7">Numer pola z formularza JPK_VAT7</param>
        /// <returns>Zwraca numer kolumny JPK dla odpowiedniego pola</returns>
        private int WyznaczNumerKolumnyJPK(string numerPolaVat7)
        {
            // This throws FormatException for text that is not an integer, such as "P_10" or "".
            return Int32.Parse(numerPolaVat7);
        }

        /// <summary>
        /// Zwraca symbol kolumny sumy zbiorczej na podstawie rodzaju wartości - netto, VAT, brutto
        /// </summary>
        /// <param name="rodzajWartosci">Rodzaj wartości - netto, VAT, brutto</param>
        /// <returns>Zwraca symbol wiersza dla sumy zbiorczej</returns>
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
                // Any other value kind gives a null column name, which is passed on to the column
                // lookup.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Metoda wyznacza jako tablicę wzorce sum zbiorczych użyte w przekazanej definicji pozycji formularza JPK
        /// </summary>
        /// <param name="definicjaPol">Definicja pól formularza</param>
        /// <returns>Zwraca uzyte wzorce sum zbiorczych w przekazanej definicji pol</returns>
        private FKVatSumyWzorzec[] DajUzyteWzorceSumZbiorczychWPozycjach(FKFormularzePodatkowePozDef[] definicjaPol)
        {
            //lista do kontroli występowania pola
            List<Tuple<int, int, int, string>> wzorce = new List<Tuple<int, int, int, string>>();

            //wynikowa tablica wzorców
            List<FKVatSumyWzorzec> wyn = new List<FKVatSumyWzorzec>();

            //analizowanie pozycji pod katem uzyskania wszystkich wzorców sum zbiorczych z pozycji
            foreach (var k in definicjaPol)
            {

                TypWartosciPozDefEnum? typPola;
                typPola = null;
                // A type value that cannot be parsed is ignored here, so that definition adds no
                // template.
                try
                {
                    typPola = TypWartosciPozDefEnumParser.Parse(k.typWartosci.ToString());
                }
                catch { }

                // Unlike the value loops, this check does not require sySumyVat, so a definition
                // with a template but no total symbol still counts toward the single-template
                // rule.
                if (typPola.HasValue && typPola.Value == TypWartosciPozDefEnum.SumaZbiorcza && k.wzorzecSumyVat != null && k.rokObOd.HasValue && k.mcObOd.HasValue)
                {

                    // Tuple equality compares by value, so each combination of period, year, month
                    // and template loads its template only once.
                    var wzorzecTuple = new Tuple<int, int, int, string>(k.okresO.Value, k.rokObOd.Value, k.mcObOd.Value, k.wzorzecSumyVat);

                    //jeżeli nie ma danych w kolekcji to należy dodać
                    if (!wzorce.Contains(wzorzecTuple))
                    {
                        wzorce.Add(wzorzecTuple);

                        //pobranie obiektu wzorca i dodanie go do kolekcji
                        FKVatSumyWzorzec vat = FKVatSumyWzorzec.DajObiekt(k.okresO.Value, k.rokObOd.Value, k.mcObOd.Value, k.wzorzecSumyVat);
                        wyn.Add(vat);
                    }
                }
            }

            return wyn.ToArray();
        }

        /// <summary>
        /// Zwraca atrybut IKonstruktorFormularza dla aktualnie używanej klasy
        /// Jeżeli atrybut dla używanej klasy nie został zdefiniowany, to zwraca null
        /// </summary>
        /// <returns>Zwraca atrybut IKonstruktorFormularza dla aktualnie używanej klasy</returns>
        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji()
        {
            KonstruktorFormularzaAttr ret = null;

            var atrybut = this.GetType().GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);

            // The attribute is returned only when exactly one is present; otherwise the result is
            // null.
            if (atrybut.Length == 1)
            {
                ret = (KonstruktorFormularzaAttr)atrybut[0];
            }

            return ret;
        }

        /// <summary>
        /// Sprawdza czy formularz VAT jest obsługiwany przez ten obiekt.
        /// </summary>
        /// <param name="formularz">Formularz VAT</param>
        /// <returns>Jeżelii formularz jest obsługiwany przez obiekt - to zwraca true, jeżeli nie to false</returns>
        private bool CzyFormularzVATObslugiwany(XSlFormularzePodatkowe formularz)
        {
            var attrFormularza = DajAtrybutKonstruktorDeklaracji();

            // The attribute must be present, because a null result throws here. A form matches
            // only when both its declaration symbol and its form number equal the attribute's
            // values.
            return (formularz.symbDeklaracji == attrFormularza.SymbolWzoru && formularz.numerWzoru == attrFormularza.NumerWzoru);
        }

        /// <summary>
        /// Tworzy nazwę pełną firmy oddzielonej spacjami należy przekazać w kolejności nazwy firmy lub imię i nazwisko
        /// </summary>
        /// <param name="czlonyNazwy">Człony nazwy firmy do połączenia - nazwy w kolejności</param>
        /// <returns>Zwraca nazwę pełną firmy</returns>
        private string DajNazwePelnaFirmy(params string[] czlonyNazwy)
        {
            // Joining stops at the first blank part, so any parts after a gap are dropped. For
            // example, "A", "", "C" gives "A".
            return string.Join(" ", czlonyNazwy.TakeWhile(c => !string.IsNullOrWhiteSpace(c)));
        }
    }
}
