/*
 * Builds a JPK_V7M (2) XML file for one settlement month. The constructor rejects any form that
 * doesn't match this class's KonstruktorFormularzaAttr. TworzFormularz then loads dictionaries
 * into fields and fills the JPK object in a fixed order: header, identifying data, declaration
 * positions, sales and purchase register, and finally P_68 and P_69, which read the finished
 * register. Declaration and register both read VAT collective sums chosen by field definitions
 * that must name exactly one sums template, and they set K_, P_ and marker properties by
 * reflection. Problems go into one shared text list; an exception ends construction and marks it
 * failed, yet what was built is still serialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using Infra.Bezpieczenstwo;
using Infra.Konwersje;
using Infra.NFK.EwidencjaVAT;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.NFK.Slowniki.FKDokZnaczniki;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Slowniki.XFormyPrawne;
using Infra.Xml;
using Infra.NFK.FormularzePodatkowe.Katalog.JpkV7M_2;
using C1.Win.C1TrueDBGrid;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7M_2
{
    /// <summary>
    /// Konstruktor formularza JPK_V7M (2)
    /// </summary>
    [KonstruktorFormularzaAttr("JPK_V7M", 2)]
    public class CntrlDeklaracja : IKonstruktorFormularza
    {
        /// <summary>
        /// Numer wariantu deklaracji JPK_V7M (2)
        /// </summary>
        const int NumerWariantuDeklaracjiVAT7 = 22;

        /// <summary>
        /// Passed on, together with okres, to the report and VAT register controllers that compute
        /// collective sums; this class doesn't inspect it itself.
        /// </summary>
        Uprawnienia upr;
        /// <summary>
        /// The form checked by the constructor. Its symbDeklaracji, rok and numerWzoru select the
        /// field definitions read in both DeklaracjaPozycjeSzczegolowe and Ewidencja, and both of
        /// those read rok and numerWzoru through .Value.
        /// </summary>
        XSlFormularzePodatkowe formularzJpkVat;
        /// <summary>
        /// Miesiąc rozliczeniowy za jaki jest rozliczenie
        /// </summary>
        RokMiesiac rokMiesiac;
        /// <summary>
        /// Czy zaokraglac wartości?
        /// </summary>
        bool czyZaokraglacVat7;
        /// <summary>
        /// Czy koreta
        /// </summary>
        bool czyKorekta;
        /// <summary>
        /// Uzasadnienie korekty
        /// </summary>
        string uzasadnienieKorekty;

        /// <summary>
        /// These datasets are empty until TworzFormularz fills them, and the row builders and
        /// DajNumerNIP look rows up in them, so the loading must come first. dsDokKth holds
        /// contractor data stored per document and is used for documents whose JakKth isn't "L".
        /// </summary>
        DSFKDokKontrahenci dsDokKth;
        /// <summary>
        /// Markers are split by group. GTU_S and PROC_S symbols become sbyte flags on sales rows,
        /// OPIS_S is searched only for the ZD symbol that marks a tax-base correction, and PROC_Z
        /// symbols become flags on purchase rows.
        /// </summary>
        DSFKDokZnaczniki dsDokZnacznikiGTUSprzedaz;
        DSFKDokZnaczniki dsDokZnacznikiProcedurySprzedaz;
        DSFKDokZnaczniki dsDokZnacznikiOpisSprzedaz;
        DSFKDokZnaczniki dsDokZnacznikiProceduryZakup;
        /// <summary>
        /// Contractor dictionary keyed by SySlow and the contractor symbol, used for documents
        /// whose JakKth is "L".
        /// </summary>
        DSXSlKth dsXSlKth;
        DSXSlMiast dsMiasta;
        /// <summary>
        /// Countries; DajNumerNIP reads only their CzyUE flag.
        /// </summary>
        DSXPanstwa dsPanstwa;
        /// <summary>
        /// Legal forms. A sales contractor whose form has OsobaPrawna false gets BrakNIP passed as
        /// the fallback number.
        /// </summary>
        DSXFormyPrawne dsFormyPrawne;
        /// <summary>
        /// Written as the contractor number when a found contractor's number comes out blank, and
        /// passed as the fallback for some NIP conversions.
        /// </summary>
        const string BrakNIP = "brak";
        /// <summary>
        /// Accounting period. Its okresO selects the active company record and the field
        /// definitions, and the whole object is handed to both controllers.
        /// </summary>
        XOkresy okres;

        /// <summary>
        /// Konstruktor kontrolera konstruującego formularz JPK_V7M (2)
        /// </summary>
        /// <param name="upr">Uprawnienia do danych</param>
        /// <param name="formularzJpkVat">Formularz JPK_VAT XML</param>
        /// <param name="rokMiesiac">Okres za jaki tworzony jest formularz JPK_VAT</param>
        public CntrlDeklaracja(Uprawnienia upr, XSlFormularzePodatkowe formularzJpkVat, RokMiesiac rokMiesiac, bool czyZaokraglacVat7, bool czyKorekta, string uzasadnienieKorekty, XOkresy okres)
        {
            // The check runs before any field is set, so an unsupported form ends in
            // ArgumentException. A form with the right symbol but another numerWzoru is rejected
            // too, and so is one whose numerWzoru is null.
            if (!CzyFormularzVATObslugiwany(formularzJpkVat))
                throw new ArgumentException("Ta klasa wymaga aby przekazano obslugiwany formularz JPK_V7M. Przekazano formularz: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularzJpkVat, false));

            // Arguments are only stored here. Nothing is read from the database until
            // TworzFormularz runs, and that method re-creates its datasets on every call.
            this.okres = okres;
            this.upr = upr;
            this.formularzJpkVat = formularzJpkVat;
            this.rokMiesiac = rokMiesiac;
            this.czyZaokraglacVat7 = czyZaokraglacVat7;
            this.czyKorekta = czyKorekta;
            this.uzasadnienieKorekty = uzasadnienieKorekty;
        }

        /// <summary>
        /// Tworzy obiekt formularza zawierający obiekt JPK_V7M formularza
        /// </summary>        
        /// <returns></returns>
        public WynikKonstrukcjiFormularza TworzFormularz()
        {
            WynikKonstrukcjiFormularza wynik = new WynikKonstrukcjiFormularza();
            // Each call creates fresh datasets, so rows from an earlier run aren't mixed in. They
            // must be filled before the builders below, because StworzWierszeSprzedazy,
            // StworzWierszeZakupu and DajNumerNIP look contractors, markers, countries and legal
            // forms up in them.
            dsDokKth = new DSFKDokKontrahenci();
            dsDokZnacznikiGTUSprzedaz = new DSFKDokZnaczniki();
            dsDokZnacznikiProcedurySprzedaz = new DSFKDokZnaczniki();
            dsDokZnacznikiOpisSprzedaz = new DSFKDokZnaczniki();
            dsDokZnacznikiProceduryZakup = new DSFKDokZnaczniki();
            dsXSlKth = new DSXSlKth();
            dsMiasta = new DSXSlMiast();
            dsPanstwa = new DSXPanstwa();
            dsFormyPrawne = new DSXFormyPrawne();
            // The loads take no month argument; the rows of this month are found later by key.
            FKDokKontrahenci.DajWszystko(dsDokKth);
            // The four group codes decide which symbols become sales flags, which set is searched
            // for the ZD correction marker, and which become purchase flags.
            FKDokZnaczniki.DajWszystkoGrupa("GTU_S", dsDokZnacznikiGTUSprzedaz);
            FKDokZnaczniki.DajWszystkoGrupa("PROC_S", dsDokZnacznikiProcedurySprzedaz);
            FKDokZnaczniki.DajWszystkoGrupa("OPIS_S", dsDokZnacznikiOpisSprzedaz);
            FKDokZnaczniki.DajWszystkoGrupa("PROC_Z", dsDokZnacznikiProceduryZakup);
            XSlKth.DajWszystko(dsXSlKth);
            XSlMiast.DajWszystko(dsMiasta);
            XPanstwa.DajWszystko(dsPanstwa);
            XFormyPrawne.DajWszystko(dsFormyPrawne);

            // Shared list of errors and notes. Each builder appends data gaps to it instead of
            // throwing, and the list ends up in BledyIUwagiKonstrukcji even when construction
            // fails.
            List<string> bledyIUwagi = new List<string>();
            JPK jpk = new JPK();
            try
            {
                // The builders run in sequence and each one reads the database on its own. Only
                // the last call depends on an earlier result.
                jpk.Naglowek = JPKNaglowek(bledyIUwagi);
                jpk.Podmiot1 = Podmiot1(bledyIUwagi);
                jpk.Deklaracja = Deklaracja(bledyIUwagi);
                jpk.Ewidencja = Ewidencja(bledyIUwagi);
                // Must follow Ewidencja: only there are sales rows flagged through the ZD marker,
                // and this call sums their negative amounts into P_68 and P_69.
                WyliczKolumnyDeklaracjiKorPodstOpodArt89aUst1(jpk.Deklaracja, jpk.Ewidencja);
                // Reached only when no builder threw. Notes in bledyIUwagi don't clear this flag,
                // so a file with gaps still counts as created.
                wynik.CzyUtworzono = true;
            }
            catch (Exception ex)
            {
                // Catches, for example, a non-numeric field number in Ewidencja, a rewrapped NIP
                // error for a sales contractor, or a non-numeric P_ string in
                // ObliczSumyDeklaracji. The message is added to the notes, and the partly filled
                // jpk is still serialized below.
                wynik.CzyUtworzono = false;
                bledyIUwagi.Add("Błąd: " + ex.Message);
            }

            // Serialization runs on both paths, so a failed build still returns XML holding
            // whichever sections were assigned before the exception.
            var xmlCreator = new XmlCreator<JPK>(false);

            // The name embeds rokMiesiac's own ToString text.
            wynik.Nazwa = "JPK_V7M (2) za okres " + rokMiesiac.ToString();
            wynik.RodzajFormularza = RodzajFormularzaEnum.PlikJPK_Xml;
            wynik.FormularzXML = xmlCreator.Create(jpk);
            wynik.BledyIUwagiKonstrukcji = bledyIUwagi.ToArray();

            return wynik;
        }

        /// <summary>
        /// W razie korekty deklaracji wylicza kolumny podstawy i opodatkowania art. 89a ust 1
        /// </summary>
        private void WyliczKolumnyDeklaracjiKorPodstOpodArt89aUst1(JPKDeklaracja deklaracja, JPKEwidencja ewidencja)
        {
            // The method leaves P_68 and P_69 untouched when the positions or the sales rows are
            // absent, for example after a template error or when no sales row survived.
            if (deklaracja?.PozycjeSzczegolowe == null)
                return;

            if (ewidencja?.SprzedazWiersz == null)
                return;

            // Only rows flagged as tax-base corrections take part. StworzWierszeSprzedazy sets
            // that flag for documents that carry the ZD marker.
            var wierszeKor89 = ewidencja.SprzedazWiersz
                .Where(s => s.KorektaPodstawyOpodtSpecified && s.KorektaPodstawyOpodt == 1)
                .ToList();

            // The sums stay null until a negative amount is found. This separates "nothing to
            // write" from a real total.
            decimal? sumaOpodatkowania9 = null;
            decimal? sumaOpodatkowania10 = null;

            // Negative K_15, K_17 and K_19 go into P_68, and negative K_16, K_18 and K_20 go into
            // P_69; zero and positive values are ignored. Example: two rows with K_15 = -100 and
            // K_19 = -50.40 give P_68 = -150.40.
            foreach (var wKor89 in wierszeKor89)
            {
                if (wKor89.K_15Specified && wKor89.K_15 < 0)
                {
                    sumaOpodatkowania9 = (sumaOpodatkowania9 ?? 0) + wKor89.K_15;
                }

                if (wKor89.K_17Specified && wKor89.K_17 < 0)
                {
                    sumaOpodatkowania9 = (sumaOpodatkowania9 ?? 0) + wKor89.K_17;
                }

                if (wKor89.K_19Specified && wKor89.K_19 < 0)
                {
                    sumaOpodatkowania9 = (sumaOpodatkowania9 ?? 0) + wKor89.K_19;
                }

                if (wKor89.K_16Specified && wKor89.K_16 < 0)
                {
                    sumaOpodatkowania10 = (sumaOpodatkowania10 ?? 0) + wKor89.K_16;
                }

                if (wKor89.K_18Specified && wKor89.K_18 < 0)
                {
                    sumaOpodatkowania10 = (sumaOpodatkowania10 ?? 0) + wKor89.K_18;
                }

                if (wKor89.K_20Specified && wKor89.K_20 < 0)
                {
                    sumaOpodatkowania10 = (sumaOpodatkowania10 ?? 0) + wKor89.K_20;
                }
            }

            // Rounds to whole units away from zero: -150.40 becomes -150 and -150.50 becomes -151.
            if (czyZaokraglacVat7)
            {
                if (sumaOpodatkowania9.HasValue)
                    sumaOpodatkowania9 = Math.Round(sumaOpodatkowania9.Value, 0, MidpointRounding.AwayFromZero);
                if (sumaOpodatkowania10.HasValue)
                    sumaOpodatkowania10 = Math.Round(sumaOpodatkowania10.Value, 0, MidpointRounding.AwayFromZero);
            }

            // A null sum leaves the position as DeklaracjaPozycjeSzczegolowe wrote it. Otherwise
            // the earlier value is replaced, and the Specified flag isn't touched here.
            if (sumaOpodatkowania9.HasValue)
                deklaracja.PozycjeSzczegolowe.P_68 = sumaOpodatkowania9.Value.ToString(CultureInfo.InvariantCulture);
            if (sumaOpodatkowania10.HasValue)
                deklaracja.PozycjeSzczegolowe.P_69 = sumaOpodatkowania10.Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Fills the file header. WariantFormularza comes from the class attribute's NumerWzoru,
        /// the creation time is the local clock at the moment of the call, and CelZlozenia is 1 for
        /// a first filing and 2 for a correction. The tax office is reached through the company
        /// record active in okres.okresO; when it can't be found, only a note is added.
        /// </summary>
        private JPKNaglowek JPKNaglowek(List<string> bledyIUwagi)
        {
            // The constructor already compared this attribute with the form, so here it is the
            // single attribute on the class.
            var daneFormularza = DajAtrybutKonstruktorDeklaracji();

            JPKNaglowek naglowek = new JPKNaglowek();
            naglowek.KodFormularza = new TNaglowekKodFormularza();
            naglowek.KodFormularza.Value = TKodFormularza.JPK_VAT;
            naglowek.WariantFormularza = (sbyte)daneFormularza.NumerWzoru;
            naglowek.DataWytworzeniaJPK = DateTime.Now;
            naglowek.NazwaSystemu = "NORREVIO";
            naglowek.Rok = rokMiesiac.Rok.ToString(CultureInfo.InvariantCulture);
            naglowek.Miesiac = (sbyte)rokMiesiac.Miesiac;
            naglowek.CelZlozenia = new TNaglowekCelZlozenia();
            // Only two purposes are produced, chosen by czyKorekta alone.
            if (!czyKorekta)
                naglowek.CelZlozenia.Value = 1;
            else
                naglowek.CelZlozenia.Value = 2;

            XFirmaCechy oXdf = null;
            XSlUS oSlUs = null;
            // Looks up the "XFC" record active in the period. Its opisFirmy2 is the key passed to
            // XSlUS.DajObiekt for the tax office entry.
            oXdf = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            if (oXdf != null)
                oSlUs = XSlUS.DajObiekt(oXdf.opisFirmy2);
            // When the company record is missing, both notes are added, because oSlUs then stays
            // null as well.
            if (oXdf == null)
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            if (oSlUs == null)
                bledyIUwagi.Add("Nie odnaleziono danych o urzędzie skarbowym w tabeli XFirmaCechy");

            if (oSlUs != null)
            {
                TKodUS kodUS;
                // The enum member name is built as "Item" followed by the office code and parsed
                // ignoring case. A code with no matching member adds a note and leaves KodUrzedu
                // at its default.
                if (Enum.TryParse("Item" + oSlUs.kodEUS, true, out kodUS))
                {
                    naglowek.KodUrzedu = kodUS;
                }
                else
                {
                    bledyIUwagi.Add("Błędny kod urzędu skarbowego: \"" + oSlUs.kodEUS + "\" dla urzędu firmy: \"" + oSlUs.nazwaSkr + "\"");
                }
            }

            return naglowek;
        }

        /// <summary>
        ///  Dane identyfikujące podmiot
        /// </summary>
        private JPKPodmiot1 Podmiot1(List<string> bledyIUwagi)
        {
            // Builds identifying data from the company record active in the period. A syFormyPraw
            // other than "F" produces a non-natural person with full name, NIP, e-mail and phone.
            // "F" produces a natural person, with the first name from naFirmy3, the surname from
            // naFirmy4 and the birth date from dataRozpDzial. Gaps add notes and leave the element
            // unset, but a missing phone adds none.
            JPKPodmiot1 podmiot1 = new JPKPodmiot1();

            // Looked up separately from the header, so a missing record produces the same note
            // once in each builder.
            XFirmaCechy oXfc = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            if (oXfc == null)
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            else
            {
                // Only the first e-mail row and the first phone row are used; their order is
                // whatever XMedia returns.
                DSXMedia dsMaile = new DSXMedia();
                XMedia.DajMaileSySlowSyKlucz(oXfc.sySlow, oXfc.syPodm, dsMaile);
                DSXMedia dsTelefony = new DSXMedia();
                XMedia.DajTelefonySySlowSyKlucz(oXfc.sySlow, oXfc.syPodm, dsTelefony);

                if (oXfc.syFormyPraw != "F")
                {
                    // Parts are joined only up to the first blank part, so an empty naFirmy2 drops
                    // naFirmy3 and naFirmy4 from the name.
                    string naFirma = DajNazwePelnaFirmy(oXfc.naFirmy1, oXfc.naFirmy2, oXfc.naFirmy3, oXfc.naFirmy4);
                    if (string.IsNullOrEmpty(naFirma))
                        bledyIUwagi.Add("W danych firmy nie wypełniono nazwy pełnej firmy");
                    string NIP;
                    // A whitespace-only NIP counts as missing. Example: "123-456 78" is written as
                    // "12345678".
                    if (!string.IsNullOrWhiteSpace(oXfc.nIP))
                        NIP = oXfc.nIP.Replace("-", "").Replace(" ", ""); //zabezpieczenie na starsze wartości, gdzie w bazie był myślnik między cyframi
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełnionio numeru NIP");
                        NIP = string.Empty;
                    }

                    TPodmiotDowolnyBezAdresuOsobaNiefizyczna tPodmiot = new TPodmiotDowolnyBezAdresuOsobaNiefizyczna();
                    // The object is attached first and filled afterwards; properties left unset
                    // simply stay absent from the XML.
                    podmiot1.Item = tPodmiot;
                    if (!string.IsNullOrEmpty(naFirma))
                        tPodmiot.PelnaNazwa = naFirma;
                    if (!string.IsNullOrEmpty(NIP))
                        tPodmiot.NIP = NIP;
                    // A missing e-mail adds a note; a missing phone only leaves Telefon out.
                    if (dsMaile.XMedia.Count > 0)
                        tPodmiot.Email = dsMaile.XMedia[0].Zawartosc;
                    else
                        bledyIUwagi.Add("Nie wypełniono adresu e-mail w danych własnych firmy. Proszę o wypełnienie adresu w opcji dane firmy - zakładka dane kontatowe");
                    if (dsTelefony.XMedia.Count > 0)
                        tPodmiot.Telefon = dsTelefony.XMedia[0].Zawartosc;
                }
                else
                {
                    TPodmiotDowolnyBezAdresuOsobaFizyczna tPodmiot = new TPodmiotDowolnyBezAdresuOsobaFizyczna();
                    podmiot1.Item = tPodmiot;
                    string imie;
                    // In this branch naFirmy3 and naFirmy4 serve as first name and surname instead
                    // of name parts.
                    if (!string.IsNullOrWhiteSpace(oXfc.naFirmy3))
                        imie = oXfc.naFirmy3;
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono imienia");
                        imie = string.Empty;
                    }
                    string nazwisko;
                    if (!string.IsNullOrWhiteSpace(oXfc.naFirmy4))
                        nazwisko = oXfc.naFirmy4;
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono nazwiska");
                        nazwisko = string.Empty;
                    }

                    DateTime? dataUrodzenia;
                    // A stored date in the year 1900 or earlier counts as not filled: it adds a
                    // note and DataUrodzenia stays unset.
                    if (oXfc.dataRozpDzial.HasValue && oXfc.dataRozpDzial.Value.Year > 1900)
                        dataUrodzenia = oXfc.dataRozpDzial;
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono daty urodzenia");
                        dataUrodzenia = null;
                    }
                    string NIP;
                    if (!string.IsNullOrWhiteSpace(oXfc.nIP))
                        NIP = oXfc.nIP.Replace("-", "").Replace(" ", ""); //zabezpieczenie na starsze wartości, gdzie w bazie był myślnik między cyframi
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełnionio numeru NIP");
                        NIP = string.Empty;
                    }

                    if (!string.IsNullOrWhiteSpace(nazwisko))
                        tPodmiot.Nazwisko = nazwisko;
                    if (!string.IsNullOrWhiteSpace(imie))
                        tPodmiot.ImiePierwsze = imie;
                    if (dataUrodzenia != null)
                        tPodmiot.DataUrodzenia = dataUrodzenia.Value;
                    if (!string.IsNullOrWhiteSpace(NIP))
                        tPodmiot.NIP = NIP;
                    if (dsMaile.XMedia.Count > 0)
                        tPodmiot.Email = dsMaile.XMedia[0].Zawartosc;
                    else
                        bledyIUwagi.Add("Nie wypełniono adresu e-mail w danych własnych firmy. Proszę o wypełnienie adresu w opcji dane firmy - zakładka dane kontatowe");
                    if (dsTelefony.XMedia.Count > 0)
                        tPodmiot.Telefon = dsTelefony.XMedia[0].Zawartosc;
                }
            }
            return podmiot1;
        }

        private JPKDeklaracja Deklaracja(List<string> bledyIUwagi)
        {
            // Wraps the detailed positions with the declaration header. WariantFormularzaDekl
            // comes from NumerWariantuDeklaracjiVAT7 and Pouczenia is fixed at 1. The positions
            // come from DeklaracjaPozycjeSzczegolowe, which runs its own sums query.
            JPKDeklaracja deklaracja = new JPKDeklaracja();
            deklaracja.Naglowek = new JPKDeklaracjaNaglowek();
            deklaracja.Naglowek.KodFormularzaDekl = new JPKDeklaracjaNaglowekKodFormularzaDekl();
            deklaracja.Naglowek.WariantFormularzaDekl = NumerWariantuDeklaracjiVAT7;
            deklaracja.Pouczenia = 1;
            deklaracja.PozycjeSzczegolowe = DeklaracjaPozycjeSzczegolowe(bledyIUwagi);
            return deklaracja;
        }

        /// <summary>
        /// Tworzy obiekt JPK od filtra zawierajacego shema pol
        /// </summary>
        /// <returns></returns>
        private JPKDeklaracjaPozycjeSzczegolowe DeklaracjaPozycjeSzczegolowe(List<string> bledyIUwagi)
        {
            // Reads the month's collective sums and writes each sum-type field's value into
            // P_<numerPola>, then derives totals in ObliczSumyDeklaracji. The setup matches
            // Ewidencja (same definitions, template check and sum parameters) but is computed
            // separately here.
            JPKDeklaracjaPozycjeSzczegolowe pozycjeSzczegolowe = new JPKDeklaracjaPozycjeSzczegolowe();

            // P_ORDZU is written only for a correction with a non-blank reason. A correction
            // without a reason leaves it out and adds no note.
            if (czyKorekta && !string.IsNullOrWhiteSpace(this.uzasadnienieKorekty))
            {
                pozycjeSzczegolowe.P_ORDZU = this.uzasadnienieKorekty;
            }

            //od razu pozyskujemy dostepne wartości na poczet wyliczeń
            DataSet pozSchemat = new DataSet();
            // Definitions are selected by period okresO and the form's symbol, year and template
            // number; each row of the first table becomes one definition object.
            FKFormularzePodatkowePozDef.DajWszystkoDlaFormularzaOkresO(okres.okresO, formularzJpkVat.symbDeklaracji, formularzJpkVat.rok.Value, formularzJpkVat.numerWzoru.Value, pozSchemat);
            var definicjaPol = pozSchemat.Tables[0].Rows.Cast<DataRow>().Select(row =>
            {
                return FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(row);
            }).ToArray();
            // All sum-type fields must use one template in one period, year and month. Zero or
            // several distinct templates add a note and return the empty positions, so
            // ObliczSumyDeklaracji doesn't run, while the header and register are still built.
            FKVatSumyWzorzec[] wzorceSumyZbiorczejUsedInDefinicja = DajUzyteWzorceSumZbiorczychWPozycjach(definicjaPol);
            if (wzorceSumyZbiorczejUsedInDefinicja.Length == 0)
            {
                bledyIUwagi.Add("Brak definicji wartości dla pól formularza. Proszę uzupełnić definicję pól.");
                return pozycjeSzczegolowe; //w przypadku braku definicji nie tworzymy pozycji
            }
            else if (wzorceSumyZbiorczejUsedInDefinicja.Length > 1)
            {
                bledyIUwagi.Add("Błędna definicja wartości dla pól formularza: definicja pól zawiera wartości sum zbiorczych z róznych wzorców. Proszę poprawić definicję pól.");
                return pozycjeSzczegolowe; //w przypadku poblem z definicja - nie tworzymy pozycji
            }
            FKVatSumyWzorzec wzorzecSumyVatPozSchemat = wzorceSumyZbiorczejUsedInDefinicja[0];

            DSSumyZbiorczeVATWybor wybVatSumDS = new DSSumyZbiorczeVATWybor();
            CntrlZarzadzanieRaportami cntrlZarzadzanieRaportami = new CntrlZarzadzanieRaportami(upr, okres);
            // Loads the chosen rate sets for the template's period. Only fields with
            // lpSumyWgStawek use them.
            cntrlZarzadzanieRaportami.DajVatSumyDSWybor(wzorzecSumyVatPozSchemat.okresO.Value, wybVatSumDS);

            // The sums cover exactly the month rokMiesiac as a tax period, counting only documents
            // in the two listed statuses.
            ParametrySumyZbiorczeVAT parametrySum = new ParametrySumyZbiorczeVAT();
            parametrySum.WzorzecSumyVAT = wzorzecSumyVatPozSchemat;
            parametrySum.OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy;
            parametrySum.OkresOkres = OkresVATOkresEnum.Miesiac;
            parametrySum.OkresMiesiacOd = this.rokMiesiac;
            parametrySum.OkresMiesiacDo = this.rokMiesiac;
            parametrySum.StatusDokumentow = new StatusDokumentowEnum[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety };
            parametrySum.WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie;

            DSEwidencjaVAT dsEwidencjaVAT = new DSEwidencjaVAT();
            DSSumyZbiorczeVAT dsSumyZbiorczeVAT = new DSSumyZbiorczeVAT();
            // The three calls must run in this order: read the source data, create the value
            // columns for the period, then fill those columns from the data. The last two boolean
            // arguments are true, false here and true, true in Ewidencja.
            CntrlEwidencjaVAT cntrlEw = new CntrlEwidencjaVAT(upr, okres);
            cntrlEw.DajDaneSumyZbiorczeVAT(parametrySum, dsEwidencjaVAT);
            cntrlEw.UtworzKolumnyWartosciSumyZbiorczeVAT(parametrySum, dsSumyZbiorczeVAT);
            cntrlEw.OdswiezWartosciZDanychSumyZbiorczeVAT(parametrySum, dsEwidencjaVAT, dsSumyZbiorczeVAT, true, false);

            // The month as a time range, passed to DajKolumneZWartosciaSumyZbiorczej to pick the
            // value column.
            var okresRozliczeniowy = rokMiesiac.JakoPrzedzialCzasu();

            //Liczymy wartości pól
            foreach (var defPola in definicjaPol)
            {
                //wartość na podstawie typu sumy zbiorczej (bez definicji w Excelu)
                if (TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString()) == TypWartosciPozDefEnum.SumaZbiorcza && defPola.rokObOd.HasValue && defPola.mcObOd.HasValue && !string.IsNullOrEmpty(defPola.wzorzecSumyVat) && !string.IsNullOrEmpty(defPola.sySumyVat))
                {
                    // Only fields of type SumaZbiorcza with year, month, template and sum symbol
                    // filled are handled; other fields are skipped without a note. Without
                    // lpSumyWgStawek, the sum row is found by its full key with CustLpPrezentacji
                    // 0.
                    DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej = null;
                    if (!defPola.lpSumyWgStawek.HasValue)
                    {
                        wartoscSumyZbiorczej = dsSumyZbiorczeVAT.FKVatSumy.FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd((short)defPola.okresO.Value, 0,
                            defPola.sySumyVat, defPola.wzorzecSumyVat, (short)defPola.mcObOd.Value, (short)defPola.rokObOd.Value);
                    }
                    else
                    {
                        // Without a row of selected rates for the key, a note is recorded and the
                        // field is skipped.
                        DSSumyZbiorczeVATWybor.FKRejVatSumyStawkiRow wybraneStawkiSumyRow = wybVatSumDS.FKRejVatSumyStawki.FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVatLpSumyWgStawek((short)defPola.okresO.Value, (short)defPola.rokObOd.Value, (short)defPola.mcObOd.Value, defPola.wzorzecSumyVat, defPola.sySumyVat, (short)defPola.lpSumyWgStawek.Value);
                        if (wybraneStawkiSumyRow == null) { bledyIUwagi.Add("Nie odnaleziono wybranych stawek VAT dla pola: " + defPola.numerPola + " - " + defPola.opisPola); continue; }
                        // The chosen rates are stored as one '|'-separated string.
                        var stawkiVat = wybraneStawkiSumyRow.WybraneStawkiVat.Split('|');
                        // The first sum row for the same key whose '|'-separated CustPozVat rates
                        // all lie within the chosen rates wins. Example: with chosen "23|8", a row
                        // "8" matches, while a row "23|5" has intersection {23}, count 1 against
                        // length 2, and is skipped.
                        wartoscSumyZbiorczej = dsSumyZbiorczeVAT.FKVatSumy.Where(sumaRow => {
                            return sumaRow.OkresO == defPola.okresO.Value && sumaRow.RokObOd == defPola.rokObOd.Value && sumaRow.McObOd == defPola.mcObOd.Value && sumaRow.WzorzecSumyVat == defPola.wzorzecSumyVat && sumaRow.SySumyVat == defPola.sySumyVat && !String.IsNullOrEmpty(sumaRow.CustPozVat);
                        }).Select(sumaRow => {                            
                            return new { sumaRow = sumaRow, stawkiSumy = sumaRow.CustPozVat.Split('|') };
                        }).Where(a => {                            
                            return a.stawkiSumy.Intersect(stawkiVat).Count() == a.stawkiSumy.Length;
                        }).Select(a => a.sumaRow).FirstOrDefault();
                    }
                    if (wartoscSumyZbiorczej != null)
                    {
                        // rdWartosci picks the netto, VAT or brutto column. If no such column
                        // exists for the month, a note names the field, the period and the kind.
                        var wartosciPozDefEnum = RdWartosciPozDefEnumParser.Parse(defPola.rdWartosci.ToString());
                        var nazwaKolumnySumyZbiorczej = DajSymbolNettoVatBruttoSumyZbiorcze(wartosciPozDefEnum);
                        var kolumnaZbiorczaSumyVat = cntrlEw.DajKolumneZWartosciaSumyZbiorczej(dsSumyZbiorczeVAT, okresRozliczeniowy, nazwaKolumnySumyZbiorczej);
                        if (kolumnaZbiorczaSumyVat != null)
                        {
                            // The cell is unboxed as decimal, so the column must hold decimals.
                            // With rounding on, 1234.5 becomes 1235 and -0.5 becomes -1.
                            decimal wartoscSumyVat = (decimal)wartoscSumyZbiorczej[kolumnaZbiorczaSumyVat];
                            if (czyZaokraglacVat7)
                            {
                                wartoscSumyVat = Math.Round(wartoscSumyVat, 0, MidpointRounding.AwayFromZero);
                            }
                            int numerPolaInt;
                            // numerPola must parse as an integer. "P_" plus that number names the
                            // property UstawWartoscPola sets, so "33" writes P_33. A non-numeric
                            // number only adds a note here.
                            if (Int32.TryParse(defPola.numerPola, out numerPolaInt))
                            {
                                //tylko teraz zapisujemy poszczególną wartość pola
                                UstawWartoscPola(pozycjeSzczegolowe, numerPolaInt, wartoscSumyVat, bledyIUwagi);
                            }
                            else
                            {
                                bledyIUwagi.Add("Nie udało się zinterpretować numeru pola jako liczby dla pola: " + defPola.numerPola + " - " + defPola.opisPola);
                            }
                        }
                        else
                        {
                            bledyIUwagi.Add("Nie udało się odnaleźć wartości sumy zbiorczej dla pola: " + defPola.numerPola + " - " + defPola.opisPola + " w okresie: " + rokMiesiac.ToString() + " i rodzaju wartości: " + wartosciPozDefEnum.ToString());
                        }

                    }
                }
            }

            //Liczymy/uzupełniamy sumy w deklaracji
            ObliczSumyDeklaracji(pozycjeSzczegolowe);

            // P_68 and P_69 may still change after this returns, because TworzFormularz fills them
            // from the register.
            return pozycjeSzczegolowe;
        }

        /// <summary>
        /// Derives the summary positions from positions already stored as invariant-culture
        /// strings. A null position reads as 0, and a non-numeric string throws FormatException,
        /// which ends the build in TworzFormularz. Results are written back as invariant strings;
        /// some are written only under conditions, and P_52 and P_54 can be set to null.
        /// </summary>
        private void ObliczSumyDeklaracji(JPKDeklaracjaPozycjeSzczegolowe pozycjeSzczegolowe)
        {
            if (pozycjeSzczegolowe != null)
            {
                // A missing position counts as 0 in the arithmetic but stays null in the object,
                // and the P_48 condition below checks that null state directly.
                var p_10 = pozycjeSzczegolowe.P_10 != null ? decimal.Parse(pozycjeSzczegolowe.P_10, CultureInfo.InvariantCulture) : 0;
                var p_11 = pozycjeSzczegolowe.P_11 != null ? decimal.Parse(pozycjeSzczegolowe.P_11, CultureInfo.InvariantCulture) : 0;
                var p_12 = pozycjeSzczegolowe.P_12 != null ? decimal.Parse(pozycjeSzczegolowe.P_12, CultureInfo.InvariantCulture) : 0;
                var p_13 = pozycjeSzczegolowe.P_13 != null ? decimal.Parse(pozycjeSzczegolowe.P_13, CultureInfo.InvariantCulture) : 0;
                var p_14 = pozycjeSzczegolowe.P_14 != null ? decimal.Parse(pozycjeSzczegolowe.P_14, CultureInfo.InvariantCulture) : 0;
                var p_15 = pozycjeSzczegolowe.P_15 != null ? decimal.Parse(pozycjeSzczegolowe.P_15, CultureInfo.InvariantCulture) : 0;
                var p_16 = pozycjeSzczegolowe.P_16 != null ? decimal.Parse(pozycjeSzczegolowe.P_16, CultureInfo.InvariantCulture) : 0;
                var p_17 = pozycjeSzczegolowe.P_17 != null ? decimal.Parse(pozycjeSzczegolowe.P_17, CultureInfo.InvariantCulture) : 0;
                var p_18 = pozycjeSzczegolowe.P_18 != null ? decimal.Parse(pozycjeSzczegolowe.P_18, CultureInfo.InvariantCulture) : 0;
                var p_19 = pozycjeSzczegolowe.P_19 != null ? decimal.Parse(pozycjeSzczegolowe.P_19, CultureInfo.InvariantCulture) : 0;
                var p_20 = pozycjeSzczegolowe.P_20 != null ? decimal.Parse(pozycjeSzczegolowe.P_20, CultureInfo.InvariantCulture) : 0;
                var p_21 = pozycjeSzczegolowe.P_21 != null ? decimal.Parse(pozycjeSzczegolowe.P_21, CultureInfo.InvariantCulture) : 0;
                var p_22 = pozycjeSzczegolowe.P_22 != null ? decimal.Parse(pozycjeSzczegolowe.P_22, CultureInfo.InvariantCulture) : 0;
                var p_23 = pozycjeSzczegolowe.P_23 != null ? decimal.Parse(pozycjeSzczegolowe.P_23, CultureInfo.InvariantCulture) : 0;
                var p_24 = pozycjeSzczegolowe.P_24 != null ? decimal.Parse(pozycjeSzczegolowe.P_24, CultureInfo.InvariantCulture) : 0;
                var p_25 = pozycjeSzczegolowe.P_25 != null ? decimal.Parse(pozycjeSzczegolowe.P_25, CultureInfo.InvariantCulture) : 0;
                var p_26 = pozycjeSzczegolowe.P_26 != null ? decimal.Parse(pozycjeSzczegolowe.P_26, CultureInfo.InvariantCulture) : 0;
                var p_27 = pozycjeSzczegolowe.P_27 != null ? decimal.Parse(pozycjeSzczegolowe.P_27, CultureInfo.InvariantCulture) : 0;
                var p_28 = pozycjeSzczegolowe.P_28 != null ? decimal.Parse(pozycjeSzczegolowe.P_28, CultureInfo.InvariantCulture) : 0;
                var p_29 = pozycjeSzczegolowe.P_29 != null ? decimal.Parse(pozycjeSzczegolowe.P_29, CultureInfo.InvariantCulture) : 0;
                var p_30 = pozycjeSzczegolowe.P_30 != null ? decimal.Parse(pozycjeSzczegolowe.P_30, CultureInfo.InvariantCulture) : 0;
                var p_31 = pozycjeSzczegolowe.P_31 != null ? decimal.Parse(pozycjeSzczegolowe.P_31, CultureInfo.InvariantCulture) : 0;
                var p_32 = pozycjeSzczegolowe.P_32 != null ? decimal.Parse(pozycjeSzczegolowe.P_32, CultureInfo.InvariantCulture) : 0;
                var p_33 = pozycjeSzczegolowe.P_33 != null ? decimal.Parse(pozycjeSzczegolowe.P_33, CultureInfo.InvariantCulture) : 0;
                var p_34 = pozycjeSzczegolowe.P_34 != null ? decimal.Parse(pozycjeSzczegolowe.P_34, CultureInfo.InvariantCulture) : 0;
                var p_35 = pozycjeSzczegolowe.P_35 != null ? decimal.Parse(pozycjeSzczegolowe.P_35, CultureInfo.InvariantCulture) : 0; // > 0
                var p_36 = pozycjeSzczegolowe.P_36 != null ? decimal.Parse(pozycjeSzczegolowe.P_36, CultureInfo.InvariantCulture) : 0; // > 0

                var p_39 = pozycjeSzczegolowe.P_39 != null ? decimal.Parse(pozycjeSzczegolowe.P_39, CultureInfo.InvariantCulture) : 0; // > 0
                var p_41 = pozycjeSzczegolowe.P_41 != null ? decimal.Parse(pozycjeSzczegolowe.P_41, CultureInfo.InvariantCulture) : 0;
                var p_42 = pozycjeSzczegolowe.P_42 != null ? decimal.Parse(pozycjeSzczegolowe.P_42, CultureInfo.InvariantCulture) : 0;
                var p_43 = pozycjeSzczegolowe.P_43 != null ? decimal.Parse(pozycjeSzczegolowe.P_43, CultureInfo.InvariantCulture) : 0;
                var p_44 = pozycjeSzczegolowe.P_44 != null ? decimal.Parse(pozycjeSzczegolowe.P_44, CultureInfo.InvariantCulture) : 0;
                var p_45 = pozycjeSzczegolowe.P_45 != null ? decimal.Parse(pozycjeSzczegolowe.P_45, CultureInfo.InvariantCulture) : 0;
                var p_46 = pozycjeSzczegolowe.P_46 != null ? decimal.Parse(pozycjeSzczegolowe.P_46, CultureInfo.InvariantCulture) : 0;
                var p_47 = pozycjeSzczegolowe.P_47 != null ? decimal.Parse(pozycjeSzczegolowe.P_47, CultureInfo.InvariantCulture) : 0;

                var p_49 = pozycjeSzczegolowe.P_49 != null ? decimal.Parse(pozycjeSzczegolowe.P_49, CultureInfo.InvariantCulture) : 0;
                var p_50 = pozycjeSzczegolowe.P_50 != null ? decimal.Parse(pozycjeSzczegolowe.P_50, CultureInfo.InvariantCulture) : 0;
                var p_52 = pozycjeSzczegolowe.P_52 != null ? decimal.Parse(pozycjeSzczegolowe.P_52, CultureInfo.InvariantCulture) : 0; // generowany na podstawie wcześniej zadeklarowanej nadwyżki podatku naliczonego nad należnym, kredyty walutowe
                var p_54 = pozycjeSzczegolowe.P_54 != null ? decimal.Parse(pozycjeSzczegolowe.P_54, CultureInfo.InvariantCulture) : 0; // zwrot VAT
                ///Pole P_37 Należny VAT, pole P_38 Podatek należny
                var p_37 = p_10 + p_11 + p_13 + p_15 + p_17 + p_19 + p_21 + p_22 + p_23 + p_25 + p_27 + p_29 + p_31;
                // Example: P_10 = 100, P_11 = 50 and P_31 = 20, with the rest empty, give P_37 =
                // "170".
                pozycjeSzczegolowe.P_37 = p_37.ToString(CultureInfo.InvariantCulture);

                var p_38Calc = p_16 + p_18 + p_20 + p_24 + p_26 + p_28 + p_30 + p_32 + p_33 + p_34 - p_35 - p_36; //wyliczamy tak jak w formularzu od razu odejmując wartości na korektach z kolumn 35 i 36
                // Example: P_16 = 230, P_20 = 115 and P_35 = 30 give P_38 = "315".
                pozycjeSzczegolowe.P_38 = p_38Calc.ToString(CultureInfo.InvariantCulture);

                /// Pole P_48 Odliczenia    
                decimal p_48 = 0;
                // P_48 is written only when at least one of the listed positions exists; otherwise
                // it stays null, while p_48 = 0 still feeds the steps below. Example: P_39 = 50
                // and P_41 = 200 give P_48 = 250.
                if (pozycjeSzczegolowe.P_39 != null || pozycjeSzczegolowe.P_41 != null || pozycjeSzczegolowe.P_43 != null || pozycjeSzczegolowe.P_44 != null || pozycjeSzczegolowe.P_45 != null || pozycjeSzczegolowe.P_46 != null || pozycjeSzczegolowe.P_47 != null)
                {
                    p_48 = p_39 + p_41 + p_43 + p_44 + p_45 + p_46 + p_47;
                    pozycjeSzczegolowe.P_48 = p_48.ToString(CultureInfo.InvariantCulture);
                }

                //Pole P_49 Korekta podatku naliczonego od nabyć oraz zwrotów różnicy podatku    
                if ((p_38Calc - p_48) <= 0)
                {
                    // P_49 is capped to the tax left after deductions. With nothing left it
                    // becomes 0; above the remainder it is cut down to it; otherwise the stored
                    // value stays as it was. Example: P_38 = 1000, P_48 = 300 and P_49 = 800 give
                    // P_49 = 700.
                    p_49 = 0;
                    pozycjeSzczegolowe.P_49 = p_49.ToString(CultureInfo.InvariantCulture);
                }
                else if (p_49 > (p_38Calc - p_48))
                {
                    p_49 = (p_38Calc - p_48);
                    pozycjeSzczegolowe.P_49 = p_49.ToString(CultureInfo.InvariantCulture);
                }

                //Pole P_50 Załącznik nr 2 do rozdziału 6 ustawy
                if ((p_38Calc - p_48 - p_49) <= 0)
                {
                    // P_50 is capped the same way against what remains after P_49. Continuing the
                    // example, 1000 − 300 − 700 = 0, so P_50 becomes 0.
                    p_50 = 0;
                    pozycjeSzczegolowe.P_50 = p_50.ToString(CultureInfo.InvariantCulture);
                }
                else if (p_50 > (p_38Calc - p_48 - p_49))
                {
                    p_50 = (p_38Calc - p_48 - p_49);
                    pozycjeSzczegolowe.P_50 = p_50.ToString(CultureInfo.InvariantCulture);
                }

                //Pole P_51 Podatek należny do wpłaty
                decimal p_51 = Math.Max(p_38Calc - p_48 - p_49 - p_50, 0);
                // Math.Max keeps P_51 at 0 or above. In the example it is 0; with P_49 = 100 and
                // P_50 empty it would be 1000 − 300 − 100 = 600.
                pozycjeSzczegolowe.P_51 = p_51.ToString(CultureInfo.InvariantCulture);

                //Pole P_52 Kwota wpłacona w terminie lub złożona przez NIP-4
                if ((p_38Calc - p_48) > 0 || p_52 < 0)
                {
                    // P_52 survives only when deductions cover the tax and it isn't negative.
                    // Otherwise it is removed from the XML and counts as 0 in P_53.
                    p_52 = 0;
                    pozycjeSzczegolowe.P_52 = null;
                }

                //Pole P_53 Kwota zwiększenia z uwagi na zwrot 
                decimal p_53 = 0;
                if ((p_48 - p_38Calc) >= 0)
                {
                    // P_53 applies only when deductions reach or exceed the tax. Example: P_38 =
                    // 200, P_48 = 500 and P_52 = 100 give 300 + 100 = 400. With P_48 below P_38 it
                    // stays 0.
                    p_53 = (p_48 - p_38Calc) + p_52;
                }
                // P_53 is written on every path through this method, as "0" when there is no
                // excess.
                pozycjeSzczegolowe.P_53 = p_53.ToString(CultureInfo.InvariantCulture);

                //Pole P_54 Kwota zwrotu   
                if (p_53 <= 0)
                {
                    // P_54 is dropped when there is no excess. A positive P_54 is capped to P_53,
                    // and a zero or negative one stays as stored. Example: P_53 = 400 and P_54 =
                    // 500 give P_54 = 400.
                    p_54 = 0;
                    pozycjeSzczegolowe.P_54 = null;
                }
                else if (p_54 > 0)
                {
                    p_54 = Math.Min(p_54, p_53);
                    pozycjeSzczegolowe.P_54 = p_54.ToString(CultureInfo.InvariantCulture);
                }

                /// Pole P_56 Zaznaczyć właściwe pole X w celu złożenia wniosku o zwrot metodą elektroniczną na wskazany rachunek   
                if (p_54 > 0)
                {
                    // A positive refund selects the P_56 choice element and sets it to 1.
                    // Otherwise Item is left as it was.
                    pozycjeSzczegolowe.ItemElementName = ItemChoiceType.P_56;
                    pozycjeSzczegolowe.ItemSpecified = true;
                    pozycjeSzczegolowe.Item = 1;
                }

                //Pole P_62 Wartość zwiększenia z uwagi na zwrot
                decimal p_62 = 0;
                if (pozycjeSzczegolowe.P_53 != null || pozycjeSzczegolowe.P_54 != null)
                {
                    // P_62 is the excess left after the refund. Example: P_53 = 400 and P_54 = 150
                    // give P_62 = 250; without a refund p_54 is 0 and P_62 equals P_53.
                    p_62 = p_53 - p_54;
                    pozycjeSzczegolowe.P_62 = p_62.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    pozycjeSzczegolowe.P_62 = "0";
                }
            }
        }

        /// <summary>
        /// Writes a value into the declaration property named "P_" plus the field number, by
        /// reflection and as an invariant-culture string, and sets the matching Specified property
        /// when the type has one. A number with no such property adds a note and writes nothing.
        /// Assignment errors are caught and noted, so one bad field doesn't stop the rest.
        /// </summary>
        private void UstawWartoscPola(JPKDeklaracjaPozycjeSzczegolowe poz, int numerPolaInt, decimal wartosc, List<string> bledyIUwagi)
        {
            string nazwaWlasciwosci = "P_" + numerPolaInt.ToString();
            string nazwaWlasciwosciSpecified = nazwaWlasciwosci + "Specified";

            PropertyInfo wlasciw = poz.GetType().GetProperty(nazwaWlasciwosci);
            PropertyInfo wlasciwSpecified = poz.GetType().GetProperty(nazwaWlasciwosciSpecified);
            if (wlasciw == null)
            {
                bledyIUwagi.Add("Nie można odnaleźć wartości w pliku XML dla pola: " + numerPolaInt.ToString());
            }
            else
            {
                try
                {
                    // With rounding on, the value is converted to int, which drops any fraction;
                    // the caller has already rounded it. A value beyond the int range throws
                    // OverflowException, and the catch turns it into a note. Example: 1235m is
                    // written as "1235", and without rounding 1234.56m stays "1234.56".
                    if (czyZaokraglacVat7)
                    {
                        wlasciw.SetValue(poz, ((int)wartosc).ToString(CultureInfo.InvariantCulture), null);                        
                    }
                    else
                    {
                        wlasciw.SetValue(poz, wartosc.ToString(CultureInfo.InvariantCulture), null);                        
                    }
                }
                catch (Exception ex)
                {
                    bledyIUwagi.Add("Nie można przypisać wartości: " + wartosc.ToString() + " do pola: " + numerPolaInt.ToString() + "; błąd: " + ex.Message);
                }
                // Specified is set even when the value assignment above failed.
                if (wlasciwSpecified != null)
                {
                    try
                    {
                        wlasciwSpecified.SetValue(poz, true, null);
                    }
                    catch (Exception ex)
                    {
                        bledyIUwagi.Add("Nie można ustawić informacji o istnieniu wartości pola dla pola: " + numerPolaInt.ToString() + "; błąd: " + ex.Message);
                    }
                }
            }
        }

        private JPKEwidencja Ewidencja(List<string> bledyIUwagi)
        {
            // Builds the sales and purchase register from the same kind of collective sums as the
            // declaration. Each sum-type field numbered 10–36 adds amounts to sales rows and other
            // positive numbers add to purchase rows, with one row per source document. Afterwards
            // zero rows are dropped, rows are renumbered, and control totals are set from the row
            // count and the VAT amounts of fields whose kind is Vat.
            JPKEwidencja ewidencja = new JPKEwidencja();

            List<JPKSprzedazIdDanych> sprzedaze = new List<JPKSprzedazIdDanych>();
            List<JPKZakupIdDanych> zakupy = new List<JPKZakupIdDanych>();

            DataSet pozSchemat = new DataSet();
            FKFormularzePodatkowePozDef.DajWszystkoDlaFormularzaOkresO(okres.okresO, formularzJpkVat.symbDeklaracji, formularzJpkVat.rok.Value, formularzJpkVat.numerWzoru.Value, pozSchemat);
            var definicjaPol = pozSchemat.Tables[0].Rows.Cast<DataRow>().Select(row =>
            {
                return FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(row);
            }).ToArray();
            // Same single-template rule as in DeklaracjaPozycjeSzczegolowe. On failure the
            // register comes back empty, with no SprzedazCtrl or ZakupCtrl, and the note names the
            // form.
            FKVatSumyWzorzec[] wzorceSumyZbiorczejUsedInDefinicja = DajUzyteWzorceSumZbiorczychWPozycjach(definicjaPol);
            if (wzorceSumyZbiorczejUsedInDefinicja.Length == 0)
            {
                bledyIUwagi.Add("Brak definicji wartości dla pól formularza: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularzJpkVat, false) + ". Proszę uzupełnić definicję pól.");
                return ewidencja;
            }
            else if (wzorceSumyZbiorczejUsedInDefinicja.Length > 1)
            {
                bledyIUwagi.Add("Błędna definicja wartości dla pól formularza: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularzJpkVat, false) + ". Definicja pól zawiera wartości sum zbiorczych z róznych wzorców. Proszę poprawić definicję pól.");
                return ewidencja;
            }
            var wzorzecSumyVatPozSchemat = wzorceSumyZbiorczejUsedInDefinicja[0];
            
            DSSumyZbiorczeVATWybor wybVatSumDS = new DSSumyZbiorczeVATWybor();
            CntrlZarzadzanieRaportami cntrlZarzadzanieRaportami = new CntrlZarzadzanieRaportami(upr, okres);
            cntrlZarzadzanieRaportami.DajVatSumyDSWybor(wzorzecSumyVatPozSchemat.okresO.Value, wybVatSumDS);

            ParametrySumyZbiorczeVAT parametrySum = new ParametrySumyZbiorczeVAT();
            parametrySum.WzorzecSumyVAT = wzorzecSumyVatPozSchemat;
            parametrySum.OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy;
            parametrySum.OkresOkres = OkresVATOkresEnum.Miesiac;
            parametrySum.OkresMiesiacOd = this.rokMiesiac;
            parametrySum.OkresMiesiacDo = this.rokMiesiac;
            parametrySum.StatusDokumentow = new StatusDokumentowEnum[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety };
            parametrySum.WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie;

            DSEwidencjaVAT dsEwidencjaVAT = new DSEwidencjaVAT();
            DSSumyZbiorczeVAT dsSumyZbiorczeVAT = new DSSumyZbiorczeVAT();
            CntrlEwidencjaVAT cntrlEw = new CntrlEwidencjaVAT(upr, okres);
            cntrlEw.DajDaneSumyZbiorczeVAT(parametrySum, dsEwidencjaVAT);
            cntrlEw.UtworzKolumnyWartosciSumyZbiorczeVAT(parametrySum, dsSumyZbiorczeVAT);
            // The last argument is true here but false in DeklaracjaPozycjeSzczegolowe. The row
            // builders below read dsSumyZbiorczeVAT.ZrodlaDanych, the per-document entries behind
            // each sum.
            cntrlEw.OdswiezWartosciZDanychSumyZbiorczeVAT(parametrySum, dsEwidencjaVAT, dsSumyZbiorczeVAT, true, true);
            // Control totals for the two registers. Only fields whose value kind is Vat add to
            // them.
            decimal sumPodatekNalezny = 0;
            decimal sumPodatekNaliczony = 0;

            //Liczymy wartości pól
            foreach (var defPola in definicjaPol)
            {
                //wartość na podstawie typu sumy zbiorczej (bez definicji w Excelu)
                if (TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString()) == TypWartosciPozDefEnum.SumaZbiorcza && defPola.rokObOd.HasValue && defPola.mcObOd.HasValue && !string.IsNullOrEmpty(defPola.wzorzecSumyVat) && !string.IsNullOrEmpty(defPola.sySumyVat))
                {
                    // The row lookup follows the same rules as in DeklaracjaPozycjeSzczegolowe:
                    // either the full key with CustLpPrezentacji 0, or the first row whose rates
                    // all lie within the chosen set.
                    DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej = null;
                    if (!defPola.lpSumyWgStawek.HasValue)
                    {
                        wartoscSumyZbiorczej = dsSumyZbiorczeVAT.FKVatSumy.FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd((short)defPola.okresO.Value, 0,
                            defPola.sySumyVat, defPola.wzorzecSumyVat, (short)defPola.mcObOd.Value, (short)defPola.rokObOd.Value);
                    }
                    else
                    {
                        DSSumyZbiorczeVATWybor.FKRejVatSumyStawkiRow wybraneStawkiSumyRow = wybVatSumDS.FKRejVatSumyStawki.FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVatLpSumyWgStawek((short)defPola.okresO.Value, (short)defPola.rokObOd.Value, (short)defPola.mcObOd.Value, defPola.wzorzecSumyVat, defPola.sySumyVat, (short)defPola.lpSumyWgStawek.Value);
                        // A field without chosen rates adds a note and is skipped; the remaining
                        // fields still run.
                        if (wybraneStawkiSumyRow == null) { bledyIUwagi.Add("Nie odnaleziono wybranych stawek VAT dla pola: " + defPola.numerPola + " - " + defPola.opisPola); continue; }
                        var stawkiVat = wybraneStawkiSumyRow.WybraneStawkiVat.Split('|');
                        wartoscSumyZbiorczej = dsSumyZbiorczeVAT.FKVatSumy.Where(sumaRow =>
                        {
                            return sumaRow.OkresO == defPola.okresO.Value && sumaRow.RokObOd == defPola.rokObOd.Value && sumaRow.McObOd == defPola.mcObOd.Value && sumaRow.WzorzecSumyVat == defPola.wzorzecSumyVat && sumaRow.SySumyVat == defPola.sySumyVat && !String.IsNullOrEmpty(sumaRow.CustPozVat);
                        }).Select(sumaRow =>
                        {
                            return new { sumaRow = sumaRow, stawkiSumy = sumaRow.CustPozVat.Split('|') };
                        }).Where(a =>
                        {
                            return a.stawkiSumy.Intersect(stawkiVat).Count() == a.stawkiSumy.Length;
                        }).Select(a => a.sumaRow).FirstOrDefault();
                    }
                    if (wartoscSumyZbiorczej != null)
                    {
                        // Int32.Parse throws on a non-numeric numerPola, which ends the whole
                        // build, whereas the declaration only notes it. A field number of 0 or
                        // less is skipped silently, and a matched sum with no value column for the
                        // month adds a note.
                        int numerKolumnyJPK = WyznaczNumerKolumnyJPK(defPola.numerPola);
                        var wartosciPozDef = RdWartosciPozDefEnumParser.Parse(defPola.rdWartosci.ToString());
                        var nazwaKolumnySumyZbiorczej = DajSymbolNettoVatBruttoSumyZbiorcze(wartosciPozDef);                        
                        var kolumnaZbiorczaSumyVat = cntrlEw.DajKolumneZWartosciaSumyZbiorczej(dsSumyZbiorczeVAT, rokMiesiac.JakoPrzedzialCzasu(), nazwaKolumnySumyZbiorczej);
                        //Tutaj tworzone są dane de facto dla pliku 
                        if (numerKolumnyJPK > 0)
                        {
                            if (kolumnaZbiorczaSumyVat != null)
                            {
                                // Numbers 10–36 are sales columns and any other positive number is
                                // a purchase column. K_35 and K_36 reduce PodatekNalezny, the same
                                // way P_38 subtracts P_35 and P_36.
                                if (numerKolumnyJPK >= 10 && numerKolumnyJPK <= 36) // Pola Ewidencj sprzedaży
                                {
                                    // The returned amount is the total of this field's document
                                    // shares. Netto and Brutto fields fill columns but don't
                                    // change the control total.
                                    var sumaZWiersza = StworzWierszeSprzedazy(numerKolumnyJPK, wartoscSumyZbiorczej, dsSumyZbiorczeVAT, kolumnaZbiorczaSumyVat.ColumnName, sprzedaze, bledyIUwagi);
                                    if (wartosciPozDef == RdWartosciPozDefEnum.Vat)
                                    {
                                        if (numerKolumnyJPK != 35 && numerKolumnyJPK != 36)
                                            sumPodatekNalezny += sumaZWiersza;
                                        else
                                            sumPodatekNalezny -= sumaZWiersza;
                                    }
                                }
                                else //Pola Ewidencji zakupu
                                {
                                    var sumaZWiersza = StworzWierszeZakupu(numerKolumnyJPK, wartoscSumyZbiorczej, dsSumyZbiorczeVAT, kolumnaZbiorczaSumyVat.ColumnName, zakupy, bledyIUwagi);
                                    if (wartosciPozDef == RdWartosciPozDefEnum.Vat)
                                    {
                                        sumPodatekNaliczony += sumaZWiersza;
                                    }
                                }
                            }
                            else
                            {
                                bledyIUwagi.Add("Nie udało się odnaleźć wartości sumy zbiorczej dla pola: " + defPola.numerPola + " - " + defPola.opisPola + " w okresie: " + rokMiesiac.ToString() + " i rodzaju wartości: " + wartosciPozDef.ToString());
                            }
                        }
                    }
                }                
            }

            //Usuwamy wiersze z wszystkimi 0
            for (var i = sprzedaze.Count - 1; i >= 0; i--)
            {
                // Walking backwards keeps the indices of rows not yet visited valid after
                // RemoveAt. A row goes when every sales column is unspecified or 0, for example a
                // document whose +100 and −100 shares cancel in one column.
                if (CzyWierszZerowy(sprzedaze[i].SprzedazWiersz))
                {
                    sprzedaze.RemoveAt(i);
                }
            }
            for (var i = zakupy.Count - 1; i >= 0; i--)
            {
                // Purchase rows are tested on K_40–K_47 only.
                if (CzyWierszZerowy(zakupy[i].ZakupWiersz))
                {
                    zakupy.RemoveAt(i);
                }
            }
            
            //Uzupełniamy numery kolejne wierszy ewidencji
            for (int i = 0; i < sprzedaze.Count; i++)
            {
                // Renumbering after removal makes LpSprzedazy run 1..n without gaps and overwrites
                // the numbers given at creation. Example: rows 1, 2 and 3 with row 2 removed
                // become 1 and 2.
                sprzedaze[i].SprzedazWiersz.LpSprzedazy = (i + 1).ToString(CultureInfo.InvariantCulture);
            }
            for (int i = 0; i < zakupy.Count; i++)
            {
                zakupy[i].ZakupWiersz.LpZakupu = (i + 1).ToString(CultureInfo.InvariantCulture);
            }

            //Uzupełniamy obiekt JPKEwidencji
            if (sprzedaze.Count > 0)
            {
                // PodatekNalezny also counted the VAT shares of removed rows. Since each column of
                // such a row totals 0, their net effect on the sum is 0.
                ewidencja.SprzedazWiersz = sprzedaze.Select(s => s.SprzedazWiersz).ToArray();
                ewidencja.SprzedazCtrl = new JPKEwidencjaSprzedazCtrl();
                ewidencja.SprzedazCtrl.LiczbaWierszySprzedazy = ewidencja.SprzedazWiersz.Length.ToString(CultureInfo.InvariantCulture);
                ewidencja.SprzedazCtrl.PodatekNalezny = sumPodatekNalezny;
            }
            else
            {
                // With no rows the control element is still written, with count "0" and tax 0;
                // ZakupCtrl is handled the same way below.
                ewidencja.SprzedazCtrl = new JPKEwidencjaSprzedazCtrl();
                ewidencja.SprzedazCtrl.LiczbaWierszySprzedazy = "0";
                ewidencja.SprzedazCtrl.PodatekNalezny = 0;
            }
            if (zakupy.Count >0)
            {
                ewidencja.ZakupWiersz = zakupy.Select(z => z.ZakupWiersz).ToArray();
                ewidencja.ZakupCtrl = new JPKEwidencjaZakupCtrl();
                ewidencja.ZakupCtrl.LiczbaWierszyZakupow = ewidencja.ZakupWiersz.Length.ToString(CultureInfo.InvariantCulture);
                ewidencja.ZakupCtrl.PodatekNaliczony = sumPodatekNaliczony;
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
        /// Adds one field's amounts to sales rows. For each source entry behind the matched sum row
        /// (same key, presentation number and value column), it finds or creates the row for the
        /// entry's document and adds the entry's WartoscDoSumy to K_&lt;column&gt;. A new row gets
        /// dates, document number and type, and contractor name and number; an existing row only
        /// receives amounts. The document's markers are then applied, and the total of the added
        /// shares is returned.
        /// </summary>
        private decimal StworzWierszeSprzedazy(int numerKolumnyJPK /*od 10 - 36*/, DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej, DSSumyZbiorczeVAT dsSumyZbiorcze, string nzKolumnySumyZbiorczej, List<JPKSprzedazIdDanych> sprzedaze, List<string> bledyIUwagi)
        {
            decimal sumaWSprzedazyZWiersza = 0;
            var sumyZbiorczeDlaPola = dsSumyZbiorcze.ZrodlaDanych.Where(z => z.OkresO == wartoscSumyZbiorczej.OkresO
            && z.RokObOd == wartoscSumyZbiorczej.RokObOd && z.McObOd == wartoscSumyZbiorczej.McObOd
            && z.WzorzecSumyVat == wartoscSumyZbiorczej.WzorzecSumyVat && z.SySumyVat == wartoscSumyZbiorczej.SySumyVat
            && z.CustLpPrezentacji == wartoscSumyZbiorczej.CustLpPrezentacji && z.CustNazwaKolumnyWartosciDtFKVatSumy == nzKolumnySumyZbiorczej);

            foreach (var suma in sumyZbiorczeDlaPola)
            {
                var dokument = suma.DaneDokumentyRow;

                // Rows are matched by KluczDokumentu.Equals in a linear search of the list, so two
                // fields that hit one document share a single row.
                KluczDokumentu kluczDok = new KluczDokumentu(dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);
                var sprzedaz = sprzedaze.FirstOrDefault(s => kluczDok.Equals(s.KluczDokumentu));
                JPKEwidencjaSprzedazWiersz sprzedazWiersz;
                if (sprzedaz == null)
                {
                    sprzedazWiersz = new JPKEwidencjaSprzedazWiersz();
                    sprzedaz = new JPKSprzedazIdDanych();
                    sprzedaze.Add(sprzedaz);
                    sprzedaz.IdDanych = dokument.IdDanych;
                    sprzedaz.KluczDokumentu = kluczDok;
                    sprzedaz.SprzedazWiersz = sprzedazWiersz;
                    // A provisional number; Ewidencja renumbers the rows after removing zero rows.
                    sprzedazWiersz.LpSprzedazy = sprzedaze.Count.ToString(CultureInfo.InvariantCulture);
                    sprzedazWiersz.DataWystawienia = dokument.DokDtWys;
                    // DataSprzedazy is written only when it exists and differs from the issue
                    // date.
                    if (!dokument.IsDokDtSpNull() && dokument.DokDtSp != dokument.DokDtWys)
                    {
                        sprzedazWiersz.DataSprzedazy = dokument.DokDtSp;
                        sprzedazWiersz.DataSprzedazySpecified = true;
                    }
                    sprzedazWiersz.DowodSprzedazy = dokument.DokNr;
                    TDowoduSprzedazy tDowodu;
                    // RodzajFaktury must parse as a TDowoduSprzedazy member, with case respected.
                    // Otherwise no type is written and no note is added.
                    if (!string.IsNullOrWhiteSpace(dokument.RodzajFaktury) && Enum.TryParse(dokument.RodzajFaktury, out tDowodu))
                    {
                        sprzedazWiersz.TypDokumentu = tDowodu;
                        sprzedazWiersz.TypDokumentuSpecified = true;
                    }

                    if (dokument.JakKth == "L") //leciwy kontrahent
                    {
                        // For "L" the contractor dictionary is searched by SySlow and Analityka.
                        // Any other JakKth value uses the per-document contractor copy found by
                        // the document key.
                        DSXSlKth.XSlKthRow kth = dsXSlKth.XSlKth.FindBySySlowSyKth(dokument.SySlow, dokument.Analityka);
                        if (kth == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        }
                        else
                        {
                            sprzedazWiersz.NazwaKontrahenta = DajNazwePelnaFirmy(kth.NaKth1, kth.NaKth2, kth.NaKth3, kth.NaKth4, kth.NaKth5, kth.NaKth6);
                            // zamiastBrakNIP stays null for a contractor with no legal form, an
                            // unknown form or a form with OsobaPrawna true. An empty result then
                            // reaches the blank check below, which still writes BrakNIP and adds a
                            // note.
                            string zamiastBrakNIP = null;
                            if (!kth.IsSyFormyPrawNull() && !string.IsNullOrEmpty(kth.SyFormyPraw))
                            {
                                var formaPrawna = dsFormyPrawne.XFormyPrawne.FindBySyFormyPraw(kth.SyFormyPraw);
                                if (formaPrawna != null && !formaPrawna.OsobaPrawna)
                                {
                                    zamiastBrakNIP = BrakNIP;
                                }
                            }
                            // The country code is stored upper-cased, and only when it isn't
                            // "PLN". DajNumerNIP still gets the code as stored.
                            if (!kth.IsSyKrajNull() && kth.SyKraj.ToUpper() != "PLN")
                            {
                                sprzedazWiersz.KodKrajuNadaniaTIN = kth.SyKraj.ToUpper();
                            }
                            try
                            {
                                // An empty NIP falls back to NIPKlucz, and NIPUE is passed as the
                                // EU number. Any exception from the conversion is replaced by one
                                // naming the contractor, and nothing in this class catches it
                                // before TworzFormularz, so the whole build fails.
                                sprzedazWiersz.NrKontrahenta = DajNumerNIP(PierwszaNiepusta(kth.NIP, kth.NIPKlucz), kth.NIPUE, kth.IsSyKrajNull() ? null : kth.SyKraj, zamiastBrakNIP);
                            }
                            catch
                            {
                                //wyjatek ze w danych kontrahenta jest bledny NIP
                                throw new Exception("Błędny numer NIP lub NIPUE kontrahenta: '" + sprzedazWiersz.NazwaKontrahenta + "' o numerze " + dokument.SySlow + ":" + dokument.Analityka);
                            }
                            if (string.IsNullOrWhiteSpace(sprzedazWiersz.NazwaKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                            }
                            if (string.IsNullOrWhiteSpace(sprzedazWiersz.NrKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                                sprzedazWiersz.NrKontrahenta = BrakNIP;
                            }
                        }
                    }
                    else //nowy kontrahent
                    {
                        // For the per-document copy, the NIP and EU-number arguments both get the
                        // first non-empty of NIP and NIPKlucz, and BrakNIP is passed as the
                        // fallback. Conversion errors aren't rewrapped here.
                        DSFKDokKontrahenci.FKDokKontrahenciRow kth = dsDokKth.FKDokKontrahenci.FindByOkresORokMiesDowodNrDokLp(
                            dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);
                        if (kth == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        }
                        else
                        {
                            sprzedazWiersz.NazwaKontrahenta = DajNazwePelnaFirmy(kth.NaKth1, kth.NaKth2, kth.NaKth3, kth.NaKth4);
                            if (!string.IsNullOrWhiteSpace(kth.SyKraj) && kth.SyKraj.ToUpper() != "PLN")
                            {
                                sprzedazWiersz.KodKrajuNadaniaTIN = kth.SyKraj.ToUpper();
                            }
                            sprzedazWiersz.NrKontrahenta = DajNumerNIP(PierwszaNiepusta(kth.NIP, kth.NIPKlucz), PierwszaNiepusta(kth.NIP, kth.NIPKlucz), kth.SyKraj, BrakNIP);
                            if (string.IsNullOrWhiteSpace(sprzedazWiersz.NazwaKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                            }
                            if (string.IsNullOrWhiteSpace(sprzedazWiersz.NrKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                                sprzedazWiersz.NrKontrahenta = BrakNIP;
                            }
                        }
                    }
                }
                else
                {
                    sprzedazWiersz = sprzedaz.SprzedazWiersz;
                }

                // The column is found by name, so numerKolumnyJPK 19 addresses K_19 and
                // K_19Specified. The getter's result is unboxed as decimal, so the column property
                // must be decimal.
                var nazwaPolaWartosci = "K_" + numerKolumnyJPK.ToString();
                var nazwaPolaWartosciSpecified = nazwaPolaWartosci + "Specified";
                PropertyInfo wlasciw = sprzedazWiersz.GetType().GetProperty(nazwaPolaWartosci);
                PropertyInfo wlasciwSpecified = sprzedazWiersz.GetType().GetProperty(nazwaPolaWartosciSpecified);
                // Sales rows add the document's share (WartoscDoSumy) to the column, as the control
                // total at line 956 does.
                decimal wartoscPola = (decimal)wlasciw.GetValue(sprzedazWiersz, null) + suma.WartoscDoSumy;
                wlasciw.SetValue(sprzedazWiersz, wartoscPola, null);
                if (wlasciwSpecified != null)
                {
                    wlasciwSpecified.SetValue(sprzedazWiersz, true, null);
                }
                sumaWSprzedazyZWiersza += suma.WartoscDoSumy;

                //Znaczniki VAT
                if (dsDokZnacznikiOpisSprzedaz.FKDokZnaczniki.Where(z => z.OkresO == dokument.OkresO && z.Rok == dokument.Rok && z.Mies == dokument.Mies
                    && z.DowodNr == dokument.DowodNr && z.DokLp == dokument.DokLp && z.ZnacznikiSymb == "ZD").Select(z => z.ZnacznikiSymb).Any())
                {
                    // The ZD marker flags the row as a tax-base correction, which later makes
                    // WyliczKolumnyDeklaracjiKorPodstOpodArt89aUst1 count its negative K_15–K_20
                    // amounts. The payment-term date goes into Item as TerminPlatnosci when the
                    // column total so far is negative and as DataZaplaty otherwise. This runs for
                    // each entry, so the last entry for the row decides.
                    sprzedazWiersz.KorektaPodstawyOpodt = 1;
                    sprzedazWiersz.KorektaPodstawyOpodtSpecified = true;
                    if (!dokument.IsDokTermZaplNull())
                    {
                        sprzedazWiersz.ItemSpecified = true;
                        sprzedazWiersz.Item = dokument.DokTermZapl;
                        if (wartoscPola < 0)
                            sprzedazWiersz.ItemElementName = ItemChoiceType1.TerminPlatnosci;
                        else
                            sprzedazWiersz.ItemElementName = ItemChoiceType1.DataZaplaty;
                    }
                }

                // GTU_S and PROC_S symbols for this document set sbyte 1 on the property of the
                // same name. Union compares DataRow objects by reference, so rows from the two
                // datasets never merge. The loop runs again for each entry and field, which only
                // sets the same flags again.
                foreach (var znacznik in (from z in dsDokZnacznikiGTUSprzedaz.FKDokZnaczniki.Union(dsDokZnacznikiProcedurySprzedaz.FKDokZnaczniki)
                                        where z.OkresO == dokument.OkresO && z.Rok == dokument.Rok && z.Mies == dokument.Mies
                                          && z.DowodNr == dokument.DowodNr && z.DokLp == dokument.DokLp
                                          select z.ZnacznikiSymb).ToArray())
                {
                    // Two stored symbols are mapped to differently named properties, and every
                    // other symbol is used as the property name unchanged. A symbol with no
                    // property, or one without a Specified pair, only adds a note.
                    var nzn = znacznik == "B_MPV_PROW" ? "B_MPV_PROWIZJA" : (znacznik == "B_SPV_DOST" ? "B_SPV_DOSTAWA" : znacznik);
                    var znacznikNazwaPole = nzn + "Specified";
                    PropertyInfo wlZnacznik = sprzedazWiersz.GetType().GetProperty(nzn);
                    PropertyInfo wlZnacznikSpecified = sprzedazWiersz.GetType().GetProperty(znacznikNazwaPole);
                    if (wlZnacznik == null)
                    {
                        bledyIUwagi.Add("Nie odnaleziono właściwości dla znacznika: " + nzn);
                    }
                    else
                    {
                        wlZnacznik.SetValue(sprzedazWiersz, (sbyte)1, null);
                        if (wlZnacznikSpecified == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono właściwości Specified dla znacznika: " + nzn);
                        }
                        else
                        {
                            wlZnacznikSpecified.SetValue(sprzedazWiersz, true, null);
                        }
                    }
                }
            }

            // Ewidencja adds this total to the control sum, or subtracts it for columns 35 and 36.
            return sumaWSprzedazyZWiersza;
        }

        /// <summary>
        /// Purchase counterpart of StworzWierszeSprzedazy. It uses the same source selection and
        /// per-document row merging, takes DataZakupu from the issue date and DataWplywu from the
        /// receipt date, and applies only PROC_Z markers. It sets no correction flag or payment
        /// date, and NIP conversion errors pass through unchanged.
        /// </summary>
        private decimal StworzWierszeZakupu(int numerKolumnyJPK, DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej, DSSumyZbiorczeVAT dsSumyZbiorcze, string nzKolumnySumyZbiorczej, List<JPKZakupIdDanych> zakupy, List<string> bledyIUwagi)
        {
            decimal sumaWZakupieZWiersza = 0;
            var sumyZbiorczeDlaPola = dsSumyZbiorcze.ZrodlaDanych.Where(z => z.OkresO == wartoscSumyZbiorczej.OkresO
            && z.RokObOd == wartoscSumyZbiorczej.RokObOd && z.McObOd == wartoscSumyZbiorczej.McObOd
            && z.WzorzecSumyVat == wartoscSumyZbiorczej.WzorzecSumyVat && z.SySumyVat == wartoscSumyZbiorczej.SySumyVat
            && z.CustLpPrezentacji == wartoscSumyZbiorczej.CustLpPrezentacji && z.CustNazwaKolumnyWartosciDtFKVatSumy == nzKolumnySumyZbiorczej);

            foreach (var suma in sumyZbiorczeDlaPola)
            {
                var dokument = suma.DaneDokumentyRow;
                KluczDokumentu kluczDok = new KluczDokumentu(dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);
                var zakup = zakupy.FirstOrDefault(s => kluczDok.Equals(s.KluczDokumentu));
                JPKEwidencjaZakupWiersz zakupWiersz;
                if (zakup == null)
                {
                    zakupWiersz = new JPKEwidencjaZakupWiersz();
                    zakup = new JPKZakupIdDanych();
                    zakupy.Add(zakup);
                    zakup.IdDanych = dokument.IdDanych;
                    zakup.KluczDokumentu = kluczDok;
                    zakup.ZakupWiersz = zakupWiersz;
                    // A provisional number, overwritten when Ewidencja renumbers after removing
                    // zero rows.
                    zakupWiersz.LpZakupu = zakupy.Count.ToString(CultureInfo.InvariantCulture);
                    zakupWiersz.DowodZakupu = dokument.DokNr;
                    zakupWiersz.DataZakupu = dokument.DokDtWys; //opcjonalnie bierzemy datę wystawienia (mogłaby być jeszcze data otrzymania, itp. ale wybraliśmy datę wystawienia - najstarsza data na dokumencie)
                    if (!dokument.IsDokDtWpNull())
                    {
                        // Only the calendar day is kept; the time part is dropped.
                        zakupWiersz.DataWplywu = dokument.DokDtWp.Date;
                        zakupWiersz.DataWplywuSpecified = true;
                    }
                    TDowoduZakupu tDowodu;
                    if (!string.IsNullOrWhiteSpace(dokument.RodzajFaktury) && Enum.TryParse(dokument.RodzajFaktury, out tDowodu))
                    {
                        zakupWiersz.DokumentZakupu = tDowodu;
                        zakupWiersz.DokumentZakupuSpecified = true;
                    }

                    // For "L" the blank-name and blank-number checks run even when the contractor
                    // isn't found. A missing contractor therefore yields three notes and BrakNIP
                    // as NrDostawcy.
                    if (dokument.JakKth == "L") //leciwy kontrahent
                    {
                        DSXSlKth.XSlKthRow kth = dsXSlKth.XSlKth.FindBySySlowSyKth(dokument.SySlow, dokument.Analityka);
                        if (kth == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        }
                        else
                        {
                            zakupWiersz.NazwaDostawcy = DajNazwePelnaFirmy(kth.NaKth1, kth.NaKth2, kth.NaKth3, kth.NaKth4, kth.NaKth5, kth.NaKth6);
                            if (!kth.IsSyKrajNull() && kth.SyKraj.ToUpper() != "PLN")
                            {
                                zakupWiersz.KodKrajuNadaniaTIN = kth.SyKraj.ToUpper();
                            }
                            // No fallback is passed, so an empty result is caught by the blank
                            // check below, which writes BrakNIP.
                            zakupWiersz.NrDostawcy = DajNumerNIP(PierwszaNiepusta(kth.NIP, kth.NIPKlucz), kth.NIPUE, kth.IsSyKrajNull() ? null : kth.SyKraj);
                        }
                        if (string.IsNullOrWhiteSpace(zakupWiersz.NazwaDostawcy))
                        {
                            bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                        }
                        if (string.IsNullOrWhiteSpace(zakupWiersz.NrDostawcy))
                        {
                            bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                            zakupWiersz.NrDostawcy = BrakNIP;
                        }
                    }
                    else //nowy kontrahent
                    {
                        DSFKDokKontrahenci.FKDokKontrahenciRow kth = dsDokKth.FKDokKontrahenci.FindByOkresORokMiesDowodNrDokLp(
                            dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);
                        if (kth == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        }
                        else
                        {
                            zakupWiersz.NazwaDostawcy = DajNazwePelnaFirmy(kth.NaKth1, kth.NaKth2, kth.NaKth3, kth.NaKth4);
                            if (!string.IsNullOrWhiteSpace(kth.SyKraj) && kth.SyKraj.ToUpper() != "PLN")
                            {
                                zakupWiersz.KodKrajuNadaniaTIN = kth.SyKraj.ToUpper();
                            }
                            // Unlike the sales side, no BrakNIP fallback goes into DajNumerNIP.
                            // Blank results are handled by the check below.
                            zakupWiersz.NrDostawcy = DajNumerNIP(PierwszaNiepusta(kth.NIP, kth.NIPKlucz), PierwszaNiepusta(kth.NIP, kth.NIPKlucz), kth.SyKraj);
                            if (string.IsNullOrWhiteSpace(zakupWiersz.NazwaDostawcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                            }
                            if (string.IsNullOrWhiteSpace(zakupWiersz.NrDostawcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                                zakupWiersz.NrDostawcy = BrakNIP;
                            }
                        }
                    }
                }
                else
                {
                    zakupWiersz = zakup.ZakupWiersz;
                }

                // A positive share for column 49 adds a note naming the document but is still
                // added to K_49.
                if (numerKolumnyJPK == 49 && suma.WartoscDoSumy > 0)
                {
                    bledyIUwagi.Add("Niepoprawna wartość pola 49 - wartość pownna być ujemna lub równa zero. Proszę sprawdzić kwoty w dokumencie: " + zakupWiersz.DowodZakupu);
                }

                var nazwaPolaWartosci = "K_" + numerKolumnyJPK.ToString();
                var nazwaPolaWartosciSpecified = nazwaPolaWartosci + "Specified";
                PropertyInfo wlasciw = zakupWiersz.GetType().GetProperty(nazwaPolaWartosci);
                PropertyInfo wlasciwSpecified = zakupWiersz.GetType().GetProperty(nazwaPolaWartosciSpecified);
                // Shares for the same document and column add up. Example: entries of 300 and −50
                // in K_42 leave 250.
                decimal wartoscPola = (decimal)wlasciw.GetValue(zakupWiersz, null) + suma.WartoscDoSumy;
                wlasciw.SetValue(zakupWiersz, wartoscPola, null);
                if (wlasciwSpecified != null)
                {
                    wlasciwSpecified.SetValue(zakupWiersz, true, null);
                }
                sumaWZakupieZWiersza += suma.WartoscDoSumy;


                // Only PROC_Z symbols apply here, used as property names exactly as stored.
                foreach (var znacznik in (from z in dsDokZnacznikiProceduryZakup.FKDokZnaczniki
                                          where z.OkresO == dokument.OkresO && z.Rok == dokument.Rok && z.Mies == dokument.Mies
                                          && z.DowodNr == dokument.DowodNr && z.DokLp == dokument.DokLp
                                          select z.ZnacznikiSymb).ToArray())
                {
                    var nzn = znacznik;
                    var znacznikNazwaPole = nzn + "Specified";
                    PropertyInfo wlZnacznik = zakupWiersz.GetType().GetProperty(nzn);
                    PropertyInfo wlZnacznikSpecified = zakupWiersz.GetType().GetProperty(znacznikNazwaPole);
                    if (wlZnacznik == null)
                    {
                        bledyIUwagi.Add("Nie odnaleziono właściwości dla znacznika: " + znacznik);
                    }
                    else
                    {
                        wlZnacznik.SetValue(zakupWiersz, (sbyte)1, null);
                        if (wlZnacznikSpecified == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono właściwości Specified dla znacznika: " + znacznik);
                        }
                        else
                        {
                            wlZnacznikSpecified.SetValue(zakupWiersz, true, null);
                        }
                    }
                }
            }

            return sumaWZakupieZWiersza;
        }


        private static string PierwszaNiepusta(params string[] teksty)
        {
            // Returns the first argument that is neither null nor empty; whitespace-only counts as
            // filled. Example: (null, "", "123") gives "123", and no filled argument gives null.
            for (int i = 0; i < teksty.Length; i++)
            {
                if (!string.IsNullOrEmpty(teksty[i]))
                    return teksty[i];
            }
            return null;
        }

        private string DajNumerNIP(string nip, string nipUE, string syKraj, string wartoscWRazieBrak = null)
        {
            // The country's CzyUE flag from dsPanstwa decides EU handling; it is false for an
            // empty or unknown code. Strings.DajNumerNIP picks the number, and for EU countries a
            // leading country code is then removed, compared without case. Example: syKraj "de"
            // and a result "DE123" give "123".
            bool czyPanstwoUE = false;
            if (!string.IsNullOrEmpty(syKraj))
            {
                var panstwa = dsPanstwa.XPanstwa.FindBySyKraj(syKraj);
                if (panstwa != null)
                    czyPanstwoUE = panstwa.CzyUE;                
            }
            string wartoscNip = Strings.DajNumerNIP(nip, nipUE, syKraj, czyPanstwoUE, true, wartoscWRazieBrak);
            // czyPanstwoUE can be true only when syKraj was non-empty, so syKraj can be read here.
            if (czyPanstwoUE && wartoscNip != null)
            {
                if (wartoscNip.ToUpper().StartsWith(syKraj.ToUpper()))
                    wartoscNip = wartoscNip.Substring(syKraj.Length);
            }
            return wartoscNip;
        }

        private bool CzyWierszZerowy(JPKEwidencjaSprzedazWiersz wiersz)
        {
            // A sales row counts as zero when each of K_10–K_36 is unspecified or 0; a single
            // specified non-zero column keeps it.
            if ((!wiersz.K_10Specified || wiersz.K_10 == 0)
                    && (!wiersz.K_11Specified || wiersz.K_11 == 0)
                    && (!wiersz.K_12Specified || wiersz.K_12 == 0)
                    && (!wiersz.K_13Specified || wiersz.K_13 == 0)
                    && (!wiersz.K_14Specified || wiersz.K_14 == 0)
                    && (!wiersz.K_15Specified || wiersz.K_15 == 0)
                    && (!wiersz.K_16Specified || wiersz.K_16 == 0)
                    && (!wiersz.K_17Specified || wiersz.K_17 == 0)
                    && (!wiersz.K_18Specified || wiersz.K_18 == 0)
                    && (!wiersz.K_19Specified || wiersz.K_19 == 0)
                    && (!wiersz.K_20Specified || wiersz.K_20 == 0)
                    && (!wiersz.K_21Specified || wiersz.K_21 == 0)
                    && (!wiersz.K_22Specified || wiersz.K_22 == 0)
                    && (!wiersz.K_23Specified || wiersz.K_23 == 0)
                    && (!wiersz.K_24Specified || wiersz.K_24 == 0)
                    && (!wiersz.K_25Specified || wiersz.K_25 == 0)
                    && (!wiersz.K_26Specified || wiersz.K_26 == 0)
                    && (!wiersz.K_27Specified || wiersz.K_27 == 0)
                    && (!wiersz.K_28Specified || wiersz.K_28 == 0)
                    && (!wiersz.K_29Specified || wiersz.K_29 == 0)
                    && (!wiersz.K_30Specified || wiersz.K_30 == 0)
                    && (!wiersz.K_31Specified || wiersz.K_31 == 0)
                    && (!wiersz.K_32Specified || wiersz.K_32 == 0)
                    && (!wiersz.K_33Specified || wiersz.K_33 == 0)
                    && (!wiersz.K_34Specified || wiersz.K_34 == 0)
                    && (!wiersz.K_35Specified || wiersz.K_35 == 0)
                    && (!wiersz.K_36Specified || wiersz.K_36 == 0)
                    )
            {
                return true;
            }
            return false;
        }

        private bool CzyWierszZerowy(JPKEwidencjaZakupWiersz wiersz)
        {
            // Only K_40–K_47 are tested; amounts in other columns play no part in this check.
            if ((!wiersz.K_40Specified || wiersz.K_40 == 0)
                && (!wiersz.K_41Specified || wiersz.K_41 == 0)
                && (!wiersz.K_42Specified || wiersz.K_42 == 0)
                && (!wiersz.K_43Specified || wiersz.K_43 == 0)
                && (!wiersz.K_44Specified || wiersz.K_44 == 0)
                && (!wiersz.K_45Specified || wiersz.K_45 == 0)
                && (!wiersz.K_46Specified || wiersz.K_46 == 0)
                && (!wiersz.K_47Specified || wiersz.K_47 == 0)
                )
            {
                return true;
            }
            return false;
        }

        private int WyznaczNumerKolumnyJPK(string numerPolaVat7)
        {
            // Throws FormatException for a non-numeric number and OverflowException beyond the int
            // range. In Ewidencja either one ends the build.
            return Int32.Parse(numerPolaVat7);
        }

        private string DajSymbolNettoVatBruttoSumyZbiorcze(RdWartosciPozDefEnum rodzajWartosci)
        {
            // Maps the value kind to the name of the collective-sum column. Any other kind gives
            // null.
            switch (rodzajWartosci)
            {
                case RdWartosciPozDefEnum.Netto:
                    {
                        return DSSumyZbiorczeVAT.WartoscNetto;
                    }
                case RdWartosciPozDefEnum.Vat:
                    {
                        return DSSumyZbiorczeVAT.WartoscVat;
                    }
                case RdWartosciPozDefEnum.Brutto:
                    {
                        return DSSumyZbiorczeVAT.WartoscBrutto;
                    }
            }
            return null;
        }

        private FKVatSumyWzorzec[] DajUzyteWzorceSumZbiorczychWPozycjach(FKFormularzePodatkowePozDef[] definicjaPol)
        {
            // Collects the distinct templates used by sum-type fields, keyed by period, year,
            // month and template symbol. Tuple equality compares values, so repeats are skipped.
            // Example: two fields on one template in the same month give one entry, while the same
            // template in two months gives two, which the callers reject. A typWartosci the parser
            // can't read is ignored here instead of thrown.
            List<Tuple<int, int, int, string>> uzyteOkresoRokMcSum = new List<Tuple<int, int, int, string>>();
            List<FKVatSumyWzorzec> uzyteSumy = new List<FKVatSumyWzorzec>();
            foreach (var defPola in definicjaPol)
            {
                TypWartosciPozDefEnum? typDef = null;
                try
                {
                    typDef = TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString());
                }
                catch
                {
                }
                if (typDef.HasValue && typDef.Value == TypWartosciPozDefEnum.SumaZbiorcza && defPola.wzorzecSumyVat != null && defPola.rokObOd.HasValue && defPola.mcObOd.HasValue)
                {
                    var okresoRokMcSum = new Tuple<int, int, int, string>(defPola.okresO.Value, defPola.rokObOd.Value, defPola.mcObOd.Value, defPola.wzorzecSumyVat);
                    if (!uzyteOkresoRokMcSum.Contains(okresoRokMcSum))
                    {
                        uzyteOkresoRokMcSum.Add(okresoRokMcSum);
                        var wzorzec = FKVatSumyWzorzec.DajObiekt(defPola.okresO.Value, defPola.rokObOd.Value, defPola.mcObOd.Value, defPola.wzorzecSumyVat);
                        uzyteSumy.Add(wzorzec);
                    }
                }
            }
            return uzyteSumy.ToArray();
        }

        /// <summary>
        /// Zwraca obiekt opisujący konstruktor formularza
        /// </summary>
        /// <returns></returns>
        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji()
        {
            KonstruktorFormularzaAttr att = null;
            // Reads only the runtime type's own attributes, without inherited ones. The attribute
            // is returned only when exactly one is declared; otherwise the result is null.
            var deklaracjaAtts  =  this.GetType().GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);
            if (deklaracjaAtts.Length == 1)
            {
                att = (KonstruktorFormularzaAttr)deklaracjaAtts[0];
            }
            return att;
        }

        private bool CzyFormularzVATObslugiwany(XSlFormularzePodatkowe formularz)
        {
            var formularzDeklaracji = DajAtrybutKonstruktorDeklaracji();
            // Both symbol and template number must equal the attribute's values ("JPK_V7M", 2).
            // numerWzoru is compared as a nullable, so a null value fails the check.
            if (formularz.symbDeklaracji == formularzDeklaracji.SymbolWzoru && formularz.numerWzoru == formularzDeklaracji.NumerWzoru)
                return true;

            return false;
        }

        private string DajNazwePelnaFirmy(params string[] czlonyNazwy)
        {
            // Joins parts with single spaces but stops at the first null or blank part. Example:
            // ("Alfa", "Beta", "", "Gamma") gives "Alfa Beta", and a blank first part gives "".
            return string.Join(" ", czlonyNazwy.TakeWhile(c => !string.IsNullOrWhiteSpace(c)));
        }
    }
}
