/*
 * Builds a monthly JPK_V7M file, pattern 3, as an XML document. It has a header, the taxpayer
 * section, the declaration fields and the sales and purchase register rows, all filled into one
 * JPK object and then serialized. TworzFormularz first loads the contractor, country, city,
 * legal-form and document-marker dictionaries into fields, and the section builders read those
 * fields later, so it must run before any builder. Declaration fields and register rows both come
 * from configured field definitions that point at VAT summary sums. Problems are collected as
 * messages in one shared list, and an escaping exception ends the build early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Globalization;

using Infra.Bezpieczenstwo;
using Infra.Konwersje;
using Infra.NFK.EwidencjaVAT;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.NFK.Slowniki.FKDokZnaczniki;
using Infra.Typy;
using Infra.Xml;
using Infra.XInfra;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7M_3
{
    /// <summary>
    /// Klasa obsługuje konstrukcję formularza podatkowego o symbolu: JPK_V7M, oraz numerze wzoru: 3
    /// </summary>

    [KonstruktorFormularzaAttr("JPK_V7M", 3)]
    public class CntrlDeklaracja : IKonstruktorFormularza
    {

        /// <summary>
        /// Written as WariantFormularzaDekl in the declaration header built by Deklaracja. This
        /// value is fixed in the class and is not read from the form definition or from the class
        /// attribute.
        /// </summary>
        private const int NumerWariantuDeklaracjiVAT7 = 23;
        /// <summary>
        /// Passed unchanged to CntrlZarzadzanieRaportami and CntrlEwidencjaVAT, which are created
        /// once inside Deklaracja and again inside Ewidencja.
        /// </summary>
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Its symbDeklaracji, rok and numerWzoru select the field definitions that Deklaracja and
        /// Ewidencja load. The constructor has already checked that the symbol and pattern number
        /// match the class attribute.
        /// </summary>
        private Infra.XInfra.XSlFormularzePodatkowe formularzJpkVat;
        /// <summary>
        /// The one month the file covers. It is used for the header year and month, and as both the
        /// start and the end of the VAT summary period, so a summary never spans more than this
        /// month.
        /// </summary>
        private Infra.Typy.RokMiesiac rokMiesiac;
        /// <summary>
        /// When true, declaration values are rounded to whole units with
        /// MidpointRounding.AwayFromZero and written without decimals, so 1234.5 becomes "1235".
        /// Register row values are never rounded.
        /// </summary>
        private bool czyZaokraglacVat7;
        /// <summary>
        /// Chooses CelZlozenia 2 instead of 1 in the header. It also lets uzasadnienieKorekty be
        /// written as P_ORDZU, provided that text is not blank.
        /// </summary>
        private bool czyKorekta;
        private string uzasadnienieKorekty;

        /// <summary>
        /// This dictionary and the ones below stay null until TworzFormularz creates and fills
        /// them. StworzWierszeSprzedazy, StworzWierszeZakupu and DajNumerNIP dereference them, so
        /// these helpers only work after TworzFormularz has loaded them.
        /// </summary>
        private DSFKDokKontrahenci dsDokKth;
        /// <summary>
        /// Each of these four holds the document markers of one group, loaded in TworzFormularz:
        /// GTU_S, PROC_S, OPIS_S and PROC_Z. Sales rows read the first three and purchase rows read
        /// only the fourth.
        /// </summary>
        private Infra.NFK.Slowniki.FKDokZnaczniki.DSFKDokZnaczniki dsDokZnacznikiGTUSprzedaz;
        private Infra.NFK.Slowniki.FKDokZnaczniki.DSFKDokZnaczniki dsDokZnacznikiProcedurySprzedaz;
        private Infra.NFK.Slowniki.FKDokZnaczniki.DSFKDokZnaczniki dsDokZnacznikiOpisSprzedaz;
        private Infra.NFK.Slowniki.FKDokZnaczniki.DSFKDokZnaczniki dsDokZnacznikiProceduryZakup;
        private DSXSlKth dsXSlKth;

        private Infra.XInfra.DSXSlMiast dsMiasta;
        private Infra.XInfra.DSXPanstwa dsPanstwa;
        private Infra.XInfra.Slowniki.XFormyPrawne.DSXFormyPrawne dsFormyPrawne;

        //Tekst używany w przypadku braku informacji o numerze ewidencyjnym
        private const string BrakNIP = "brak";

        /// <summary>
        /// okres.okresO is the accounting-period key used to find the firm record and the field
        /// definitions. It is independent of rokMiesiac, which selects the reported month.
        /// </summary>
        private XOkresy okres;

        public CntrlDeklaracja(Infra.Bezpieczenstwo.Uprawnienia upr, Infra.XInfra.XSlFormularzePodatkowe formularzJpkVat,
            Infra.Typy.RokMiesiac rokMiesiac, bool czyZaokraglacVat7, bool czyKorekta, string uzasadnienieKorekty, XOkresy okres)
        {
            // The form must carry the same symbol and pattern number as this class's
            // KonstruktorFormularzaAttr. If it does not, the constructor throws ArgumentException
            // before any field is assigned.
            if (!CzyFormularzVATObslugiwany(formularzJpkVat))
            {
                throw new ArgumentException("Ta klasa wymaga aby przekazano obslugiwany formularz JPK_V7M. Przekazano formularz: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularzJpkVat, false));
            }

            this.okres = okres;
            this.upr = upr;
            this.formularzJpkVat = formularzJpkVat;
            this.rokMiesiac = rokMiesiac;
            this.czyZaokraglacVat7 = czyZaokraglacVat7;
            this.czyKorekta = czyKorekta;
            this.uzasadnienieKorekty = uzasadnienieKorekty;
        }

        #region Konstruktor formularza
        /// <summary>
        /// Order matters here. The dictionaries are loaded first, then the header, taxpayer,
        /// declaration and register sections are built, and only after that can the correction
        /// columns be derived from the finished register rows. The XML and the message list are
        /// returned even when construction failed.
        /// </summary>
        public WynikKonstrukcjiFormularza TworzFormularz()
        {
            WynikKonstrukcjiFormularza wynikKonstrukcji = new WynikKonstrukcjiFormularza();

            dsDokKth = new DSFKDokKontrahenci();
            dsDokZnacznikiGTUSprzedaz = new Slowniki.FKDokZnaczniki.DSFKDokZnaczniki();
            dsDokZnacznikiProcedurySprzedaz = new Slowniki.FKDokZnaczniki.DSFKDokZnaczniki();
            dsDokZnacznikiOpisSprzedaz = new Slowniki.FKDokZnaczniki.DSFKDokZnaczniki();
            dsDokZnacznikiProceduryZakup = new Slowniki.FKDokZnaczniki.DSFKDokZnaczniki();
            dsXSlKth = new DSXSlKth();
            dsMiasta = new XInfra.DSXSlMiast();
            dsPanstwa = new DSXPanstwa();
            dsFormyPrawne = new XInfra.Slowniki.XFormyPrawne.DSXFormyPrawne();

            // Each call fills a whole table or marker group, not only the rows of this month.
            // Later lookups by document key or contractor key therefore hit these in-memory tables
            // and not the database.
            FKDokKontrahenci.DajWszystko(dsDokKth);
            FKDokZnaczniki.DajWszystkoGrupa("GTU_S", dsDokZnacznikiGTUSprzedaz);
            FKDokZnaczniki.DajWszystkoGrupa("PROC_S", dsDokZnacznikiProcedurySprzedaz);
            FKDokZnaczniki.DajWszystkoGrupa("OPIS_S", dsDokZnacznikiOpisSprzedaz);
            FKDokZnaczniki.DajWszystkoGrupa("PROC_Z", dsDokZnacznikiProceduryZakup);
            XSlKth.DajWszystko(dsXSlKth);
            XSlMiast.DajWszystko(dsMiasta);
            XPanstwa.DajWszystko(dsPanstwa);
            XFormyPrawne.DajWszystko(dsFormyPrawne);

            // This one list is passed to every builder. Each builder appends warnings and keeps
            // going, so a single run can report many data problems at once.
            List<string> bledyIUwagi = new List<string>();
            JPK jpk = new JPK();
            try
            {
                jpk.Naglowek = JPKNaglowek(bledyIUwagi);
                jpk.Podmiot1 = Podmiot1(bledyIUwagi);
                jpk.Deklaracja = Deklaracja(bledyIUwagi);
                jpk.Ewidencja = Ewidencja(bledyIUwagi);

                // Runs last because it reads KorektaPodstawyOpodt and the K_ amounts of the
                // finished sales rows, then writes P_68 and P_69 into the declaration that was
                // filled earlier.
                WyliczKolumnyDeklaracjiKorPodstOpodArt89aUst1(jpk.Deklaracja, jpk.Ewidencja);

                wynikKonstrukcji.CzyUtworzono = true;
            }
            catch (Exception ex)
            {
                // An exception skips the remaining sections and the correction step. The sections
                // assigned before it stay in jpk, and that partially filled object is still
                // serialized below, so FormularzXML is set in both outcomes.
                wynikKonstrukcji.CzyUtworzono = false;
                bledyIUwagi.Add("Błąd: " + ex.Message);
            }

            XmlCreator<JPK> creator = new XmlCreator<JPK>(false);

            // The name is built from rokMiesiac whatever CzyUtworzono ends up as, so a failed run
            // still produces a named result that carries the error messages.
            wynikKonstrukcji.Nazwa = "JPK_V7M (3) za okres " + rokMiesiac.ToString();
            wynikKonstrukcji.RodzajFormularza = RodzajFormularzaEnum.PlikJPK_Xml;
            wynikKonstrukcji.FormularzXML = creator.Create(jpk);
            wynikKonstrukcji.BledyIUwagiKonstrukcji = bledyIUwagi.ToArray();

            return wynikKonstrukcji;
        }

        private void WyliczKolumnyDeklaracjiKorPodstOpodArt89aUst1(JPKDeklaracja deklaracja, JPKEwidencja ewidencja)
        {
            // Does nothing when either section is missing, for example after the declaration
            // returned early because of a bad field definition, or when no sales rows were left
            // after zero rows were removed.
            if (deklaracja?.PozycjeSzczegolowe != null)
            {
                if (ewidencja?.SprzedazWiersz != null)
                {

                    // Only sales rows marked KorektaPodstawyOpodt = 1 count. That marker is set by
                    // StworzWierszeSprzedazy when the document has the "ZD" marker in the OPIS_S
                    // group.
                    List<JPKEwidencjaSprzedazWiersz> wKorektachUstWzarz = ewidencja.SprzedazWiersz.Where(s => (s.KorektaPodstawyOpodtSpecified && s.KorektaPodstawyOpodt == 1)).ToList();
                    // These stay null while no qualifying negative amount is found. A null total
                    // leaves the matching declaration field untouched, rather than writing "0"
                    // into it.
                    decimal? p_68 = null;
                    decimal? p_69 = null;

                    foreach (JPKEwidencjaSprzedazWiersz wKorekcieWzarz in wKorektachUstWzarz)
                    {
                        // Only negative amounts are added: K_15, K_17 and K_19 go into P_68, and
                        // K_16, K_18 and K_20 go into P_69. Example: rows with K_15 = -100 and
                        // K_17 = -50.40 give P_68 = -150.40, and a positive K_19 in either row is
                        // ignored.
                        if (wKorekcieWzarz.K_15Specified && wKorekcieWzarz.K_15 < 0)
                        { p_68 = (p_68 ?? 0) + wKorekcieWzarz.K_15; }

                        if (wKorekcieWzarz.K_17Specified && wKorekcieWzarz.K_17 < 0)
                        { p_68 = (p_68 ?? 0) + wKorekcieWzarz.K_17; }

                        if (wKorekcieWzarz.K_19Specified && wKorekcieWzarz.K_19 < 0)
                        { p_68 = (p_68 ?? 0) + wKorekcieWzarz.K_19; }

                        if (wKorekcieWzarz.K_16Specified && wKorekcieWzarz.K_16 < 0)
                        { p_69 = (p_69 ?? 0) + wKorekcieWzarz.K_16; }

                        if (wKorekcieWzarz.K_18Specified && wKorekcieWzarz.K_18 < 0)
                        { p_69 = (p_69 ?? 0) + wKorekcieWzarz.K_18; }

                        if (wKorekcieWzarz.K_20Specified && wKorekcieWzarz.K_20 < 0) 
                        { p_69 = (p_69 ?? 0) + wKorekcieWzarz.K_20; }
                    }

                    // This uses the same whole-unit rounding as the other declaration fields. With
                    // AwayFromZero, -150.5 becomes -151 and -150.4 becomes -150.
                    if (czyZaokraglacVat7)
                    {
                        if (p_68.HasValue) p_68 = Math.Round(p_68.Value, MidpointRounding.AwayFromZero);
                        if (p_69.HasValue) p_69 = Math.Round(p_69.Value, MidpointRounding.AwayFromZero);
                    }

                    if (p_68.HasValue) deklaracja.PozycjeSzczegolowe.P_68 = p_68.Value.ToString(CultureInfo.InvariantCulture);
                    if (p_69.HasValue) deklaracja.PozycjeSzczegolowe.P_69 = p_69.Value.ToString(CultureInfo.InvariantCulture);

                }
            }
        }
        #endregion

        #region Funkcje wspólne
        /// <summary>
        /// Tworzy obiekt reprezentujący nagłówek JPK.
        /// </summary>
        private JPKNaglowek JPKNaglowek(List<string> bledyIUwagi)
        {
            // Its NumerWzoru becomes WariantFormularza, which is 3 for this class. The constructor
            // has already checked that the attribute exists, so it is not null here.
            KonstruktorFormularzaAttr atrybut = DajAtrybutKonstruktorDeklaracji();

            var jpkNaglowek = new JPKNaglowek();
            jpkNaglowek.KodFormularza = new TNaglowekKodFormularza();
            jpkNaglowek.KodFormularza.Value = TKodFormularza.JPK_VAT;
            jpkNaglowek.WariantFormularza = (sbyte)atrybut.NumerWzoru;
            // The local machine time at the moment the header is built, not the time of the
            // reported month.
            jpkNaglowek.DataWytworzeniaJPK = DateTime.Now;
            jpkNaglowek.NazwaSystemu = "NORREVIO";
            jpkNaglowek.Rok = rokMiesiac.Rok.ToString(CultureInfo.InvariantCulture);
            jpkNaglowek.Miesiac = (sbyte)rokMiesiac.Miesiac;
            jpkNaglowek.CelZlozenia = new TNaglowekCelZlozenia();
            // 1 means the first filing and 2 means a correction. The choice follows only the
            // czyKorekta flag passed to the constructor.
            if (!czyKorekta) jpkNaglowek.CelZlozenia.Value = 1;
            else jpkNaglowek.CelZlozenia.Value = 2;

            XFirmaCechy firma = null;
            XSlUS urzadSkarbowy = null;

            // wbranym okresie obrachunkowym, niekoniecznie takim, w ktorym sa faktury jtp
            firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            if (firma != null)
            {
                // The tax office is looked up through the firm record's opisFirmy2. When no firm
                // record is found, the office stays null too, so both messages below are added.
                urzadSkarbowy = XSlUS.DajObiekt(firma.opisFirmy2);
            }

            if (firma == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }

            if (urzadSkarbowy == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych o urzędzie skarbowym w tabeli XFirmaCechy");
            }

            if (urzadSkarbowy != null)
            {
                TKodUS itemKodUS;
                // The office enum has members named "Item" followed by the office code, and the
                // name is matched ignoring case. Example: kodEUS "1234" is looked up as Item1234.
                // If no such member exists, a message is added and KodUrzedu keeps its default
                // value.
                if (Enum.TryParse("Item" + urzadSkarbowy.kodEUS, true, out itemKodUS))
                {
                    jpkNaglowek.KodUrzedu = itemKodUS;
                }
                else
                {
                    bledyIUwagi.Add("Błędny kod urzędu skarbowego: \"" + urzadSkarbowy.kodEUS + "\" dla urzędu firmy: \"" + urzadSkarbowy.nazwaSkr + "\"");
                }
            }
            return jpkNaglowek;
        }

        /// <summary>
        /// Tworzy obiekt reprezentujący sekcję zawierającą informacje o podatniku.
        /// </summary>
        private JPKPodmiot1 Podmiot1(List<string> bledyIUwagi)
        {
            JPKPodmiot1 jpkPodmiot1 = new JPKPodmiot1();

            // The firm record is fetched again here, independently of JPKNaglowek, with the same
            // period and key. If it is missing, only the message is added and Item stays unset.
            XFirmaCechy firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");

            if (firma == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            else
            {
                // odnalezienie adresu email i numeru telefonu firmy
                DSXMedia dsMaileFirmy = new DSXMedia();
                // Both lookups use the firm's sySlow and syPodm. Only the first e-mail and the
                // first phone entry are used later. A missing e-mail adds a message, while a
                // missing phone does not.
                XMedia.DajMaileSySlowSyKlucz(firma.sySlow, firma.syPodm, dsMaileFirmy);

                DSXMedia dsTelefonFirmy = new DSXMedia();
                XMedia.DajTelefonySySlowSyKlucz(firma.sySlow, firma.syPodm, dsTelefonFirmy);

                // The legal-form symbol "F" selects the natural-person branch. Every other value,
                // including null, builds the non-natural-person structure from the combined name
                // fields.
                if (firma.syFormyPraw != "F")
                {
                    // naFirmy1 to naFirmy4 are joined with spaces, stopping at the first blank
                    // part. An empty result adds a message and PelnaNazwa is left unset.
                    string nazwaPelna = DajNazwePelnaFirmy(firma.naFirmy1, firma.naFirmy2, firma.naFirmy3, firma.naFirmy4);
                    if (string.IsNullOrEmpty(nazwaPelna)) bledyIUwagi.Add("W danych firmy nie wypełniono nazwy pełnej firmy");
                    
                    string nip = null;
                    // Dashes and spaces are removed, so "123-456 78 90" becomes "1234567890".
                    // Other characters, and any country prefix, are kept as entered.
                    if (!string.IsNullOrWhiteSpace(firma.nIP)) nip = firma.nIP.Replace("-", "").Replace(" ", "");
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełnionio numeru NIP");
                        nip = string.Empty;
                    }

                    var jpkPodmiotOsNiefiz = new TPodmiotDowolnyBezAdresuOsobaNiefizyczna();
                    jpkPodmiot1.Item = jpkPodmiotOsNiefiz;
                    if (!string.IsNullOrEmpty(nazwaPelna)) jpkPodmiotOsNiefiz.PelnaNazwa = nazwaPelna;
                    if (!string.IsNullOrEmpty(nip)) jpkPodmiotOsNiefiz.NIP = nip;
                    if (dsMaileFirmy.XMedia.Count > 0) jpkPodmiotOsNiefiz.Email = dsMaileFirmy.XMedia[0].Zawartosc;
                    else bledyIUwagi.Add("Nie wypełniono adresu e-mail w danych własnych firmy. Proszę o wypełnienie adresu w opcji dane firmy - zakładka dane kontatowe");
                    if (dsTelefonFirmy.XMedia.Count > 0) jpkPodmiotOsNiefiz.Telefon = dsTelefonFirmy.XMedia[0].Zawartosc;
                }
                else
                {
                    // In this branch naFirmy3 is read as the first name and naFirmy4 as the
                    // surname, and dataRozpDzial is used as the birth date.
                    var jpkPodmiotOsFiz = new TPodmiotDowolnyBezAdresuOsobaFizyczna();
                    jpkPodmiot1.Item = jpkPodmiotOsFiz;

                    string imie = null;
                    if (!string.IsNullOrWhiteSpace(firma.naFirmy3)) imie = firma.naFirmy3;
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono imienia");
                        imie=string.Empty;
                    }

                    string nazwisko = null;
                    if (!string.IsNullOrWhiteSpace(firma.naFirmy4)) nazwisko = firma.naFirmy4;
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono nazwiska");
                        nazwisko=string.Empty;
                    }

                    DateTime? dataUrodzenia = null;
                    // A year of 1900 or earlier counts as not filled in. A null dataRozpDzial
                    // counts as not filled in too.
                    if (firma.dataRozpDzial.HasValue && firma.dataRozpDzial.Value.Year > 1900) dataUrodzenia = firma.dataRozpDzial;
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono daty urodzenia");
                        dataUrodzenia = null;
                    }

                    string nip = null;
                    if (!string.IsNullOrWhiteSpace(firma.nIP)) nip = firma.nIP.Replace("-", "").Replace(" ", "");
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełnionio numeru NIP");
                        nip = string.Empty;
                    }

                    // Each value is copied only when present. Missing data has already produced a
                    // message above, so the object simply lacks those elements.
                    if (!string.IsNullOrWhiteSpace(nazwisko)) jpkPodmiotOsFiz.Nazwisko = nazwisko;
                    if (!string.IsNullOrWhiteSpace(imie)) jpkPodmiotOsFiz.ImiePierwsze = imie;
                    if (dataUrodzenia != null) jpkPodmiotOsFiz.DataUrodzenia = dataUrodzenia.Value;
                    if (!string.IsNullOrWhiteSpace(nip)) jpkPodmiotOsFiz.NIP = nip;
                    if (dsMaileFirmy.XMedia.Count > 0) jpkPodmiotOsFiz.Email = dsMaileFirmy.XMedia[0].Zawartosc;
                    else bledyIUwagi.Add("Nie wypełniono adresu e-mail w danych własnych firmy. Proszę o wypełnienie adresu w opcji dane firmy - zakładka dane kontatowe");
                    if (dsTelefonFirmy.XMedia.Count > 0) jpkPodmiotOsFiz.Telefon = dsTelefonFirmy.XMedia[0].Zawartosc;
                }
            }


            return jpkPodmiot1;
        }

        /// <summary>
        /// Tworzy obiekt reprezentujący deklarację.
        /// </summary>
        private JPKDeklaracja Deklaracja(List<string> bledyIUwagi)
        {
            JPKDeklaracja jpkDeklaracja = new JPKDeklaracja();
            jpkDeklaracja.Naglowek = new JPKDeklaracjaNaglowek();
            jpkDeklaracja.Naglowek.KodFormularzaDekl = new JPKDeklaracjaNaglowekKodFormularzaDekl();
            // The header takes its variant from NumerWariantuDeklaracjiVAT7, not from the pattern
            // number written in the JPK header.
            jpkDeklaracja.Naglowek.WariantFormularzaDekl = NumerWariantuDeklaracjiVAT7;
            // Always set to 1. It does not depend on any input.
            jpkDeklaracja.Pouczenia = 1;
            // The detailed fields are built last, after the header. This is the object that
            // WyliczKolumnyDeklaracjiKorPodstOpodArt89aUst1 later extends with P_68 and P_69.
            jpkDeklaracja.PozycjeSzczegolowe = DeklaracjaPozycjeSzczegolowe(bledyIUwagi);

            return jpkDeklaracja;
        }

        /// <summary>
        /// Tworzy obiekt reprezentujący pola deklaracji.
        /// </summary>
        private JPKDeklaracjaPozycjeSzczegolowe DeklaracjaPozycjeSzczegolowe(List<string> bledyIUwagi)
        {
            JPKDeklaracjaPozycjeSzczegolowe jpkDeklaracjaPozycjeSzczegolowe = new JPKDeklaracjaPozycjeSzczegolowe();

            // The justification is written only for a correction that has non-blank text. An
            // original filing never carries P_ORDZU, even if text was passed in.
            if (czyKorekta && !string.IsNullOrWhiteSpace(uzasadnienieKorekty))
            {
                jpkDeklaracjaPozycjeSzczegolowe.P_ORDZU = uzasadnienieKorekty;
            }

            DataSet ds = new DataSet();
            // Loads the field definitions for the period and form. Each definition maps one
            // numbered declaration field to a VAT summary sum, naming a pattern, a sum symbol and
            // a value kind.
            FKFormularzePodatkowePozDef.DajWszystkoDlaFormularzaOkresO(okres.okresO, formularzJpkVat.symbDeklaracji, formularzJpkVat.rok.Value, formularzJpkVat.numerWzoru.Value, ds);

            FKFormularzePodatkowePozDef[] defPol = ds.Tables[0].Rows.Cast<DataRow>().Select(row => FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(row)).ToArray();

            // Exactly one summary pattern must be used across all definitions. With none, or with
            // more than one, a message is added and the fields stay empty, so later totals fall
            // back to their defaults.
            FKVatSumyWzorzec[] uzyteWzorce = DajUzyteWzorceSumZbiorczychWPozycjach(defPol);

            if (uzyteWzorce.Length == 0)
            {
                bledyIUwagi.Add("Brak definicji wartości dla pól formularza. Proszę uzupełnić definicję pól.");
                return jpkDeklaracjaPozycjeSzczegolowe;
            }

            if (uzyteWzorce.Length > 1)
            {
                bledyIUwagi.Add("Błędna definicja wartości dla pól formularza: definicja pól zawiera wartości sum zbiorczych z róznych wzorców. Proszę poprawić definicję pól.");
                return jpkDeklaracjaPozycjeSzczegolowe;
            }

            FKVatSumyWzorzec wzorzec = uzyteWzorce[0];

            DSSumyZbiorczeVATWybor dsWybor = new DSSumyZbiorczeVATWybor();
            // Loads the rate selections of the pattern's period. These are needed only by
            // definitions with lpSumyWgStawek, which pick a sum by its set of VAT rates.
            CntrlZarzadzanieRaportami cntrlWzorceRejestrow = new CntrlZarzadzanieRaportami(upr, okres);
            cntrlWzorceRejestrow.DajVatSumyDSWybor(wzorzec.okresO.Value, dsWybor);

            // The summary parameters cover one tax month, from rokMiesiac to rokMiesiac, and
            // include booked documents whether or not their month is closed.
            ParametrySumyZbiorczeVAT ps = new ParametrySumyZbiorczeVAT();
            ps.WzorzecSumyVAT = wzorzec;
            ps.OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy;
            ps.OkresOkres = OkresVATOkresEnum.Miesiac;
            ps.OkresMiesiacOd = rokMiesiac;
            ps.OkresMiesiacDo = rokMiesiac;
            ps.StatusDokumentow = new StatusDokumentowEnum[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety };
            ps.WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie;

            DSEwidencjaVAT dsEwidencjaVAT = new DSEwidencjaVAT();
            DSSumyZbiorczeVAT dsSumyZbiorczeVAT = new DSSumyZbiorczeVAT();

            CntrlEwidencjaVAT cntrlEwidencjaVAT = new CntrlEwidencjaVAT(upr, okres);
            // These three calls must run in this order: load the document data, create the value
            // columns for the period, then compute the sums into those columns. The last argument
            // is false here but true in Ewidencja.
            cntrlEwidencjaVAT.DajDaneSumyZbiorczeVAT(ps, dsEwidencjaVAT);
            cntrlEwidencjaVAT.UtworzKolumnyWartosciSumyZbiorczeVAT(ps, dsSumyZbiorczeVAT);
            cntrlEwidencjaVAT.OdswiezWartosciZDanychSumyZbiorczeVAT(ps, dsEwidencjaVAT, dsSumyZbiorczeVAT, true, false);

            PrzedzialCzasu przedzialRokMiesiac = rokMiesiac.JakoPrzedzialCzasu();

            foreach (FKFormularzePodatkowePozDef defPola in defPol)
            {
                // A definition is used only when it is a SumaZbiorcza type and has a start year, a
                // start month, a pattern and a sum symbol. Any other definition is skipped without
                // a message.
                TypWartosciPozDefEnum typWartosci = TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString());
                if (typWartosci == TypWartosciPozDefEnum.SumaZbiorcza && defPola.rokObOd.HasValue
                    && defPola.mcObOd.HasValue && !string.IsNullOrEmpty(defPola.wzorzecSumyVat) && !string.IsNullOrEmpty(defPola.sySumyVat))
                {
                    DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej = null;
                    // Without a rate selection, the sum row is found by its full key, with
                    // CustLpPrezentacji fixed at 0.
                    if (defPola.lpSumyWgStawek == null)
                    {
                        wartoscSumyZbiorczej = dsSumyZbiorczeVAT.FKVatSumy.FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd(
                            (short)defPola.okresO, 0, defPola.sySumyVat, defPola.wzorzecSumyVat, (short)defPola.mcObOd, (short)defPola.rokObOd);
                    }
                    else
                    {
                        // With a rate selection, the chosen rates are read as a '|' separated
                        // list. A missing selection adds a message and skips this field.
                        DSSumyZbiorczeVATWybor.FKRejVatSumyStawkiRow fKRejVatSumyStawkiRow = dsWybor.FKRejVatSumyStawki
                            .FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVatLpSumyWgStawek((short)defPola.okresO, (short)defPola.rokObOd, (short)defPola.mcObOd, defPola.wzorzecSumyVat, defPola.sySumyVat,
                            (short)defPola.lpSumyWgStawek);
                        if (fKRejVatSumyStawkiRow == null) { bledyIUwagi.Add("Nie odnaleziono wybranych stawek VAT dla pola: " + defPola.numerPola + " - " + defPola.opisPola); continue; }

                        string[] wybraneStawkiVat = fKRejVatSumyStawkiRow.WybraneStawkiVat.Split('|');
                        // A sum row matches when every rate in its CustPozVat is also in the
                        // selection. Example: selection "23|8" matches a row "23" (1 of 1 rates
                        // shared) but not a row "23|5" (1 of 2 rates shared). Only the first
                        // matching row is used, and no match leaves the field unset without a
                        // message.
                        wartoscSumyZbiorczej = dsSumyZbiorczeVAT.FKVatSumy.Where(sumaRow =>
                            sumaRow.OkresO == defPola.okresO &&
                            sumaRow.RokObOd == defPola.rokObOd &&
                            sumaRow.McObOd == defPola.mcObOd &&
                            sumaRow.WzorzecSumyVat == defPola.wzorzecSumyVat &&
                            sumaRow.SySumyVat == defPola.sySumyVat &&
                            !string.IsNullOrEmpty(sumaRow.CustPozVat))
                            .Select(sumaRow => new { sumaRow, stawkiSumy = sumaRow.CustPozVat.Split('|') })
                            .Where(a => a.stawkiSumy.Intersect(wybraneStawkiVat).Count() == a.stawkiSumy.Length)
                            .Select(a => a.sumaRow).FirstOrDefault();
                    }

                    if (wartoscSumyZbiorczej != null)
                    {
                        RdWartosciPozDefEnum rodzajWartosci = RdWartosciPozDefEnumParser.Parse(defPola.rdWartosci.ToString());
                        string symbolNettoVatBruttoSumyZbiorcze = DajSymbolNettoVatBruttoSumyZbiorcze(rodzajWartosci);
                        // The column depends on the month and on whether the definition asks for
                        // net, VAT or gross. A null column adds a message naming the period and
                        // the value kind.
                        DataColumn kolumnaZWartosciaSumyZbiorczej = cntrlEwidencjaVAT.DajKolumneZWartosciaSumyZbiorczej(dsSumyZbiorczeVAT, przedzialRokMiesiac, symbolNettoVatBruttoSumyZbiorcze);
                        if (kolumnaZWartosciaSumyZbiorczej != null)
                        {
                            // The value is rounded here when rounding is enabled, and
                            // UstawWartoscPola then writes it as a whole number.
                            decimal wartosc = (decimal)wartoscSumyZbiorczej[kolumnaZWartosciaSumyZbiorczej];
                            if (czyZaokraglacVat7)
                            {
                                wartosc = Math.Round(wartosc, MidpointRounding.AwayFromZero);
                            }

                            int numerPola;
                            // numerPola must be a plain integer, such as "19". UstawWartoscPola
                            // turns it into the property name P_19.
                            if (int.TryParse(defPola.numerPola, out numerPola))
                            {
                                UstawWartoscPola(jpkDeklaracjaPozycjeSzczegolowe, numerPola, wartosc, bledyIUwagi);
                            }
                            else
                            {
                                bledyIUwagi.Add("Nie udało się zinterpretować numeru pola jako liczby dla pola: " + defPola.numerPola + " - " + defPola.opisPola);
                            }
                        }
                        else
                        {
                            bledyIUwagi.Add("Nie udało się odnaleźć wartości sumy zbiorczej dla pola: " + defPola.numerPola + " - " + defPola.opisPola + " w okresie: " + rokMiesiac.ToString() + " i rodzaju wartości: " + rodzajWartosci.ToString());
                        }
                    }
                }
            }

            // The totals are computed from whichever fields were set above. Fields left unset
            // count as zero there.
            ObliczSumyDeklaracji(jpkDeklaracjaPozycjeSzczegolowe);

            return jpkDeklaracjaPozycjeSzczegolowe;
        }

        /// <summary>
        /// Derives the declaration totals from the individual fields, which are strings. Each unset
        /// field reads as 0. Some fields are capped or cleared along the way so that later totals
        /// use the adjusted values.
        /// </summary>
        private void ObliczSumyDeklaracji(JPKDeklaracjaPozycjeSzczegolowe pozycjeSzczegolowe)
        {
            if (pozycjeSzczegolowe != null)
            {
                // The fields were written with InvariantCulture, so they are parsed back with the
                // same culture. A field holding text that is not a number would throw
                // FormatException here.
                decimal K_10 = pozycjeSzczegolowe.P_10 != null ? decimal.Parse(pozycjeSzczegolowe.P_10, CultureInfo.InvariantCulture) : 0;
                decimal K_11 = pozycjeSzczegolowe.P_11 != null ? decimal.Parse(pozycjeSzczegolowe.P_11, CultureInfo.InvariantCulture) : 0;
                decimal K_12 = pozycjeSzczegolowe.P_12 != null ? decimal.Parse(pozycjeSzczegolowe.P_12, CultureInfo.InvariantCulture) : 0;
                decimal K_13 = pozycjeSzczegolowe.P_13 != null ? decimal.Parse(pozycjeSzczegolowe.P_13, CultureInfo.InvariantCulture) : 0;
                decimal K_14 = pozycjeSzczegolowe.P_14 != null ? decimal.Parse(pozycjeSzczegolowe.P_14, CultureInfo.InvariantCulture) : 0;
                decimal K_15 = pozycjeSzczegolowe.P_15 != null ? decimal.Parse(pozycjeSzczegolowe.P_15, CultureInfo.InvariantCulture) : 0;
                decimal K_16 = pozycjeSzczegolowe.P_16 != null ? decimal.Parse(pozycjeSzczegolowe.P_16, CultureInfo.InvariantCulture) : 0;
                decimal K_17 = pozycjeSzczegolowe.P_17 != null ? decimal.Parse(pozycjeSzczegolowe.P_17, CultureInfo.InvariantCulture) : 0;
                decimal K_18 = pozycjeSzczegolowe.P_18 != null ? decimal.Parse(pozycjeSzczegolowe.P_18, CultureInfo.InvariantCulture) : 0;
                decimal K_19 = pozycjeSzczegolowe.P_19 != null ? decimal.Parse(pozycjeSzczegolowe.P_19, CultureInfo.InvariantCulture) : 0;
                decimal K_20 = pozycjeSzczegolowe.P_20 != null ? decimal.Parse(pozycjeSzczegolowe.P_20, CultureInfo.InvariantCulture) : 0;
                decimal K_21 = pozycjeSzczegolowe.P_21 != null ? decimal.Parse(pozycjeSzczegolowe.P_21, CultureInfo.InvariantCulture) : 0;
                decimal K_22 = pozycjeSzczegolowe.P_22 != null ? decimal.Parse(pozycjeSzczegolowe.P_22, CultureInfo.InvariantCulture) : 0;
                decimal K_23 = pozycjeSzczegolowe.P_23 != null ? decimal.Parse(pozycjeSzczegolowe.P_23, CultureInfo.InvariantCulture) : 0;
                decimal K_24 = pozycjeSzczegolowe.P_24 != null ? decimal.Parse(pozycjeSzczegolowe.P_24, CultureInfo.InvariantCulture) : 0;
                decimal K_25 = pozycjeSzczegolowe.P_25 != null ? decimal.Parse(pozycjeSzczegolowe.P_25, CultureInfo.InvariantCulture) : 0;
                decimal K_26 = pozycjeSzczegolowe.P_26 != null ? decimal.Parse(pozycjeSzczegolowe.P_26, CultureInfo.InvariantCulture) : 0;
                decimal K_27 = pozycjeSzczegolowe.P_27 != null ? decimal.Parse(pozycjeSzczegolowe.P_27, CultureInfo.InvariantCulture) : 0;
                decimal K_28 = pozycjeSzczegolowe.P_28 != null ? decimal.Parse(pozycjeSzczegolowe.P_28, CultureInfo.InvariantCulture) : 0;
                decimal K_29 = pozycjeSzczegolowe.P_29 != null ? decimal.Parse(pozycjeSzczegolowe.P_29, CultureInfo.InvariantCulture) : 0;
                decimal K_30 = pozycjeSzczegolowe.P_30 != null ? decimal.Parse(pozycjeSzczegolowe.P_30, CultureInfo.InvariantCulture) : 0;
                decimal K_31 = pozycjeSzczegolowe.P_31 != null ? decimal.Parse(pozycjeSzczegolowe.P_31, CultureInfo.InvariantCulture) : 0;
                decimal K_32 = pozycjeSzczegolowe.P_32 != null ? decimal.Parse(pozycjeSzczegolowe.P_32, CultureInfo.InvariantCulture) : 0;
                decimal K_33 = pozycjeSzczegolowe.P_33 != null ? decimal.Parse(pozycjeSzczegolowe.P_33, CultureInfo.InvariantCulture) : 0;
                decimal K_34 = pozycjeSzczegolowe.P_34 != null ? decimal.Parse(pozycjeSzczegolowe.P_34, CultureInfo.InvariantCulture) : 0;
                decimal K_35 = pozycjeSzczegolowe.P_35 != null ? decimal.Parse(pozycjeSzczegolowe.P_35, CultureInfo.InvariantCulture) : 0;
                decimal K_36 = pozycjeSzczegolowe.P_36 != null ? decimal.Parse(pozycjeSzczegolowe.P_36, CultureInfo.InvariantCulture) : 0;
                decimal K_360 = pozycjeSzczegolowe.P_360 != null ? decimal.Parse(pozycjeSzczegolowe.P_360, CultureInfo.InvariantCulture) : 0;
                decimal K_39 = pozycjeSzczegolowe.P_39 != null ? decimal.Parse(pozycjeSzczegolowe.P_39, CultureInfo.InvariantCulture) : 0;
                decimal K_41 = pozycjeSzczegolowe.P_41 != null ? decimal.Parse(pozycjeSzczegolowe.P_41, CultureInfo.InvariantCulture) : 0;
                decimal K_42 = pozycjeSzczegolowe.P_42 != null ? decimal.Parse(pozycjeSzczegolowe.P_42, CultureInfo.InvariantCulture) : 0;
                decimal K_43 = pozycjeSzczegolowe.P_43 != null ? decimal.Parse(pozycjeSzczegolowe.P_43, CultureInfo.InvariantCulture) : 0;
                decimal K_44 = pozycjeSzczegolowe.P_44 != null ? decimal.Parse(pozycjeSzczegolowe.P_44, CultureInfo.InvariantCulture) : 0;
                decimal K_45 = pozycjeSzczegolowe.P_45 != null ? decimal.Parse(pozycjeSzczegolowe.P_45, CultureInfo.InvariantCulture) : 0;
                decimal K_46 = pozycjeSzczegolowe.P_46 != null ? decimal.Parse(pozycjeSzczegolowe.P_46, CultureInfo.InvariantCulture) : 0;
                decimal K_47 = pozycjeSzczegolowe.P_47 != null ? decimal.Parse(pozycjeSzczegolowe.P_47, CultureInfo.InvariantCulture) : 0;
                decimal K_49 = pozycjeSzczegolowe.P_49 != null ? decimal.Parse(pozycjeSzczegolowe.P_49, CultureInfo.InvariantCulture) : 0;
                decimal K_50 = pozycjeSzczegolowe.P_50 != null ? decimal.Parse(pozycjeSzczegolowe.P_50, CultureInfo.InvariantCulture) : 0;
                decimal K_52 = pozycjeSzczegolowe.P_52 != null ? decimal.Parse(pozycjeSzczegolowe.P_52, CultureInfo.InvariantCulture) : 0;
                decimal K_54 = pozycjeSzczegolowe.P_54 != null ? decimal.Parse(pozycjeSzczegolowe.P_54, CultureInfo.InvariantCulture) : 0;

                // P_37 adds the net bases. Example: P_10 = 1000, P_19 = 5000 and all other listed
                // fields unset give P_37 = 6000.
                decimal P_37 = K_10 + K_11 + K_13 + K_15 + K_17 + K_19 + K_21 + K_22 + K_23 + K_25 + K_27 + K_29 + K_31;
                pozycjeSzczegolowe.P_37 = P_37.ToString(CultureInfo.InvariantCulture);

                // P_38 adds the output tax fields and subtracts P_35, P_36 and P_360. Example:
                // P_20 = 1150 and P_36 = 50 give P_38 = 1100.
                decimal P_38 = K_16 + K_18 + K_20 + K_24 + K_26 + K_28 + K_30 + K_32 + K_33 + K_34 - K_35 - K_36 - K_360;

                pozycjeSzczegolowe.P_38 = P_38.ToString(CultureInfo.InvariantCulture);


                decimal P_48;
                // P_48 is written only when at least one of its input fields is present. Otherwise
                // it is treated as 0 in the steps below, and the field itself is not touched.
                if (pozycjeSzczegolowe.P_39 != null || pozycjeSzczegolowe.P_41 != null || pozycjeSzczegolowe.P_43 != null || pozycjeSzczegolowe.P_44 != null || pozycjeSzczegolowe.P_45 != null || pozycjeSzczegolowe.P_46 != null || pozycjeSzczegolowe.P_47 != null)
                {
                    P_48 = K_39 + K_41 + K_43 + K_44 + K_45 + K_46 + K_47;     //K_42 nie uczestniczy  

                    pozycjeSzczegolowe.P_48 = P_48.ToString(CultureInfo.InvariantCulture);
                }
                else { P_48 = 0; }


                // P_49 is capped at the tax still due. Example: P_38 = 1000, P_48 = 300, K_49 =
                // 900 gives 700. When P_38 - P_48 is 0 or less, P_49 becomes "0". A value already
                // within the limit is left as it was.
                if (P_38 - P_48 <= 0)
                {
                    K_49 = 0;
                    pozycjeSzczegolowe.P_49 = K_49.ToString(CultureInfo.InvariantCulture);
                }
                else if (K_49 > (P_38 - P_48))
                {
                    K_49 = (P_38 - P_48);
                    pozycjeSzczegolowe.P_49 = K_49.ToString(CultureInfo.InvariantCulture);
                }


                // P_50 is capped the same way, using what remains after P_49. In the example
                // above, 1000 - 300 - 700 = 0, so P_50 becomes "0".
                if (P_38 - P_48 - K_49 <= 0)
                {
                    K_50 = 0;
                    pozycjeSzczegolowe.P_50 = K_50.ToString(CultureInfo.InvariantCulture);
                }
                else if (K_50 > (P_38 - P_48 - K_49))
                {
                    K_50 = (P_38 - P_48 - K_49);
                    pozycjeSzczegolowe.P_50 = K_50.ToString(CultureInfo.InvariantCulture);
                }


                // P_51 is the remaining payable tax, never below zero. In the example, max(0, 0) =
                // 0.
                decimal P_51 = Math.Max((P_38 - P_48 - K_49 - K_50), 0);
                pozycjeSzczegolowe.P_51 = P_51.ToString(CultureInfo.InvariantCulture);


                // P_52 is cleared when tax is payable or when it is negative. When P_38 equals
                // P_48, a non-negative P_52 is kept.
                if ((P_38 - P_48) > 0 || K_52 < 0)
                {
                    K_52 = 0;
                    pozycjeSzczegolowe.P_52 = null;
                }


                decimal P_53;
                P_53 = 0;
                // P_53 is the surplus of input tax plus P_52, and 0 otherwise. Example: P_38 =
                // 200, P_48 = 500, K_52 = 50 gives P_53 = 350.
                if ((P_48 - P_38) >= 0) P_53 = (P_48 - P_38) + K_52;
                pozycjeSzczegolowe.P_53 = P_53.ToString(CultureInfo.InvariantCulture);

                // P_54 is kept only when it is positive, and it is capped at P_53, so K_54 = 400
                // becomes 350. When P_53 is not positive, P_54 is cleared.
                if (P_53 > 0)
                {
                    if (K_54 > 0)
                    {
                        K_54 = Math.Min(K_54, P_53);
                        pozycjeSzczegolowe.P_54 = K_54.ToString(CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    K_54 = 0;
                    pozycjeSzczegolowe.P_54 = null;
                }


                // Any positive P_54 also sets the P_56 choice element to 1.
                if (K_54 > 0)
                {
                    pozycjeSzczegolowe.ItemElementName = ItemChoiceType.P_56;

                    pozycjeSzczegolowe.ItemSpecified=true;
                    pozycjeSzczegolowe.Item = 1;
                }

                decimal P_62;
                P_62 = 0;
                // P_62 is the surplus left after P_54. With P_53 = 350 and P_54 = 350, it is 0.
                if ((pozycjeSzczegolowe.P_53 != null) || (pozycjeSzczegolowe.P_54 != null))
                {
                    P_62 = P_53 - K_54;
                    pozycjeSzczegolowe.P_62 = P_62.ToString(CultureInfo.InvariantCulture);
                }
                else { pozycjeSzczegolowe.P_62 = "0"; }
            }
        }

        /// <summary>
        /// Ustawia wartość pola o numerze numerPolaInt na podaną wartość wartosc.
        /// </summary>
        private void UstawWartoscPola(JPKDeklaracjaPozycjeSzczegolowe poz, int numerPolaInt, decimal wartosc, List<string> bledyIUwagi)
        {
            // The field is found by reflection under the name "P_" plus the number, so field 19
            // maps to property P_19, together with an optional companion P_19Specified.
            string nazwaWlasciwosciPola = "P_" + numerPolaInt.ToString();
            string nazwaWlasciwosciPolaSpecified = nazwaWlasciwosciPola + "Specified";

            PropertyInfo wlasciwoscPola = poz.GetType().GetProperty(nazwaWlasciwosciPola);
            PropertyInfo wlasciwoscPolaSpecified = poz.GetType().GetProperty(nazwaWlasciwosciPolaSpecified);

            // A number with no matching property adds a message and leaves the declaration
            // unchanged.
            if (wlasciwoscPola == null)
            {
                bledyIUwagi.Add("Nie można odnaleźć wartości w pliku XML dla pola: " + numerPolaInt.ToString());
                return;
            }

            try
            {
                // Rounding was done by the caller, so the int cast only drops the ".0" scale. A
                // value outside the int range throws OverflowException, which is caught below and
                // reported.
                if (czyZaokraglacVat7)
                {
                    wlasciwoscPola.SetValue(poz, ((int)wartosc).ToString(CultureInfo.InvariantCulture), null);
                }
                else
                {
                    wlasciwoscPola.SetValue(poz, wartosc.ToString(CultureInfo.InvariantCulture), null);
                }
            }
            catch (Exception ex)
            {
                bledyIUwagi.Add("Nie można przypisać wartości: " + wartosc.ToString() + " do pola: " + numerPolaInt.ToString() + "; błąd: " + ex.Message);
            }

            // When a Specified companion exists, it is set to true so that the field is
            // serialized. String fields have no companion, and then only the value is set.
            if (wlasciwoscPolaSpecified != null)
            {
                try
                {
                    wlasciwoscPolaSpecified.SetValue(poz, true, null);
                }
                catch (Exception ex)
                {
                    bledyIUwagi.Add("Nie można ustawić informacji o istnieniu wartości pola dla pola: " + numerPolaInt.ToString() + "; błąd: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Tworzenie treści pliku JPK
        /// </summary>
        private JPKEwidencja Ewidencja(List<string> bledyIUwagi)
        {
            // Each register row is keyed by its source document. Rows for one document accumulate
            // amounts from every field definition that includes that document. The control totals
            // add up only VAT-kind definitions.
            JPKEwidencja jpkEwidencja = new JPKEwidencja();
            List<JPKSprzedazIdDanych> sprzedaze = new List<JPKSprzedazIdDanych>();
            List<JPKZakupIdDanych> zakupy = new List<JPKZakupIdDanych>();

            DataSet ds = new DataSet();
            // Loads the definitions and recomputes the summary sums independently of
            // DeklaracjaPozycjeSzczegolowe, with the same single-pattern requirement and the same
            // messages. The final argument of the refresh call is true here.
            FKFormularzePodatkowePozDef.DajWszystkoDlaFormularzaOkresO(okres.okresO, formularzJpkVat.symbDeklaracji, formularzJpkVat.rok.Value, formularzJpkVat.numerWzoru.Value, ds);

            FKFormularzePodatkowePozDef[] defPol = ds.Tables[0].Rows.Cast<DataRow>().Select(row => FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(row)).ToArray();
            FKVatSumyWzorzec[] uzyteWzorce = DajUzyteWzorceSumZbiorczychWPozycjach(defPol);

            if (uzyteWzorce.Length == 0)
            {
                bledyIUwagi.Add("Brak definicji wartości dla pól formularza: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularzJpkVat, false) + ". Proszę uzupełnić definicję pól.");
                return jpkEwidencja;
            }
            if (uzyteWzorce.Length > 1)
            {
                bledyIUwagi.Add("Błędna definicja wartości dla pól formularza: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularzJpkVat, false) + ". Definicja pól zawiera wartości sum zbiorczych z róznych wzorców. Proszę poprawić definicję pól.");
                return jpkEwidencja;
            }

            FKVatSumyWzorzec wzorzec = uzyteWzorce[0];

            DSSumyZbiorczeVATWybor dsWybor = new DSSumyZbiorczeVATWybor();
            CntrlZarzadzanieRaportami cntrlWzorceRejestrow = new CntrlZarzadzanieRaportami(upr, okres);
            cntrlWzorceRejestrow.DajVatSumyDSWybor(wzorzec.okresO.Value, dsWybor);

            ParametrySumyZbiorczeVAT ps = new ParametrySumyZbiorczeVAT();
            ps.WzorzecSumyVAT = wzorzec;
            ps.OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy;
            ps.OkresOkres = OkresVATOkresEnum.Miesiac;
            ps.OkresMiesiacOd = rokMiesiac;
            ps.OkresMiesiacDo = rokMiesiac;
            ps.StatusDokumentow = new StatusDokumentowEnum[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety };
            ps.WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie;

            CntrlEwidencjaVAT cntrlEwidencjaVAT = new CntrlEwidencjaVAT(upr, okres);
            DSEwidencjaVAT dsEwidencjaVAT = new DSEwidencjaVAT();
            DSSumyZbiorczeVAT dsSumyZbiorczeVAT = new DSSumyZbiorczeVAT();

            cntrlEwidencjaVAT.DajDaneSumyZbiorczeVAT(ps, dsEwidencjaVAT);
            cntrlEwidencjaVAT.UtworzKolumnyWartosciSumyZbiorczeVAT(ps, dsSumyZbiorczeVAT);
            cntrlEwidencjaVAT.OdswiezWartosciZDanychSumyZbiorczeVAT(ps, dsEwidencjaVAT, dsSumyZbiorczeVAT, true, true);

            // These are the running control totals. Sales adds the tax of every sales column
            // except 35 and 36, which subtract. Purchases adds every purchase column.
            decimal podatek_NaleznyZObuUE_Import = 0;
            decimal podatek_NaliczonyOperacjeZDokumentu = 0;

            foreach (FKFormularzePodatkowePozDef defPola in defPol)
            {
                TypWartosciPozDefEnum typWartosci = TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString());
                if (typWartosci == TypWartosciPozDefEnum.SumaZbiorcza && defPola.rokObOd.HasValue
                    && defPola.mcObOd.HasValue && !string.IsNullOrEmpty(defPola.wzorzecSumyVat) && !string.IsNullOrEmpty(defPola.sySumyVat))
                {
                    DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej = null;
                    if (defPola.lpSumyWgStawek == null)
                    {
                        wartoscSumyZbiorczej = dsSumyZbiorczeVAT.FKVatSumy.FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd(
                            (short)defPola.okresO, 0, defPola.sySumyVat, defPola.wzorzecSumyVat, (short)defPola.mcObOd, (short)defPola.rokObOd);
                    }
                    else
                    {
                        DSSumyZbiorczeVATWybor.FKRejVatSumyStawkiRow fKRejVatSumyStawkiRow = dsWybor.FKRejVatSumyStawki
                            .FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVatLpSumyWgStawek((short)defPola.okresO, (short)defPola.rokObOd, (short)defPola.mcObOd, defPola.wzorzecSumyVat, defPola.sySumyVat,
                            (short)defPola.lpSumyWgStawek);
                        if (fKRejVatSumyStawkiRow == null) { bledyIUwagi.Add("Nie odnaleziono wybranych stawek VAT dla pola: " + defPola.numerPola + " - " + defPola.opisPola); continue; }
                        string[] wybraneStawkiVat = fKRejVatSumyStawkiRow.WybraneStawkiVat.Split('|');
                        wartoscSumyZbiorczej = dsSumyZbiorczeVAT.FKVatSumy.Where(sumaRow =>
                            sumaRow.OkresO == defPola.okresO &&
                            sumaRow.RokObOd == defPola.rokObOd &&
                            sumaRow.McObOd == defPola.mcObOd &&
                            sumaRow.WzorzecSumyVat == defPola.wzorzecSumyVat &&
                            sumaRow.SySumyVat == defPola.sySumyVat &&
                            !string.IsNullOrEmpty(sumaRow.CustPozVat))
                            .Select(sumaRow => new { sumaRow, stawkiSumy = sumaRow.CustPozVat.Split('|') })
                            .Where(a => a.stawkiSumy.Intersect(wybraneStawkiVat).Count() == a.stawkiSumy.Length)
                            .Select(a => a.sumaRow).FirstOrDefault();
                    }

                    if (wartoscSumyZbiorczej != null)
                    {
                        // The field number is used directly as the register column number, so
                        // field 19 writes K_19. A number that is not an integer throws here, and
                        // the exception ends the build in TworzFormularz.
                        int polaNumerKolumnyJPK = WyznaczNumerKolumnyJPK(defPola.numerPola);
                        RdWartosciPozDefEnum rodzajWartosci = RdWartosciPozDefEnumParser.Parse(defPola.rdWartosci.ToString());
                        string symbolNettoVatBruttoSumyZbiorcze = DajSymbolNettoVatBruttoSumyZbiorcze(rodzajWartosci);
                        PrzedzialCzasu przedzialRokMiesiac = rokMiesiac.JakoPrzedzialCzasu();
                        DataColumn kolumnaZWartosciaSumyZbiorczej = cntrlEwidencjaVAT.DajKolumneZWartosciaSumyZbiorczej(dsSumyZbiorczeVAT, przedzialRokMiesiac, symbolNettoVatBruttoSumyZbiorcze);
                        // Field numbers of 0 or below are skipped without a message.
                        if (polaNumerKolumnyJPK > 0)
                        {
                            if (kolumnaZWartosciaSumyZbiorczej != null)
                            {
                                // Columns 10 to 36 are sales, and every other positive number is
                                // treated as a purchase column. The returned amount counts towards
                                // a control total only when the definition asks for the VAT value.
                                if (polaNumerKolumnyJPK >= 10 && polaNumerKolumnyJPK <= 36)
                                {
                                    decimal podatekNalezny = StworzWierszeSprzedazy(polaNumerKolumnyJPK, wartoscSumyZbiorczej, dsSumyZbiorczeVAT, kolumnaZWartosciaSumyZbiorczej.ColumnName, sprzedaze, bledyIUwagi);
                                    if (rodzajWartosci == RdWartosciPozDefEnum.Vat)
                                    {
                                        // Example: column 20 returning 230 and column 36 returning
                                        // 50 give a sales control total of 180.
                                        if (polaNumerKolumnyJPK != 35 && polaNumerKolumnyJPK != 36) podatek_NaleznyZObuUE_Import += podatekNalezny;
                                        else podatek_NaleznyZObuUE_Import -= podatekNalezny;                                         
                                    }
                                }
                                else
                                {
                                    decimal podatekNaliczony = StworzWierszeZakupu(polaNumerKolumnyJPK, wartoscSumyZbiorczej, dsSumyZbiorczeVAT, kolumnaZWartosciaSumyZbiorczej.ColumnName, zakupy, bledyIUwagi);
                                    if (rodzajWartosci == RdWartosciPozDefEnum.Vat)
                                    {
                                        podatek_NaliczonyOperacjeZDokumentu += podatekNaliczony;
                                    }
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

            // Rows whose every K_ amount is unset or zero are removed. The loop runs backwards so
            // that RemoveAt does not shift positions that are still to be checked.
            for (int i = sprzedaze.Count - 1; i >= 0; i--)
            {
                if (CzyWierszZerowy(sprzedaze[i].SprzedazWiersz))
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

            // Numbers are reassigned from 1 after the removal, because the numbers given while
            // rows were created can have gaps.
            for (int i = 0; i < sprzedaze.Count; i++)
            {
                JPKEwidencjaSprzedazWiersz element = sprzedaze[i].SprzedazWiersz;
                element.LpSprzedazy = (i + 1).ToString(CultureInfo.InvariantCulture);
            }
            for (int i = 0; i < zakupy.Count; i++)
            {
                JPKEwidencjaZakupWiersz element = zakupy[i].ZakupWiersz;
                element.LpZakupu = (i + 1).ToString(CultureInfo.InvariantCulture);
            }

            // A list that is left empty still gets a control section, with a row count of "0" and
            // a total of 0, but no row array.
            if (sprzedaze.Count > 0)
            {
                jpkEwidencja.SprzedazWiersz = sprzedaze.Select(s => s.SprzedazWiersz).ToArray();
                jpkEwidencja.SprzedazCtrl = new JPKEwidencjaSprzedazCtrl();
                jpkEwidencja.SprzedazCtrl.LiczbaWierszySprzedazy = jpkEwidencja.SprzedazWiersz.Length.ToString(CultureInfo.InvariantCulture);
                jpkEwidencja.SprzedazCtrl.PodatekNalezny = podatek_NaleznyZObuUE_Import;
            }
            else
            {
                jpkEwidencja.SprzedazCtrl = new JPKEwidencjaSprzedazCtrl();
                jpkEwidencja.SprzedazCtrl.LiczbaWierszySprzedazy = "0";
                jpkEwidencja.SprzedazCtrl.PodatekNalezny = 0;
            }
            if (zakupy.Count > 0)
            {
                jpkEwidencja.ZakupWiersz = zakupy.Select(z => z.ZakupWiersz).ToArray();
                jpkEwidencja.ZakupCtrl = new JPKEwidencjaZakupCtrl();
                jpkEwidencja.ZakupCtrl.LiczbaWierszyZakupow = jpkEwidencja.ZakupWiersz.Length.ToString(CultureInfo.InvariantCulture);
                jpkEwidencja.ZakupCtrl.PodatekNaliczony = podatek_NaliczonyOperacjeZDokumentu;
            }
            else
            {
                jpkEwidencja.ZakupCtrl = new JPKEwidencjaZakupCtrl();
                jpkEwidencja.ZakupCtrl.LiczbaWierszyZakupow = "0";
                jpkEwidencja.ZakupCtrl.PodatekNaliczony = 0;
            }

            return jpkEwidencja;
        }

        /// <summary>
        /// For one sum row and one value column, this finds every source entry feeding it. Each
        /// entry adds its amount to its document's row, creating the row with header data on the
        /// document's first appearance. It returns the total added, which the caller uses as the
        /// control sum.
        /// </summary>
        private decimal StworzWierszeSprzedazy(int numerKolumnyJPK, DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej, DSSumyZbiorczeVAT dsSumyZbiorcze, string nzKolumnySumyZbiorczej, 
            List<JPKSprzedazIdDanych> sprzedaze, List<string> bledyIUwagi)
        {
            decimal podatek_NaleznyZObuUE_Import = 0;

            // A source entry belongs to this sum when the period, start year and month, pattern,
            // symbol and presentation number all match the sum row, and its column name matches
            // the chosen value column.
            var zdDokumenty = dsSumyZbiorcze.ZrodlaDanych.Where(z => z.OkresO == wartoscSumyZbiorczej.OkresO
                && z.RokObOd == wartoscSumyZbiorczej.RokObOd
                && z.McObOd == wartoscSumyZbiorczej.McObOd
                && z.WzorzecSumyVat == wartoscSumyZbiorczej.WzorzecSumyVat
                && z.SySumyVat == wartoscSumyZbiorczej.SySumyVat
                && z.CustLpPrezentacji == wartoscSumyZbiorczej.CustLpPrezentacji
                && z.CustNazwaKolumnyWartosciDtFKVatSumy == nzKolumnySumyZbiorczej
            );
            foreach (DSSumyZbiorczeVAT.ZrodlaDanychRow zd in zdDokumenty)
            {
                DSSumyZbiorczeVAT.DaneDokumentyRow dokument = zd.DaneDokumentyRow;
                KluczDokumentu kluczDok = new KluczDokumentu(dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);

                // A document is identified by period, year, month, proof number and position. The
                // search walks through the rows built so far for every entry.
                JPKSprzedazIdDanych jpkSprzedaz = sprzedaze.FirstOrDefault(s => kluczDok.Equals(s.KluczDokumentu));
                JPKEwidencjaSprzedazWiersz jpkSprzedazWiersz;
                if (jpkSprzedaz == null)
                {
                    jpkSprzedazWiersz = new JPKEwidencjaSprzedazWiersz();
                    jpkSprzedaz = new JPKSprzedazIdDanych();
                    sprzedaze.Add(jpkSprzedaz);
                    jpkSprzedaz.IdDanych = dokument.IdDanych;
                    jpkSprzedaz.KluczDokumentu = kluczDok;
                    jpkSprzedaz.SprzedazWiersz = jpkSprzedazWiersz;

                    // This is a provisional number. Ewidencja renumbers the rows after removing
                    // the zero rows.
                    jpkSprzedazWiersz.LpSprzedazy = sprzedaze.Count.ToString(CultureInfo.InvariantCulture);

                    jpkSprzedazWiersz.DataWystawienia = dokument.DokDtWys;

                    // The sale date is written only when it is present and differs from the issue
                    // date.
                    if (!dokument.IsDokDtSpNull() && dokument.DokDtSp != dokument.DokDtWys)
                    {
                        jpkSprzedazWiersz.DataSprzedazy = dokument.DokDtSp;
                        jpkSprzedazWiersz.DataSprzedazySpecified = true;
                    }
                    jpkSprzedazWiersz.DowodSprzedazy = dokument.DokNr;
                    if (!string.IsNullOrWhiteSpace(dokument.RodzajFaktury))
                    {
                        TDowoduSprzedazy rodzaj;
                        if (Enum.TryParse(dokument.RodzajFaktury, out rodzaj))
                        {
                            jpkSprzedazWiersz.TypDokumentu = rodzaj;
                            jpkSprzedazWiersz.TypDokumentuSpecified = true;
                        }
                    }

                    // A KSeF number takes priority. Otherwise RodzajKsef names the choice element,
                    // matched ignoring case, with the value 1. With neither, the row gets BFK = 1.
                    // A RodzajKsef that matches no member leaves Item unset.
                    if (!string.IsNullOrWhiteSpace(dokument.NrKsef))
                    {
                        jpkSprzedazWiersz.Item = dokument.NrKsef;
                        jpkSprzedazWiersz.ItemElementName = ItemChoiceType1.NrKSeF;
                    }
                    else if (!string.IsNullOrEmpty(dokument.RodzajKsef))
                    {
                        ItemChoiceType1 itemChoiceType1;
                        if (Enum.TryParse(dokument.RodzajKsef, true, out itemChoiceType1))
                        {
                            jpkSprzedazWiersz.Item = (sbyte)1;
                            jpkSprzedazWiersz.ItemElementName = itemChoiceType1;
                        }
                    }
                    else
                    {
                        jpkSprzedazWiersz.Item = (sbyte)1;
                        jpkSprzedazWiersz.ItemElementName = ItemChoiceType1.BFK;
                    }

                    // JakKth "L" takes contractor data from the contractor dictionary by SySlow
                    // and Analityka, using up to six name parts. Any other value takes it from the
                    // per-document contractor table, using four name parts.
                    if (dokument.JakKth == "L")
                    {
                        DSXSlKth.XSlKthRow xSlKthRow = dsXSlKth.XSlKth.FindBySySlowSyKth(dokument.SySlow, dokument.Analityka);
                        if (xSlKthRow == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        }
                        else
                        {
                            jpkSprzedazWiersz.NazwaKontrahenta = DajNazwePelnaFirmy(xSlKthRow.NaKth1, xSlKthRow.NaKth2, xSlKthRow.NaKth3, xSlKthRow.NaKth4, xSlKthRow.NaKth5, xSlKthRow.NaKth6);
                            
                            string syFormyPraw = null;
                            // A legal form that is found and marked as not a legal person makes
                            // BrakNIP the fallback number passed to DajNumerNIP. Otherwise the
                            // fallback is null.
                            if (!xSlKthRow.IsSyFormyPrawNull() && !string.IsNullOrEmpty(xSlKthRow.SyFormyPraw))
                            {
                                XInfra.Slowniki.XFormyPrawne.DSXFormyPrawne.XFormyPrawneRow xFormaPrawnaRow = dsFormyPrawne.XFormyPrawne.FindBySyFormyPraw(xSlKthRow.SyFormyPraw);
                                if (xFormaPrawnaRow?.OsobaPrawna==false)
                                {
                                    syFormyPraw = BrakNIP;
                                }
                            }

                            // The country code is written for every country other than "PLN",
                            // compared after upper-casing.
                            if (!xSlKthRow.IsSyKrajNull() && xSlKthRow.SyKraj.ToUpper() != "PLN")
                            {
                                jpkSprzedazWiersz.KodKrajuNadaniaTIN = xSlKthRow.SyKraj.ToUpper();
                            }
                            // Any exception from the number lookup is replaced by one that names
                            // the contractor. It is not caught inside this class's builders, so it
                            // stops the whole construction.
                            try
                            {
                                jpkSprzedazWiersz.NrKontrahenta = DajNumerNIP(PierwszaNiepusta(xSlKthRow.NIP, xSlKthRow.NIPKlucz), xSlKthRow.NIPUE,
                                    !xSlKthRow.IsSyKrajNull() ? xSlKthRow.SyKraj : null , syFormyPraw );
                            }
                            catch
                            {
                                throw new Exception("Błędny numer NIP lub NIPUE kontrahenta: '" + jpkSprzedazWiersz.NazwaKontrahenta + "' o numerze " +
                                    dokument.SySlow + ":" + dokument.Analityka);
                            }

                            if (string.IsNullOrWhiteSpace(jpkSprzedazWiersz.NazwaKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                            }
                            // An empty number adds a message, and the row then gets BrakNIP, so
                            // NrKontrahenta is never left empty once contractor data was found.
                            if (string.IsNullOrWhiteSpace(jpkSprzedazWiersz.NrKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                                jpkSprzedazWiersz.NrKontrahenta = BrakNIP;
                            }
                        }
                    }
                    else
                    {
                        DSFKDokKontrahenci.FKDokKontrahenciRow fKDokKontrahenciRow = dsDokKth.FKDokKontrahenci.FindByOkresORokMiesDowodNrDokLp(
                            dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);
                        if (fKDokKontrahenciRow == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        }
                        else
                        {
                            jpkSprzedazWiersz.NazwaKontrahenta = DajNazwePelnaFirmy(fKDokKontrahenciRow.NaKth1, fKDokKontrahenciRow.NaKth2, fKDokKontrahenciRow.NaKth3, fKDokKontrahenciRow.NaKth4);
                            if (!string.IsNullOrWhiteSpace(fKDokKontrahenciRow.SyKraj) && fKDokKontrahenciRow.SyKraj.ToUpper() != "PLN")
                            {
                                jpkSprzedazWiersz.KodKrajuNadaniaTIN = fKDokKontrahenciRow.SyKraj.ToUpper();
                            }
                            // For per-document contractors, the same first non-empty value of NIP
                            // and NIPKlucz is passed as both the national and the EU number, with
                            // BrakNIP as the fallback.
                            jpkSprzedazWiersz.NrKontrahenta = DajNumerNIP(PierwszaNiepusta(fKDokKontrahenciRow.NIP, fKDokKontrahenciRow.NIPKlucz),
                                PierwszaNiepusta(fKDokKontrahenciRow.NIP, fKDokKontrahenciRow.NIPKlucz), fKDokKontrahenciRow.SyKraj, BrakNIP);
                            if (string.IsNullOrWhiteSpace(jpkSprzedazWiersz.NazwaKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                            }
                            if (string.IsNullOrWhiteSpace(jpkSprzedazWiersz.NrKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                                jpkSprzedazWiersz.NrKontrahenta = BrakNIP;
                            }
                        }
                    }
                }
                else
                {
                    jpkSprzedazWiersz = jpkSprzedaz.SprzedazWiersz;
                }

                // The amount goes into the property named "K_" plus the column number, for example
                // K_19, found by reflection. Its Specified flag is set as well, so that the column
                // is serialized.
                string propertyTextK = "K_" + numerKolumnyJPK.ToString();
                string propertyTextKSpecified = propertyTextK + "Specified";

                PropertyInfo propertyK = jpkSprzedazWiersz.GetType().GetProperty(propertyTextK);
                PropertyInfo propertyKSpecified = jpkSprzedazWiersz.GetType().GetProperty(propertyTextKSpecified);

                // Several source entries for the same document and column add up in one K_
                // property rather than overwriting it. The row and the declaration control sum below
                // both take the document's share (WartoscDoSumy).
                decimal wartoscPobranego = (decimal)propertyK.GetValue(jpkSprzedazWiersz, null) + zd.WartoscDoSumy;
                propertyK.SetValue(jpkSprzedazWiersz, wartoscPobranego, null);

                if (propertyKSpecified!=null) propertyKSpecified.SetValue(jpkSprzedazWiersz, true, null);


                podatek_NaleznyZObuUE_Import += zd.WartoscDoSumy;

                // A document with the "ZD" marker in the OPIS_S group is flagged as a tax base
                // correction. That flag is what WyliczKolumnyDeklaracjiKorPodstOpodArt89aUst1
                // looks for.
                bool dok_z_ustalonWart = dsDokZnacznikiOpisSprzedaz.FKDokZnaczniki.Where(z => z.OkresO == dokument.OkresO &&
                                                                            z.Rok == dokument.Rok &&
                                                                            z.Mies == dokument.Mies &&
                                                                            z.DowodNr == dokument.DowodNr &&
                                                                            z.DokLp == dokument.DokLp &&
                                                                            z.ZnacznikiSymb == "ZD").Select(z => z.ZnacznikiSymb).Any();

                if (dok_z_ustalonWart)
                {
                    jpkSprzedazWiersz.KorektaPodstawyOpodt = 1;
                    jpkSprzedazWiersz.KorektaPodstawyOpodtSpecified = true;

                    if (!dokument.IsDokTermZaplNull())
                    {
                        jpkSprzedazWiersz.Item1Specified = true;
                        jpkSprzedazWiersz.Item1 = dokument.DokTermZapl;

                        // The choice uses the row's running amount for this column, including this
                        // entry. Negative gives TerminPlatnosci and zero or more gives
                        // DataZaplaty. Later entries for the same document can overwrite an
                        // earlier choice.
                        if (wartoscPobranego < 0)
                        {
                            jpkSprzedazWiersz.Item1ElementName = Item1ChoiceType.TerminPlatnosci;
                        }
                        else
                        {
                            jpkSprzedazWiersz.Item1ElementName = Item1ChoiceType.DataZaplaty;
                        }
                    }
                }

                // The GTU and sales-procedure markers of the document are applied together. Each
                // marker symbol is used as the name of a sbyte property set to 1, together with
                // its Specified flag.
                foreach (var gtu in from a in dsDokZnacznikiGTUSprzedaz.FKDokZnaczniki.Union(dsDokZnacznikiProcedurySprzedaz.FKDokZnaczniki)
                                where
                                    a.OkresO == dokument.OkresO
                                    && a.Rok == dokument.Rok
                                    && a.Mies == dokument.Mies
                                    && a.DowodNr == dokument.DowodNr
                                    && a.DokLp == dokument.DokLp

                                select a.ZnacznikiSymb)
                {

                    // Two symbols are shorter than their property names and are expanded:
                    // "B_MPV_PROW" becomes "B_MPV_PROWIZJA" and "B_SPV_DOST" becomes
                    // "B_SPV_DOSTAWA". All other symbols are used as they are.
                    string text = gtu == "B_MPV_PROW" ? "B_MPV_PROWIZJA" : (gtu == "B_SPV_DOST" ? "B_SPV_DOSTAWA" : gtu);

                    string text2 = text + "Specified";

                    PropertyInfo propertyGtu = jpkSprzedazWiersz.GetType().GetProperty(text);
                    PropertyInfo propertyGtuSpecified = jpkSprzedazWiersz.GetType().GetProperty(text2);

                    if (propertyGtu == null)
                    {
                        bledyIUwagi.Add("Nie odnaleziono właściwości dla znacznika: " + text);
                    }
                    else
                    {
                        propertyGtu.SetValue(jpkSprzedazWiersz, (sbyte)1, null);

                        if (propertyGtuSpecified == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono właściwości Specified dla znacznika: " + text);
                        }
                        else
                        {
                            propertyGtuSpecified.SetValue(jpkSprzedazWiersz, true, null);
                        }
                    }

                }
            }

            return podatek_NaleznyZObuUE_Import;
        }

        /// <summary>
        /// This is the purchase version of StworzWierszeSprzedazy. It has the same matching of
        /// source entries, rows per document and accumulation of amounts, and it returns the total
        /// added for the input tax control sum. Its marker handling uses only the PROC_Z group.
        /// </summary>
        private decimal StworzWierszeZakupu(int numerKolumnyJPK, DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej, DSSumyZbiorczeVAT dsSumyZbiorcze, string nzKolumnySumyZbiorczej, List<JPKZakupIdDanych> zakupy, List<string> bledyIUwagi)
        {
            decimal podatek_NaliczonyOperacjeZDokumentu = 0;

            var zdDokumenty = dsSumyZbiorcze.ZrodlaDanych.Where(z => z.OkresO == wartoscSumyZbiorczej.OkresO
                && z.RokObOd == wartoscSumyZbiorczej.RokObOd
                && z.McObOd == wartoscSumyZbiorczej.McObOd
                && z.WzorzecSumyVat == wartoscSumyZbiorczej.WzorzecSumyVat
                && z.SySumyVat == wartoscSumyZbiorczej.SySumyVat
                && z.CustLpPrezentacji == wartoscSumyZbiorczej.CustLpPrezentacji
                && z.CustNazwaKolumnyWartosciDtFKVatSumy == nzKolumnySumyZbiorczej);
            foreach (DSSumyZbiorczeVAT.ZrodlaDanychRow zd in zdDokumenty)
            {
                DSSumyZbiorczeVAT.DaneDokumentyRow dokument = zd.DaneDokumentyRow;
                KluczDokumentu kluczDok = new KluczDokumentu(dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);

                JPKZakupIdDanych jpkZakup = zakupy.FirstOrDefault(z => kluczDok.Equals(z.KluczDokumentu));
                JPKEwidencjaZakupWiersz jpkZakupWiersz;
                if (jpkZakup == null)
                {
                    jpkZakupWiersz = new JPKEwidencjaZakupWiersz();
                    jpkZakup = new JPKZakupIdDanych();
                    zakupy.Add(jpkZakup);
                    jpkZakup.IdDanych = dokument.IdDanych;
                    jpkZakup.KluczDokumentu = kluczDok;
                    jpkZakup.ZakupWiersz = jpkZakupWiersz;

                    // This is a provisional number, renumbered in Ewidencja after zero rows are
                    // removed.
                    jpkZakupWiersz.LpZakupu = zakupy.Count.ToString(CultureInfo.InvariantCulture);
                    jpkZakupWiersz.DowodZakupu = dokument.DokNr;

                    jpkZakupWiersz.DataZakupu = dokument.DokDtWys;
                    // Only the date part of the receipt date is kept.
                    if (!dokument.IsDokDtWpNull())
                    {
                        jpkZakupWiersz.DataWplywu = dokument.DokDtWp.Date;
                        jpkZakupWiersz.DataWplywuSpecified=true;
                    }
                    
                    if (!string.IsNullOrWhiteSpace(dokument.RodzajFaktury))
                    {
                        TDowoduZakupu rodzaj;
                        if (Enum.TryParse(dokument.RodzajFaktury, out rodzaj))
                        {
                            jpkZakupWiersz.DokumentZakupu= rodzaj;
                            jpkZakupWiersz.DokumentZakupuSpecified = true;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(dokument.NrKsef))
                    {
                        jpkZakupWiersz.Item = dokument.NrKsef;
                        jpkZakupWiersz.ItemElementName = ItemChoiceType2.NrKSeF;
                    }
                    else if (!string.IsNullOrEmpty(dokument.RodzajKsef))
                    {
                        ItemChoiceType2 itemChoiceType2;
                        if (Enum.TryParse(dokument.RodzajKsef, true, out itemChoiceType2))
                        {
                            jpkZakupWiersz.Item = (sbyte)1;
                            jpkZakupWiersz.ItemElementName = itemChoiceType2;
                        }
                    }
                    else
                    {
                        jpkZakupWiersz.Item = (sbyte)1;
                        jpkZakupWiersz.ItemElementName = ItemChoiceType2.BFK;
                    }

                    // For dictionary contractors, the empty-name and empty-number checks below run
                    // whether or not the dictionary row was found. A missing contractor therefore
                    // also adds both messages and gets BrakNIP.
                    if (dokument.JakKth == "L")
                    {
                        DSXSlKth.XSlKthRow xSlKthRow = dsXSlKth.XSlKth.FindBySySlowSyKth(dokument.SySlow, dokument.Analityka);
                        if (xSlKthRow == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        }
                        else
                        {
                            jpkZakupWiersz.NazwaDostawcy = DajNazwePelnaFirmy(xSlKthRow.NaKth1, xSlKthRow.NaKth2, xSlKthRow.NaKth3, xSlKthRow.NaKth4, xSlKthRow.NaKth5, xSlKthRow.NaKth6);
                            if (!xSlKthRow.IsSyKrajNull() && xSlKthRow.SyKraj.ToUpper() != "PLN")
                            {
                                jpkZakupWiersz.KodKrajuNadaniaTIN = xSlKthRow.SyKraj.ToUpper();
                            }
                            jpkZakupWiersz.NrDostawcy = DajNumerNIP(PierwszaNiepusta(xSlKthRow.NIP, xSlKthRow.NIPKlucz), xSlKthRow.NIPUE,
                                (!xSlKthRow.IsSyKrajNull() ? xSlKthRow.SyKraj : null), null);
                        }
                        
                        if (string.IsNullOrWhiteSpace(jpkZakupWiersz.NazwaDostawcy))
                        {
                            bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                        }
                        if (string.IsNullOrWhiteSpace(jpkZakupWiersz.NrDostawcy))
                        {
                            bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                            jpkZakupWiersz.NrDostawcy = BrakNIP;
                        }
                        
                    }
                    else
                    {
                        DSFKDokKontrahenci.FKDokKontrahenciRow fKDokKontrahenciRow = dsDokKth.FKDokKontrahenci.FindByOkresORokMiesDowodNrDokLp(
                            dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);
                        if (fKDokKontrahenciRow == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        }
                        else
                        {
                            jpkZakupWiersz.NazwaDostawcy = DajNazwePelnaFirmy(fKDokKontrahenciRow.NaKth1, fKDokKontrahenciRow.NaKth2, fKDokKontrahenciRow.NaKth3, fKDokKontrahenciRow.NaKth4);
                            if (!string.IsNullOrWhiteSpace(fKDokKontrahenciRow.SyKraj) && fKDokKontrahenciRow.SyKraj.ToUpper() != "PLN")
                            {
                                jpkZakupWiersz.KodKrajuNadaniaTIN = fKDokKontrahenciRow.SyKraj.ToUpper();
                            }
                            // The fallback here is null, so an empty result is caught by the check
                            // below and replaced with BrakNIP after a message.
                            jpkZakupWiersz.NrDostawcy = DajNumerNIP(PierwszaNiepusta(fKDokKontrahenciRow.NIP, fKDokKontrahenciRow.NIPKlucz),
                                PierwszaNiepusta(fKDokKontrahenciRow.NIP, fKDokKontrahenciRow.NIPKlucz), fKDokKontrahenciRow.SyKraj, null);
                            if (string.IsNullOrWhiteSpace(jpkZakupWiersz.NazwaDostawcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                            }
                            if (string.IsNullOrWhiteSpace(jpkZakupWiersz.NrDostawcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                                jpkZakupWiersz.NrDostawcy = BrakNIP;
                            }
                        }
                    }
                }
                else
                {
                    jpkZakupWiersz = jpkZakup.ZakupWiersz;
                }

                // A positive amount for column 49 adds a warning, but the amount is still added to
                // the row and to the control sum.
                if (numerKolumnyJPK == 49 && zd.WartoscDoSumy > 0)
                {
                    bledyIUwagi.Add("Niepoprawna wartość pola 49 - wartość pownna być ujemna lub równa zero. Proszę sprawdzić kwoty w dokumencie: " + jpkZakupWiersz.DowodZakupu);
                }

                string propertyTextK = "K_" + numerKolumnyJPK.ToString();
                string propertyTextKSpecified = propertyTextK + "Specified";

                PropertyInfo propertyK = jpkZakupWiersz.GetType().GetProperty(propertyTextK);
                PropertyInfo propertyKSpecified = jpkZakupWiersz.GetType().GetProperty(propertyTextKSpecified);

                // A purchase row adds WartoscDoSumy, as a sales row does. The same amount goes
                // into the row and into the control sum returned by this method.
                decimal wartoscPobranego = (decimal)propertyK.GetValue(jpkZakupWiersz, null) + zd.WartoscDoSumy;
                propertyK.SetValue(jpkZakupWiersz, wartoscPobranego, null);

                if (propertyKSpecified!=null ) propertyKSpecified.SetValue(jpkZakupWiersz, true, null);

                podatek_NaliczonyOperacjeZDokumentu += zd.WartoscDoSumy;

                // Marker symbols from PROC_Z are used directly as property names. A symbol with no
                // matching property adds a message.
                foreach (var gtu in from a in dsDokZnacznikiProceduryZakup.FKDokZnaczniki
                                    where
                                        a.OkresO == dokument.OkresO
                                        && a.Rok == dokument.Rok
                                        && a.Mies == dokument.Mies
                                        && a.DowodNr == dokument.DowodNr
                                        && a.DokLp == dokument.DokLp

                                    select a.ZnacznikiSymb)
                {
                    string text = gtu;

                    string text2 = text + "Specified";

                    PropertyInfo propertyGtu = jpkZakupWiersz.GetType().GetProperty(text);
                    PropertyInfo propertyGtuSpecified = jpkZakupWiersz.GetType().GetProperty(text2);

                    if (propertyGtu == null)
                    {
                        bledyIUwagi.Add("Nie odnaleziono właściwości dla znacznika: " + text);
                    }
                    else
                    {
                        propertyGtu.SetValue(jpkZakupWiersz, (sbyte)1, null);

                        if (propertyGtuSpecified == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono właściwości Specified dla znacznika: " + text);
                        }
                        else
                        {
                            propertyGtuSpecified.SetValue(jpkZakupWiersz, true, null);
                        }
                    }
                }
            }

            return podatek_NaliczonyOperacjeZDokumentu;
        }

        /// <summary>
        /// Returns the first argument that is neither null nor empty, or null when there is none.
        /// Whitespace-only text counts as not empty.
        /// </summary>
        private static string PierwszaNiepusta(params string[] teksty)
        {
            for (int i = 0; i < teksty.Length; i++)
            {
                if (!string.IsNullOrEmpty(teksty[i])) return teksty[i];
            }
            return null;
        }

        private string DajNumerNIP(string nip, string nipUE, string syKraj, string wartoscWRazieBrak = null)
        {
            // EU membership comes from the country dictionary. An empty or unknown country code
            // counts as non-EU.
            bool uE = false;
            if (!string.IsNullOrEmpty(syKraj))
            {
                DSXPanstwa.XPanstwaRow panstwoRow = dsPanstwa.XPanstwa.FindBySyKraj(syKraj);
                if (panstwoRow != null)
                {
                    uE = panstwoRow.CzyUE;
                }
            }

            string result = Strings.DajNumerNIP(nip, nipUE, syKraj, uE, true, wartoscWRazieBrak);

            // For EU countries, a leading country code is removed from the result, compared
            // ignoring case. Example: syKraj "DE" and result "DE123456789" give "123456789".
            if (uE && result != null && result.ToUpper().StartsWith(syKraj.ToUpper()))
            {
                result = result.Substring(syKraj.Length);
            }
            return result;
        }

        private bool CzyWierszZerowy(JPKEwidencjaSprzedazWiersz wiersz)
        {
            // Returns true only when each column from K_10 to K_36, and K_360, is unspecified or
            // zero. A single non-zero amount, such as K_19 = 0.01, keeps the row.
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
                                                                                                                        if (!wiersz.K_360Specified || wiersz.K_360 == 0)
                                                                                                                        {
                                                                                                                            return true;
                                                                                                                        }
            return false;
        }

        private bool CzyWierszZerowy(JPKEwidencjaZakupWiersz wiersz)
        {
            // The purchase version checks only K_40 to K_47. Each of them must be unspecified or
            // zero for the row to count as empty.
            if (!wiersz.K_40Specified || wiersz.K_40 == 0)
                if (!wiersz.K_41Specified || wiersz.K_41 == 0)
                    if (!wiersz.K_42Specified || wiersz.K_42 == 0)
                        if (!wiersz.K_43Specified || wiersz.K_43 == 0)
                            if (!wiersz.K_44Specified || wiersz.K_44 == 0)
                                if (!wiersz.K_45Specified || wiersz.K_45 == 0)
                                    if (!wiersz.K_46Specified || wiersz.K_46 == 0)
                                        if (!wiersz.K_47Specified || wiersz.K_47 == 0)
                                        {
                                            return true;
                                        }
            return false;
        }

        private int WyznaczNumerKolumnyJPK(string numerPolaVat7)
        {
            // Field numbers that are not integers throw FormatException, which is not caught here.
            return int.Parse(numerPolaVat7); //Dokładnie ten sam numer
        }


        private string DajSymbolNettoVatBruttoSumyZbiorcze(RdWartosciPozDefEnum rodzajWartosci)
        {
            string kolumnaFKKwotyVat = null;

            // Maps the value kind to the name of its summary column. Any kind other than net, VAT
            // or gross gives null.
            switch (rodzajWartosci)
            {
                case RdWartosciPozDefEnum.Netto:
                    kolumnaFKKwotyVat = DSSumyZbiorczeVAT.WartoscNetto; break;
                case RdWartosciPozDefEnum.Vat:
                    kolumnaFKKwotyVat = DSSumyZbiorczeVAT.WartoscVat; break;
                case RdWartosciPozDefEnum.Brutto:
                    kolumnaFKKwotyVat = DSSumyZbiorczeVAT.WartoscBrutto; break;
            }
            return kolumnaFKKwotyVat;
        }

        private FKVatSumyWzorzec[] DajUzyteWzorceSumZbiorczychWPozycjach(FKFormularzePodatkowePozDef[] definicjaPol)
        {
            // Collects the distinct patterns referred to by SumaZbiorcza definitions. The callers
            // accept exactly one pattern.
            List<Tuple<int, int, int, string>> uzyteWzorce = new List<Tuple<int, int, int, string>>();
            List<FKVatSumyWzorzec> wzorceSums = new List<FKVatSumyWzorzec>();
            foreach (FKFormularzePodatkowePozDef pole in definicjaPol)
            {
                TypWartosciPozDefEnum? typWartosci = null;
                // A type that cannot be parsed is ignored, so its definition simply does not count
                // here.
                try { typWartosci = TypWartosciPozDefEnumParser.Parse(pole.typWartosci.ToString()); }
                catch { }
                if (typWartosci == TypWartosciPozDefEnum.SumaZbiorcza && pole.wzorzecSumyVat != null && pole.rokObOd != null && pole.mcObOd != null)
                {
                    // Patterns are told apart by period, start year, start month and symbol, using
                    // tuple value equality. Two definitions with the same pattern in different
                    // months therefore count as two patterns.
                    var uzyteWzorceKlucz = new Tuple<int, int, int, string>(pole.okresO.Value, pole.rokObOd.Value, pole.mcObOd.Value, pole.wzorzecSumyVat);
                    if (!uzyteWzorce.Contains(uzyteWzorceKlucz))
                    {
                        uzyteWzorce.Add(uzyteWzorceKlucz);
                        FKVatSumyWzorzec wzorzec = FKVatSumyWzorzec.DajObiekt(pole.okresO.Value, pole.rokObOd.Value, pole.mcObOd.Value, pole.wzorzecSumyVat);
                        wzorceSums.Add(wzorzec);
                    }
                }
            }
            return wzorceSums.ToArray();
        }

        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji()
        {
            KonstruktorFormularzaAttr atrybut = null;
            // Reads the KonstruktorFormularzaAttr declared directly on the runtime type. Returns
            // null unless exactly one is found.
            object[] attrs = this.GetType().GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);
            if (attrs.Length == 1)
            {
                atrybut = (KonstruktorFormularzaAttr)attrs[0];
            }
            return atrybut;
        }

        private bool CzyFormularzVATObslugiwany(XSlFormularzePodatkowe formularz)
        {
            KonstruktorFormularzaAttr atrybut = DajAtrybutKonstruktorDeklaracji();
            // Compares the symbol and the pattern number with the attribute. The year of the form
            // is not checked.
            return formularz.symbDeklaracji == atrybut.SymbolWzoru && formularz.numerWzoru == atrybut.NumerWzoru;
        }
        private string DajNazwePelnaFirmy(params string[] czlonyNazwy)
        {
            // Stops at the first blank part. Example: ("ABC", "Sp.", null, "X") gives "ABC Sp.",
            // so later parts are dropped.
            return string.Join(" ", czlonyNazwy.TakeWhile(c => !string.IsNullOrWhiteSpace(c)));
        }
        #endregion
    }
}
