/*
 * Builds a JPK_VAT version 2 XML file for one month from the ledger's VAT collective sums, for a
 * VAT-7 or VAT-7K form definition that the constructor accepts. TworzFormularz loads the
 * contractor, city, country and legal-form dictionaries into fields, then fills the header, the
 * company section and the sales and purchase rows in that order. The dictionaries must be loaded
 * first because the row and address builders read them. Every step adds problems to one shared
 * list of notes instead of stopping, and any exception is caught, so the XML is still produced
 * from whatever was filled. Detail rows come from form fields of type SumaZbiorcza: each field's
 * collective sum is traced back to its source document rows, and those are merged per document
 * into one JPK line whose K_n property is set by reflection.
 */
using Infra.Bezpieczenstwo;
using Infra.Konwersje;
using Infra.NFK.EwidencjaVAT;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Slowniki.XFormyPrawne;
using Infra.Xml;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkVat_2
{
    /// <summary>
    /// Klasa konstruująca plik XML dla obiektu opisującego nowy JPK_VAT wersja 2
    /// </summary>
    [KonstruktorFormularzaAttr("JPK_VAT", 2)]
    public class CntrlDeklaracja : IKonstruktorFormularza
    {
        #region Zmienne prywatne jednostkowe
        /// <summary>
        /// Uprawnienia sterujące
        /// </summary>
        private Uprawnienia upr = null;

        /// <summary>
        /// Definicja formularza VAT
        /// </summary>
        private XSlFormularzePodatkowe formularzVat7 = null;
        
        /// <summary>
        /// Rok i miesiac obliczeń 
        /// </summary>
        private RokMiesiac rokMiesiac;

        /// <summary>
        /// Cel złożenia deklaracji
        /// </summary>
        private int celZlozenia;
        /// <summary>
        /// Zbiorcze dane kontrahenta dla obsługiwanych dokumentów księgowych    
        /// </summary>
        private DSFKDokKontrahenci dsDokKth;
        /// <summary>
        /// Dane kontrahentów firmy
        /// </summary>
        private DSXSlKth dsXSlKth;
        /// <summary>
        /// Dane miast
        /// </summary>
        private DSXSlMiast dsMiasta;
        /// <summary>
        /// Dane  państw
        /// </summary>
        private DSXPanstwa dsPanstwa;
        /// <summary>
        /// Legal forms by symbol. The sales row builder uses it to decide whether a contractor with
        /// no NIP gets the placeholder instead of an empty number.
        /// </summary>
        private DSXFormyPrawne dsFormyPrawne;

        /// <summary>
        /// Literal written into a sales row's contractor number when no NIP is available. The
        /// EU-number step treats it the same as an empty number, so it can still be replaced by a
        /// foreign VAT number.
        /// </summary>
        private const string BrakNIP = "brak";
        #endregion
        /// <summary>
        /// Accounting period. Its okresO value is the key for every XFirmaCechy lookup and is
        /// passed to the report and VAT register controllers.
        /// </summary>
        XOkresy okres;

        /// <summary>
        /// Tworzy obiekt i ustawia jego początkowe parametry
        /// </summary>
        /// <param name="upr">UPrawnienia użytkownika</param>
        /// <param name="formularzVat7">Definicja formularza VAT dla którego tworzona jest deklaracja</param>
        /// <param name="rokMiesiac">Okres deklaracji</param>
        /// <param name="celZlozenia">Cel złożenia deklaracji</param>
        public CntrlDeklaracja(Uprawnienia upr, XSlFormularzePodatkowe formularzVat7,
            RokMiesiac rokMiesiac, int celZlozenia, XOkresy okres)
        {
            // Only a VAT-7 definition with pattern number 17 or a VAT-7K definition with pattern
            // number 11 passes. A missing pattern number counts as 0 and is rejected.
            // WyznaczNumerKolumnyJPK repeats the same test later, so a constructed object always
            // passes it there.
            if (!this.CzyFormularzVATObslugiwany(formularzVat7))
            {
                // Rejecting here stops any further work. Every later failure is only collected as
                // a note, but this one is thrown to the caller.
                throw new ArgumentException("Ta klasa wymaga aby przekazano obslugiwany formularz VAT-7 lub VAT-7K. Przekazano formularz: " +
                    CntrlFormularzePodatkowe.DajOpisFormularza(formularzVat7, false));
            }
            this.okres = okres;
            this.upr = upr;
            this.formularzVat7 = formularzVat7;
            this.rokMiesiac = rokMiesiac;
            this.celZlozenia = celZlozenia;
        }
        /// <summary>
        /// Tworzy formularz JPK_VAT
        /// </summary>
        public WynikKonstrukcjiFormularza TworzFormularz()
        {
            // The result is filled in two stages: the success flag inside the try, and the name,
            // kind, XML and notes after it. The XML and notes are therefore always set, even when
            // construction failed.
            WynikKonstrukcjiFormularza wynik = new WynikKonstrukcjiFormularza();
            this.dsDokKth = new DSFKDokKontrahenci();
            this.dsXSlKth = new DSXSlKth();
            this.dsMiasta = new DSXSlMiast();
            this.dsPanstwa = new DSXPanstwa();
            this.dsFormyPrawne = new DSXFormyPrawne();
            // The five datasets are loaded in full before any builder runs.
            // StworzWierszeSprzedazy, StworzWierszeZakupu and both DajAdres overloads search them
            // by key and would find nothing if the loading were skipped or moved later.
            FKDokKontrahenci.DajWszystko(this.dsDokKth);
            XSlKth.DajWszystko(this.dsXSlKth);
            XSlMiast.DajWszystko(dsMiasta);
            XPanstwa.DajWszystko(dsPanstwa);
            XFormyPrawne.DajWszystko(dsFormyPrawne);
            // One list collects the notes from every builder method. A note does not stop
            // construction, so the result can be marked as created and still carry many notes.
            List<string> bledyIUwagi = new List<string>();
            JPK jpkVat = new JPK();
            try
            {
                // The header, the company section and the detail rows are filled in this order
                // into the same JPK object. If one of them throws, the later ones are not run, but
                // the parts already assigned stay in the object.
                jpkVat.Naglowek = this.Naglowek(bledyIUwagi);
                jpkVat.Podmiot1 = this.Podmiot1(bledyIUwagi);
                this.WypelnijDaneSzczegolowe(jpkVat, bledyIUwagi);
                
                // ustalenie pól deklaracji
                wynik.CzyUtworzono = true;
            }
            catch (Exception ex)
            {
                // An exception from any builder lands here. For example, a non-numeric field
                // number makes int.Parse throw in WyznaczNumerKolumnyJPK, and the message becomes
                // a note prefixed with "Błąd: ".
                wynik.CzyUtworzono = false;
                bledyIUwagi.Add("Błąd: " + ex.Message);
            }
            XmlCreator<JPK> generatorXml = new XmlCreator<JPK>(false);
            // tworzenie wyniku
            wynik.Nazwa = "JPK_VAT (2) za okres " + this.rokMiesiac.ToString() + (this.celZlozenia > 0 ? " korekta " + this.celZlozenia.ToString() : "");
            wynik.RodzajFormularza = RodzajFormularzaEnum.PlikJPK_Xml;
            // Serialization runs outside the try, so a partially filled JPK object is still turned
            // into XML. An exception thrown by the serializer itself would reach the caller.
            wynik.FormularzXML = generatorXml.Create(jpkVat);
            wynik.BledyIUwagiKonstrukcji = bledyIUwagi.ToArray();
            return wynik;
        }
        private TNaglowek Naglowek(List<string> bledyIUwagi)
        {
            // Returns the KonstruktorFormularzaAttr declared on this class, or null when the class
            // does not carry exactly one.
            KonstruktorFormularzaAttr atrybut = this.DajAtrybutKonstruktorDeklaracji();
            TNaglowek naglowek = new TNaglowek();
            // The purpose code is cast to sbyte without a range check, so it must fit in
            // -128..127.
            naglowek.CelZlozenia = (sbyte)this.celZlozenia;
            naglowek.KodFormularza = new TNaglowekKodFormularza();
            naglowek.KodFormularza.Value = TKodFormularza.JPK_VAT;
            // Local machine time at the moment of construction, not a time taken from the data.
            naglowek.DataWytworzeniaJPK = DateTime.Now;
            // The declared range is the whole calendar month of rokMiesiac. This is the same month
            // later used for both ends of the VAT register query.
            naglowek.DataOd = this.rokMiesiac.PoczatekMiesiaca;
            naglowek.DataDo = this.rokMiesiac.KoniecMiesiaca;
            naglowek.DomyslnyKodWaluty = currCode_Type.PLN;
            
            XFirmaCechy firma = null;
            XSlUS us = null;
            // Company data for the accounting period, looked up with the key "XFC". The tax office
            // reference is read from the opisFirmy2 field of this record.
            firma = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC");
            if (firma != null)
            {
                us = XSlUS.DajObiekt(firma.opisFirmy2);
            }
            if (firma == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            if (us == null)
            {
                // Also added when the company itself was not found, because the office is never
                // looked up then. A missing company therefore produces both notes.
                bledyIUwagi.Add("Nie odnaleziono danych o urzędzie skarbowym w tabeli XFirmaCechy");
            }
            if (us != null)
            {
                // The enum member name is "Item" followed by kodEUS, so a code "0202" resolves to
                // member Item0202. If no such member exists, Enum.Parse throws and a note is
                // recorded instead, leaving KodUrzedu at its default.
                string nazwa = "Item" + us.kodEUS;
                try
                {
                    naglowek.KodUrzedu = (TKodUS)Enum.Parse(typeof(TKodUS), nazwa);
                }
                catch
                {
                    bledyIUwagi.Add("Błędny kod urzędu skarbowego: " + us.kodEUS);
                }
            }
            atrybut = DajAtrybutKonstruktorDeklaracji();
            // The form variant is the pattern number from this class's attribute, not the pattern
            // number of the VAT-7 definition that was passed in.
            naglowek.WariantFormularza = (sbyte)atrybut.NumerWzoru;
            return naglowek;
        }
        private JPKPodmiot1 Podmiot1(List<string> bledyIUwagi)
        {
            // The identity and the address each fetch the company record on their own. If it is
            // missing, each adds its own note.
            JPKPodmiot1 podmiot1 = new JPKPodmiot1();
            podmiot1.IdentyfikatorPodmiotu = this.IdentyfikatorPodmiotu1(bledyIUwagi);
           
            podmiot1.AdresPodmiotu = this.AdresPodmiotu1(bledyIUwagi);
            return podmiot1;
        }
        private TIdentyfikatorOsobyNiefizycznej IdentyfikatorPodmiotu1(List<string> bledyIUwagi)
        {
            TIdentyfikatorOsobyNiefizycznej identyfikator = new TIdentyfikatorOsobyNiefizycznej();
            XFirmaCechy firma = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC");
            if (firma == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            else
            {
                string pelnaNazwa;
                // When syFormyPraw is not "F", the name is the four naFirmy parts joined by
                // DajNazwePelnaFirmy. For "F", naFirmy3 and naFirmy4 are used as first name and
                // surname.
                if (firma.syFormyPraw != "F")
                {
                    pelnaNazwa = this.DajNazwePelnaFirmy(firma.naFirmy1, firma.naFirmy2, firma.naFirmy3, firma.naFirmy4);
                    if (string.IsNullOrEmpty(pelnaNazwa))
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono nazwy pełnej firmy");
                    }

                }
                else
                {
                    string imie;
                    if (!string.IsNullOrWhiteSpace(firma.naFirmy3))
                    {
                        imie = firma.naFirmy3;
                    }
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono imienia");
                        imie = string.Empty;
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
                    // The surname comes first. A missing part is replaced by an empty string, so
                    // for example only a surname "Nowak" gives "Nowak " with a trailing space.
                    pelnaNazwa = nazwisko + " " + imie;
                }
                // The REGON is joined with hyphens, and each later part is added only if the
                // earlier one exists. For regon "123", regon2 "45" and regon3 "6" the result is
                // "123-45-6". For regon "123", empty regon2 and regon3 "6" it is "123", because
                // regon3 is skipped.
                StringBuilder regon = new StringBuilder();
                if (string.IsNullOrWhiteSpace(firma.regon))
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono numeru REGON");
                }
                else
                {
                    regon.Append(firma.regon);
                    if (!string.IsNullOrWhiteSpace(firma.regon2))
                    {
                        regon.Append("-").Append(firma.regon2);
                        if (!string.IsNullOrWhiteSpace(firma.regon3))
                        {
                            regon.Append("-").Append(firma.regon3);
                        }
                    }
                }
                string pelnyREGON = regon.ToString();
                string pelnyNIP = string.Empty;
                if (string.IsNullOrWhiteSpace(firma.nIP))
                {
                    bledyIUwagi.Add("W danych firmy nie wypełnionio numeru NIP");
                }
                else
                {
                    // Only hyphens and spaces are removed. "123-456 78 90" becomes "1234567890",
                    // and other characters are kept as they are.
                    pelnyNIP = firma.nIP.Replace("-", "").Replace(" ", "");
                }
                identyfikator.PelnaNazwa = pelnaNazwa;
                identyfikator.NIP = pelnyNIP;
                identyfikator.REGON = pelnyREGON;
            }
            return identyfikator;
        }
        
        private TAdresJPK AdresPodmiotu1 (List<string> bledyIUwagi)
        {
            TAdresJPK adres = new TAdresJPK();
            // The country code is set to PL before the company lookup, so it is present even if
            // the rest of the address is missing.
            adres.KodKraju = TKodKraju.PL;
            XFirmaCechy firma = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC");
            if (firma == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            else
            {
                // The address is resolved as a chain: city, then commune, then county, then
                // voivodeship. A missing level adds a note and leaves that level and all deeper
                // levels empty.
                XSlMiast miasto = firma.idMiejscowosc.HasValue ? XSlMiast.DajObiekt(firma.idMiejscowosc.Value) : null;
                if (miasto == null)
                {
                    bledyIUwagi.Add("Nie wypełniono miasta w danych firmy");
                }
                else
                {
                    adres.Miejscowosc = miasto.nMiasta;
                    XSlGmin gmina = XSlGmin.DajObiekt(miasto.lpGmina);
                    if (gmina == null)
                    {
                        bledyIUwagi.Add("Nie wypełniono gminy dla miasta firmy: " + miasto.nMiasta);
                    }
                    else
                    {
                        adres.Gmina = gmina.nGmina;
                        XSlPow powiat = XSlPow.DajObiekt(gmina.lpPow);
                        if (powiat == null)
                        {
                            bledyIUwagi.Add("Nie wypełniono powiatu dla gminy firmy: " + gmina.nGmina);
                        }
                        else
                        {
                            adres.Powiat = powiat.nPowiat;
                            XSlWoj wojewodztwo = XSlWoj.DajObiekt(powiat.syWoj);
                            if (wojewodztwo == null)
                            {
                                bledyIUwagi.Add("Nie wypełniono województwa dla powiatu firmy: " + powiat.nPowiat);
                            }
                            else
                            {
                                adres.Wojewodztwo = wojewodztwo.nWojew;
                            }
                        }
                    }
                }
                // The postal code is checked separately from the city chain, so it is filled even
                // when the city is missing.
                if (string.IsNullOrWhiteSpace(firma.kodPoczt))
                {
                    bledyIUwagi.Add("Nie wypełniono kodu pocztowego w danych firmy");
                }
                else
                {
                    adres.KodPocztowy = firma.kodPoczt;
                }
                // The house number and street are copied without checks. The flat number is set
                // only when it is not blank, so a blank value leaves the property unset.
                adres.NrDomu = firma.nrDomu;
                if (!string.IsNullOrWhiteSpace(firma.nrLokalu))
                {
                    adres.NrLokalu = firma.nrLokalu;
                }
                adres.Ulica = firma.ulica;
                // The post office town is a separate city reference, idPocztaMiejsc. It can differ
                // from the locality and is resolved by its own lookup.
                XSlMiast miastoPoczty = firma.idPocztaMiejsc.HasValue ? XSlMiast.DajObiekt(firma.idPocztaMiejsc.Value) : null;
                if (miastoPoczty == null)
                {
                    bledyIUwagi.Add("Nie wypełniono miasta - poczty w danych firmy");
                }
                else
                {
                    adres.Poczta = miastoPoczty.nMiasta;
                }
            }
            return adres;
        }

        /// <summary>
        /// Struktura pozwalająca na przekazanie wiersza sprzedaży JPK wraz z identyfikatorem danych i kluczem dokumentu
        /// </summary>
        class JPKSprzedazIdDanych
        {
            /// <summary>
            /// Key and data of one JPK sales line. KluczDokumentu is what StworzWierszeSprzedazy
            /// matches on, so that all source rows of one document add into the same line.
            /// </summary>
            public int IdDanych { get; set; }
            public KluczDokumentu KluczDokumentu { get; set; }
            public JPKSprzedazWiersz SprzedazWiersz { get; set; }

        }
        /// <summary>
        /// Purchase counterpart of JPKSprzedazIdDanych, matched the same way on KluczDokumentu by
        /// StworzWierszeZakupu.
        /// </summary>
        class JPKZakupIdDanych
        {
            public int IdDanych { get; set; }
            public KluczDokumentu KluczDokumentu { get; set; }
            public JPKZakupWiersz ZakupWiersz { get; set; }
        }

        /// <summary>
        /// Reads the form's field definitions, checks that all collective-sum fields use one sum
        /// pattern, builds that pattern's sums for the month, and then turns each field into sales
        /// or purchase amounts. The sales and purchase lists are shared by all fields, so one
        /// document that feeds several fields becomes a single line carrying several K_n values.
        /// </summary>
        private void WypelnijDaneSzczegolowe(JPK jpk, List<string> bledyIUwagi)
        {
            List<JPKSprzedazIdDanych> sprzedaze = new List<JPKSprzedazIdDanych>();
            List<JPKZakupIdDanych> zakupy = new List<JPKZakupIdDanych>();
            DataSet dsPozycjeFormularza = new DataSet();

            FKFormularzePodatkowePozDef.DajWszystkoDlaFormularzaOkresO(this.okres.okresO, this.formularzVat7.symbDeklaracji, this.formularzVat7.rok.Value, this.formularzVat7.numerWzoru.Value, dsPozycjeFormularza);
            // Only the first table of the filled DataSet is read. Each row is converted to a field
            // definition object.
            FKFormularzePodatkowePozDef[] definicjaPol = dsPozycjeFormularza.Tables[0].Rows.Cast<DataRow>().Select(row => FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(row)).ToArray();
            FKVatSumyWzorzec[] wzorceSum2 = this.DajUzyteWzorceSumZbiorczychWPozycjach(definicjaPol);
            // With no sum pattern, or with sums from more than one pattern, a note is recorded and
            // the detail sections are left empty. The header and company section are still kept.
            if (wzorceSum2.Length == 0)
            {
                bledyIUwagi.Add("Brak definicji wartości dla pól formularza: " + CntrlFormularzePodatkowe.DajOpisFormularza(this.formularzVat7, false) + ". Proszę uzupełnić definicję pól.");
                return;
            }
            if (wzorceSum2.Length > 1)
            {
                bledyIUwagi.Add("Błędna definicja wartości dla pól formularza: " + CntrlFormularzePodatkowe.DajOpisFormularza(this.formularzVat7, false) +
                    ". Definicja pól zawiera wartości sum zbiorczych z róznych wzorców. Proszę poprawić definicję pól.");
                return;
            }
            FKVatSumyWzorzec wzorzecSumyVat = wzorceSum2[0];
            //setup ewidencji
            //pobranie ustawień z setup rejestru wybor
            DSSumyZbiorczeVATWybor dsUstawieniaVat = new DSSumyZbiorczeVATWybor();
            CntrlZarzadzanieRaportami ffk = new CntrlZarzadzanieRaportami(upr, this.okres);
            // Fills the saved rate-selection settings of the pattern's period. The second way of
            // fetching a field's value below searches these settings.
            ffk.DajVatSumyDSWybor(wzorzecSumyVat.okresO.Value, dsUstawieniaVat);
            ParametrySumyZbiorczeVAT parametryEwidencji = new ParametrySumyZbiorczeVAT();
            parametryEwidencji.WzorzecSumyVAT = wzorzecSumyVat;
            parametryEwidencji.OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy;
            parametryEwidencji.OkresOkres = OkresVATOkresEnum.Miesiac;
            // The register is built for exactly one month, with rokMiesiac as both the start and
            // the end, by tax period.
            parametryEwidencji.OkresMiesiacOd = this.rokMiesiac;
            parametryEwidencji.OkresMiesiacDo = this.rokMiesiac;
            // Only booked documents count, including those in months already closed. Drafts and
            // other statuses are excluded from every amount.
            parametryEwidencji.StatusDokumentow = new StatusDokumentowEnum[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety };
            parametryEwidencji.WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie;
            DSEwidencjaVAT dsEwidencjaVat = new DSEwidencjaVAT();
            DSSumyZbiorczeVAT dsSumyZbiorczeVat = new DSSumyZbiorczeVAT();
            CntrlEwidencjaVAT ewidencja = new CntrlEwidencjaVAT(this.upr, this.okres);
            // These three calls must stay in this order: fetch the register data, create the value
            // columns, then compute the sums from the data into those columns. Later steps read
            // both dsEwidencjaVat and dsSumyZbiorczeVat.
            ewidencja.DajDaneSumyZbiorczeVAT(parametryEwidencji, dsEwidencjaVat);
            ewidencja.UtworzKolumnyWartosciSumyZbiorczeVAT(parametryEwidencji, dsSumyZbiorczeVat);
            ewidencja.OdswiezWartosciZDanychSumyZbiorczeVAT(parametryEwidencji, dsEwidencjaVat, dsSumyZbiorczeVat, true, true);

            // Running totals of VAT for the control sections. Only fields whose value kind is Vat
            // add to them. Net and gross fields change the row amounts but not these totals.
            decimal sumaNaleznyVat = 0m;
            decimal sumaNaliczonyVat = 0m;

            foreach(FKFormularzePodatkowePozDef defPola in definicjaPol)
            {
                // Unlike DajUzyteWzorceSumZbiorczychWPozycjach, this parse is not wrapped in a
                // try. If it throws, the exception reaches TworzFormularz and the detail rows
                // already collected are not assigned.
                TypWartosciPozDefEnum typWartosciPozycji = TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString());
                if (typWartosciPozycji != TypWartosciPozDefEnum.SumaZbiorcza)
                {
                    continue;
                }
                // A field is used only if it names a sum pattern, a sum symbol, and the start year
                // and month. Otherwise it is skipped without a note.
                if (defPola.wzorzecSumyVat == null || !(defPola.rokObOd.HasValue && defPola.mcObOd.HasValue) ||
                    string.IsNullOrEmpty(defPola.wzorzecSumyVat) || string.IsNullOrEmpty(defPola.sySumyVat))
                {
                    continue;
                }

                DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej = null;
                // start - pierwszy rodzaj pobrania wartości pola
                if (!defPola.lpSumyWgStawek.HasValue)
                {
                    // Without a rate list number, the sum row is found by its full key with
                    // CustLpPrezentacji 0.
                    wartoscSumyZbiorczej = dsSumyZbiorczeVat.FKVatSumy.
                        FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd(
                        (short)defPola.okresO.Value, 0, defPola.sySumyVat, defPola.wzorzecSumyVat, (short)defPola.mcObOd.Value, (short)defPola.rokObOd.Value);
                }
                // end - pierwszy rodzaj pobrania wartości pola
                // start - drugi rodzaj pobrania wartości pola
                else
                {
                    DSSumyZbiorczeVATWybor.FKRejVatSumyStawkiRow filtrSumyWgStawek = dsUstawieniaVat.FKRejVatSumyStawki.
                        FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVatLpSumyWgStawek((short)defPola.okresO.Value,
                        (short)defPola.rokObOd.Value, (short)defPola.mcObOd.Value, defPola.wzorzecSumyVat, defPola.sySumyVat, (short)defPola.lpSumyWgStawek.Value);
                    if (filtrSumyWgStawek == null) { bledyIUwagi.Add("Nie odnaleziono wybranych stawek VAT dla pola: " + defPola.numerPola + " - " + defPola.opisPola); continue; }
                    // Rates are stored joined by '|'. A sum row matches when every one of its
                    // rates is among the chosen rates, so "23|8" matches a filter of "23|8|5" but
                    // not "23". The first match is used. Without a filter row, a note is
                    // recorded and the field is skipped.
                    String[] stawkiVat = filtrSumyWgStawek.WybraneStawkiVat.Split('|');
                    // The search is limited to sum rows of this field's period, pattern and symbol
                    // that carry a non-empty rate list. The first row whose rates are all in the
                    // filter is used.
                    wartoscSumyZbiorczej = dsSumyZbiorczeVat.FKVatSumy
                        .Where(sumaRow => sumaRow.OkresO == defPola.okresO.Value && sumaRow.RokObOd == defPola.rokObOd.Value &&
                            sumaRow.McObOd == defPola.mcObOd.Value && sumaRow.WzorzecSumyVat == defPola.wzorzecSumyVat &&
                            sumaRow.SySumyVat == defPola.sySumyVat && !string.IsNullOrEmpty(sumaRow.CustPozVat))
                        .Select(sumaRow => new { sumaRow = sumaRow, stawkiSumy = sumaRow.CustPozVat.Split('|') })
                        .Where(a => a.stawkiSumy.Intersect(stawkiVat).Count() == a.stawkiSumy.Length)
                        .Select(a => a.sumaRow)
                        .FirstOrDefault();
                }
                // end - drugi rodzaj pobrania wartości pola
                if (wartoscSumyZbiorczej != null)
                {
                    // The form field number is used as the JPK column number. For example, field
                    // "20" sends the amounts to K_20.
                    int numerKolumnyJPK = this.WyznaczNumerKolumnyJPK(defPola.numerPola);
                    RdWartosciPozDefEnum rodzajWartosci = RdWartosciPozDefEnumParser.Parse(defPola.rdWartosci.ToString());
                    // Net, VAT or gross picks the value column. Any other kind gives a null column
                    // name.
                    string nzKolumnySumyZbiorczej = this.DajSymbolNettoVatBruttoSumyZbiorcze(rodzajWartosci);
                    DataColumn kolumnaWartosciSumyZbiorczej = ewidencja.DajKolumneZWartosciaSumyZbiorczej(dsSumyZbiorczeVat, rokMiesiac.JakoPrzedzialCzasu(), nzKolumnySumyZbiorczej);
                    if (numerKolumnyJPK > 0)
                    {
                        if (kolumnaWartosciSumyZbiorczej != null)
                        {
                            // Columns 10 to 39 inclusive become sales amounts, and every other
                            // positive number becomes a purchase amount. A column number of zero
                            // or less is skipped without a note.
                            if (numerKolumnyJPK >= 10 && numerKolumnyJPK <= 39)
                            {
                                decimal suma = this.StworzWierszeSprzedazy(numerKolumnyJPK, wartoscSumyZbiorczej, dsSumyZbiorczeVat, kolumnaWartosciSumyZbiorczej.ColumnName, sprzedaze, bledyIUwagi);
                                if (rodzajWartosci == RdWartosciPozDefEnum.Vat)
                                {
                                    sumaNaleznyVat += suma;
                                }
                            }
                            else
                            {
                                decimal suma = this.StworzWierszeZakupu(numerKolumnyJPK, wartoscSumyZbiorczej, dsSumyZbiorczeVat, kolumnaWartosciSumyZbiorczej.ColumnName, zakupy, bledyIUwagi);
                                if (rodzajWartosci == RdWartosciPozDefEnum.Vat)
                                {
                                    sumaNaliczonyVat += suma;
                                }
                            }
                        }
                        else
                        {
                            bledyIUwagi.Add("Nie udało się odnaleźć wartości sumy zbiorczej dla pola: " + defPola.numerPola + " - " + defPola.opisPola + " w okresie: " + this.rokMiesiac.ToString() + " i rodzaju wartości: " + rodzajWartosci.ToString());
                        }
                    }
                }
            }
            // The sales rows and their control section are set only when at least one sales line
            // exists. With none, both stay unset. The row count equals the number of distinct
            // documents, not the number of source rows.
            if (sprzedaze.Count > 0)
            {
                jpk.SprzedazWiersz = sprzedaze.Select(s => s.SprzedazWiersz).ToArray();
                jpk.SprzedazCtrl = new JPKSprzedazCtrl();
                jpk.SprzedazCtrl.LiczbaWierszySprzedazy = jpk.SprzedazWiersz.Length.ToString(CultureInfo.InvariantCulture);
                jpk.SprzedazCtrl.PodatekNalezny = sumaNaleznyVat;
            }
            
            // The purchase rows follow the same rule as the sales rows, counting distinct
            // documents and carrying the summed VAT of the purchase VAT fields.
            if (zakupy.Count > 0)
            {
                jpk.ZakupWiersz = zakupy.Select(z => z.ZakupWiersz).ToArray();
                jpk.ZakupCtrl = new JPKZakupCtrl();
                jpk.ZakupCtrl.LiczbaWierszyZakupow = jpk.ZakupWiersz.Length.ToString(CultureInfo.InvariantCulture);
                jpk.ZakupCtrl.PodatekNaliczony = sumaNaliczonyVat;
            }
        }

        /// <summary>
        /// Adds every source row behind one collective sum into the sales lines and returns the
        /// total added. A new line is created only for a document not yet in the list. Later rows
        /// for the same document, even from other fields, add to the existing line.
        /// </summary>
        private decimal StworzWierszeSprzedazy(int numerKolumnyJPK, DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej, DSSumyZbiorczeVAT dsSumyZbiorcze, string nzKolumnySumyZbiorczej, List<JPKSprzedazIdDanych> sprzedaze, List<string> bledyIUwagi)
        {
            decimal sumaKwot = 0m;
            // The source rows must match the sum row's whole key and also the value column name.
            // Because of that, a net field and a VAT field built on the same sum pick up different
            // source rows.
            foreach(DSSumyZbiorczeVAT.ZrodlaDanychRow zrodloDanychRow in dsSumyZbiorcze.ZrodlaDanych.Where(z => z.OkresO == wartoscSumyZbiorczej.OkresO && z.RokObOd == wartoscSumyZbiorczej.RokObOd &&
                z.McObOd == wartoscSumyZbiorczej.McObOd && z.WzorzecSumyVat == wartoscSumyZbiorczej.WzorzecSumyVat && z.SySumyVat == wartoscSumyZbiorczej.SySumyVat &&
                z.CustLpPrezentacji == wartoscSumyZbiorczej.CustLpPrezentacji && z.CustNazwaKolumnyWartosciDtFKVatSumy == nzKolumnySumyZbiorczej))
            {
                DSSumyZbiorczeVAT.DaneDokumentyRow daneDokRow = zrodloDanychRow.DaneDokumentyRow;
                // The document key consists of okresO, year, month, proof number and document
                // position. Two source rows with equal keys land in the same JPK line.
                KluczDokumentu kluczDok = new KluczDokumentu(daneDokRow.OkresO, daneDokRow.Rok, daneDokRow.Mies, daneDokRow.DowodNr, daneDokRow.DokLp);
                JPKSprzedazIdDanych sprzedazIdDanych = sprzedaze.FirstOrDefault(s => kluczDok.Equals(s.KluczDokumentu));
                JPKSprzedazWiersz wierszSprzedazy;
                if (sprzedazIdDanych == null) 
                {
                    wierszSprzedazy = new JPKSprzedazWiersz();
                    sprzedazIdDanych = new JPKSprzedazIdDanych();
                    sprzedaze.Add(sprzedazIdDanych);
                    sprzedazIdDanych.IdDanych = daneDokRow.IdDanych;
                    sprzedazIdDanych.KluczDokumentu = kluczDok;
                    sprzedazIdDanych.SprzedazWiersz = wierszSprzedazy;
                    // The line number is the list size right after the add, so numbering is
                    // 1-based in the order documents are first seen. For example, the third
                    // distinct document gets "3".
                    wierszSprzedazy.LpSprzedazy = sprzedaze.Count.ToString(CultureInfo.InvariantCulture);
                    wierszSprzedazy.DataWystawienia = daneDokRow.DokDtWys;
                    // The null check comes first because a typed DataSet column throws when a null
                    // value is read. The sale date is written only when it differs from the issue
                    // date. Otherwise the Specified flag stays false and the element is left out.
                    if (!daneDokRow.IsDokDtSpNull() && daneDokRow.DokDtSp != daneDokRow.DokDtWys)
                    {
                        wierszSprzedazy.DataSprzedazy = daneDokRow.DokDtSp;
                        wierszSprzedazy.DataSprzedazySpecified = true;
                    }
                    wierszSprzedazy.DowodSprzedazy = daneDokRow.DokNr;
                    // JakKth "L" means the contractor comes from the contractor dictionary, keyed
                    // by SySlow and Analityka. Any other value uses the contractor copy stored
                    // with the document, keyed by the document key.
                    if (daneDokRow.JakKth == "L")
                    {
                        DSXSlKth.XSlKthRow kthRow = this.dsXSlKth.XSlKth.FindBySySlowSyKth(daneDokRow.SySlow, daneDokRow.Analityka);
                        if (kthRow == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + daneDokRow.DokNr + " z dowodu: " + daneDokRow.DowodNr);
                        }
                        else
                        {
                            // Up to six name parts are joined, but only until the first blank one.
                            wierszSprzedazy.NazwaKontrahenta = this.DajNazwePelnaFirmy(kthRow.NaKth1, kthRow.NaKth2, kthRow.NaKth3, kthRow.NaKth4,
                                kthRow.NaKth5, kthRow.NaKth6);
                            wierszSprzedazy.AdresKontrahenta = this.DajAdres(kthRow);
                            // NIP rules: a present NIP is used without hyphens and spaces. With no
                            // NIP and a legal form that is found and is not a legal person, the
                            // placeholder is used. With no NIP and no legal form, the placeholder
                            // is also used. With no NIP and a legal form that is missing from the
                            // dictionary or is a legal person, the number stays null.
                            string numerNip = null;
                            if (!string.IsNullOrWhiteSpace(kthRow.NIP))
                            {
                                numerNip = kthRow.NIP.Replace("-", "").Replace(" ", "");
                            }
                            else if (!kthRow.IsSyFormyPrawNull() && !string.IsNullOrEmpty(kthRow.SyFormyPraw))
                            {
                                DSXFormyPrawne.XFormyPrawneRow formaPrawnaRow = this.dsFormyPrawne.XFormyPrawne.FindBySyFormyPraw(kthRow.SyFormyPraw);
                                if (formaPrawnaRow != null && !formaPrawnaRow.OsobaPrawna)
                                {
                                    numerNip = CntrlDeklaracja.BrakNIP;
                                }
                            }
                            else
                            {
                                numerNip = CntrlDeklaracja.BrakNIP;
                            }
                            if (string.IsNullOrEmpty(numerNip) || numerNip == CntrlDeklaracja.BrakNIP)
                            {
                                // A null or placeholder number is replaced for a foreign
                                // contractor that has an EU number. Every occurrence of the
                                // country code is removed from NIPUE and the code is put in front
                                // once. For SyKraj "DE", both "DE123" and "123" give "DE123".
                                if (!string.IsNullOrEmpty(kthRow.SyKraj) && kthRow.SyKraj != "PL" && !string.IsNullOrEmpty(kthRow.NIPUE))
                                {
                                    numerNip = kthRow.SyKraj + kthRow.NIPUE.Replace(kthRow.SyKraj, "");
                                }
                            }
                            wierszSprzedazy.NrKontrahenta = numerNip;
                            if (string.IsNullOrWhiteSpace(wierszSprzedazy.NazwaKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta o numerze: " + daneDokRow.SySlow + " - " + daneDokRow.Analityka);
                            }
                            if (string.IsNullOrWhiteSpace(wierszSprzedazy.AdresKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono adresu kontrahenta o numerze: " + daneDokRow.SySlow + " - " + daneDokRow.Analityka);
                            }
                            // A null number, which happens for legal persons without a NIP, ends
                            // up here as a note. The placeholder value does not.
                            if (string.IsNullOrWhiteSpace(wierszSprzedazy.NrKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta o numerze: " + daneDokRow.SySlow + " - " + daneDokRow.Analityka);
                            }
                        }
                    }
                    else
                    {
                        DSFKDokKontrahenci.FKDokKontrahenciRow kthRow = this.dsDokKth.FKDokKontrahenci.FindByOkresORokMiesDowodNrDokLp(daneDokRow.OkresO, daneDokRow.Rok, daneDokRow.Mies, daneDokRow.DowodNr, daneDokRow.DokLp);
                        if (kthRow == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + daneDokRow.DokNr + " z dowodu: " + daneDokRow.DowodNr);
                        }
                        else
                        {
                            wierszSprzedazy.NazwaKontrahenta = this.DajNazwePelnaFirmy(kthRow.NaKth1, kthRow.NaKth2, kthRow.NaKth3, kthRow.NaKth4);
                            wierszSprzedazy.AdresKontrahenta = this.DajAdres(kthRow);
                            string numerNip = null;
                            if (!string.IsNullOrWhiteSpace(kthRow.NIP))
                            {
                                numerNip = kthRow.NIP.Replace("-", "").Replace(" ", "");
                            }
                            else
                            {
                                // For contractors stored with the document, a missing NIP always
                                // becomes the placeholder. The legal form and EU number are not
                                // consulted, so the note below is not raised by a missing NIP.
                                numerNip = CntrlDeklaracja.BrakNIP;
                            }
                            wierszSprzedazy.NrKontrahenta = numerNip;
                            if (string.IsNullOrWhiteSpace(wierszSprzedazy.NazwaKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta dla dokumentu: " + daneDokRow.DokNr + " z dowodu: " + daneDokRow.DowodNr);
                            }
                            if (string.IsNullOrWhiteSpace(wierszSprzedazy.AdresKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono adresu kontrahenta dla dokumentu: " + daneDokRow.DokNr + " z dowodu: " + daneDokRow.DowodNr);
                            }
                            if (string.IsNullOrWhiteSpace(wierszSprzedazy.NrKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta dla dokumentu: " + daneDokRow.DokNr + " z dowodu: " + daneDokRow.DowodNr);
                            }
                        }
                    }
                }
                else
                {
                    wierszSprzedazy = sprzedazIdDanych.SprzedazWiersz;
                }
                // The amount goes into the property named "K_" plus the column number, for example
                // K_19. The row type must have a decimal property of that name. The matching
                // "Specified" property is optional and is set to true only if it exists.
                string nazwaKolumnyWystawienia = "K_" + numerKolumnyJPK.ToString();
                string nazwaKolumnySpecifiedSprzedazy = nazwaKolumnyWystawienia + "Specified";
                PropertyInfo propertyWarto = wierszSprzedazy.GetType().GetProperty(nazwaKolumnyWystawienia);
                PropertyInfo propertySpecifiedColSprzedazy = wierszSprzedazy.GetType().GetProperty(nazwaKolumnySpecifiedSprzedazy);
                // A new line starts at 0, so this builds a running total per document and column.
                // Source rows of 100 and 23 for the same document and column give 123.
                decimal nowaKwotaKolumny = (decimal)propertyWarto.GetValue(wierszSprzedazy, null) + zrodloDanychRow.WartoscDoSumy;
                propertyWarto.SetValue(wierszSprzedazy, nowaKwotaKolumny, null);
                if (propertySpecifiedColSprzedazy != null)
                {
                    propertySpecifiedColSprzedazy.SetValue(wierszSprzedazy, true, null);
                }
                // The returned total includes every matched source row, whether it created a new
                // line or added to an existing one.
                sumaKwot += zrodloDanychRow.WartoscDoSumy;
            }
            return sumaKwot;
        }
        /// <summary>
        /// Purchase counterpart of StworzWierszeSprzedazy. It merges by the same document key and
        /// numbers lines the same way. It differs in the dates written and in having no placeholder
        /// for a missing NIP.
        /// </summary>
        private decimal StworzWierszeZakupu(int numerKolumnyJPK, DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej, DSSumyZbiorczeVAT dsSumyZbiorcze, string nzKolumnySumyZbiorczej, List<JPKZakupIdDanych> zakupy, List<string> bledyIUwagi)
        {
            decimal sumaKwot = 0m;
            foreach (DSSumyZbiorczeVAT.ZrodlaDanychRow zrodloDanychRow in dsSumyZbiorcze.ZrodlaDanych.Where(z => z.OkresO == wartoscSumyZbiorczej.OkresO && z.RokObOd == wartoscSumyZbiorczej.RokObOd &&
                z.McObOd == wartoscSumyZbiorczej.McObOd && z.WzorzecSumyVat == wartoscSumyZbiorczej.WzorzecSumyVat && z.SySumyVat == wartoscSumyZbiorczej.SySumyVat &&
                z.CustLpPrezentacji == wartoscSumyZbiorczej.CustLpPrezentacji && z.CustNazwaKolumnyWartosciDtFKVatSumy == nzKolumnySumyZbiorczej))
            {
                DSSumyZbiorczeVAT.DaneDokumentyRow daneDokRow = zrodloDanychRow.DaneDokumentyRow;
                KluczDokumentu kluczDok = new KluczDokumentu(daneDokRow.OkresO, daneDokRow.Rok, daneDokRow.Mies, daneDokRow.DowodNr, daneDokRow.DokLp);
                JPKZakupIdDanych zakupIdDanych = zakupy.FirstOrDefault(z => kluczDok.Equals(z.KluczDokumentu));
                JPKZakupWiersz wierszZakupu;
                if (zakupIdDanych == null) 
                {
                    wierszZakupu = new JPKZakupWiersz();
                    zakupIdDanych = new JPKZakupIdDanych();
                    zakupy.Add(zakupIdDanych);
                    zakupIdDanych.IdDanych = daneDokRow.IdDanych;
                    zakupIdDanych.KluczDokumentu = kluczDok;
                    zakupIdDanych.ZakupWiersz = wierszZakupu;
                    wierszZakupu.LpZakupu = zakupy.Count.ToString(CultureInfo.InvariantCulture);
                    wierszZakupu.DowodZakupu = daneDokRow.DokNr;
                    wierszZakupu.DataZakupu = daneDokRow.DokDtWys;
                    // The receipt date is written only when present, and only its date part is
                    // kept. Without it, the Specified flag stays false and the element is left
                    // out.
                    if (!daneDokRow.IsDokDtWpNull())
                    {
                        wierszZakupu.DataWplywu = daneDokRow.DokDtWp.Date;
                        wierszZakupu.DataWplywuSpecified = true;
                    }
                    if (daneDokRow.JakKth == "L")
                    {
                        DSXSlKth.XSlKthRow kthRow = this.dsXSlKth.XSlKth.FindBySySlowSyKth(daneDokRow.SySlow, daneDokRow.Analityka);
                        if (kthRow == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + daneDokRow.DokNr + " z dowodu: " + daneDokRow.DowodNr);
                        }
                        else
                        {
                            wierszZakupu.NazwaDostawcy = this.DajNazwePelnaFirmy(kthRow.NaKth1, kthRow.NaKth2, kthRow.NaKth3, kthRow.NaKth4,
                                kthRow.NaKth5, kthRow.NaKth6);
                            wierszZakupu.AdresDostawcy = this.DajAdres(kthRow);
                            string numerNip = null;
                            // Purchase suppliers get only a cleaned NIP. A blank NIP leaves the
                            // number null and produces a note, with no placeholder and no EU
                            // number.
                            if (!string.IsNullOrWhiteSpace(kthRow.NIP))
                            {
                                numerNip = kthRow.NIP.Replace("-", "").Replace(" ", "");
                            }
                            wierszZakupu.NrDostawcy = numerNip;
                        }
                        // These three checks sit outside the found/not-found branch. A supplier
                        // missing from the dictionary therefore adds the not-found note plus all
                        // three not-filled notes.
                        if (string.IsNullOrWhiteSpace(wierszZakupu.NazwaDostawcy))
                        {
                            bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta o numerze: " + daneDokRow.SySlow + " - " + daneDokRow.Analityka);
                        }
                        if (string.IsNullOrWhiteSpace(wierszZakupu.AdresDostawcy))
                        {
                            bledyIUwagi.Add("Nie wypełniono adresu kontrahenta o numerze: " + daneDokRow.SySlow + " - " + daneDokRow.Analityka);
                        }
                        if (string.IsNullOrWhiteSpace(wierszZakupu.NrDostawcy))
                        {
                            bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta o numerze: " + daneDokRow.SySlow + " - " + daneDokRow.Analityka);
                        }
                    }
                    else
                    {
                        DSFKDokKontrahenci.FKDokKontrahenciRow kthRow = this.dsDokKth.FKDokKontrahenci.FindByOkresORokMiesDowodNrDokLp(daneDokRow.OkresO, daneDokRow.Rok, daneDokRow.Mies, daneDokRow.DowodNr, daneDokRow.DokLp);
                        if (kthRow == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + daneDokRow.DokNr + " z dowodu: " + daneDokRow.DowodNr);
                        }
                        else
                        {
                            wierszZakupu.NazwaDostawcy = this.DajNazwePelnaFirmy(kthRow.NaKth1, kthRow.NaKth2, kthRow.NaKth3, kthRow.NaKth4);
                            wierszZakupu.AdresDostawcy = this.DajAdres(kthRow);
                            string numerNip = null;
                            if (!string.IsNullOrWhiteSpace(kthRow.NIP))
                            {
                                numerNip = kthRow.NIP.Replace("-", "").Replace(" ", "");
                            }
                            wierszZakupu.NrDostawcy = numerNip;
                            if (string.IsNullOrWhiteSpace(wierszZakupu.NazwaDostawcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta dla dokumentu: " + daneDokRow.DokNr + " z dowodu: " + daneDokRow.DowodNr);
                            }
                            if (string.IsNullOrWhiteSpace(wierszZakupu.AdresDostawcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono adresu kontrahenta dla dokumentu: " + daneDokRow.DokNr + " z dowodu: " + daneDokRow.DowodNr);
                            }
                            if (string.IsNullOrWhiteSpace(wierszZakupu.NrDostawcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta dla dokumentu: " + daneDokRow.DokNr + " z dowodu: " + daneDokRow.DowodNr);
                            }
                        }
                    }
                }
                else
                {
                    wierszZakupu = zakupIdDanych.ZakupWiersz;
                }
                // Same reflection step as for sales, on the purchase row type. The K_n property
                // must exist and be decimal.
                string nazwaKolumnyWystawienia = "K_" + numerKolumnyJPK.ToString();
                string nazwaKolumnySpecifiedZakupu = nazwaKolumnyWystawienia + "Specified";
                PropertyInfo propertyWarto = wierszZakupu.GetType().GetProperty(nazwaKolumnyWystawienia);
                PropertyInfo propertySpecifiedColZakupu = wierszZakupu.GetType().GetProperty(nazwaKolumnySpecifiedZakupu);
                decimal nowaKwotaKolumny = (decimal)propertyWarto.GetValue(wierszZakupu, null) + zrodloDanychRow.WartoscDoSumy;
                propertyWarto.SetValue(wierszZakupu, nowaKwotaKolumny, null);
                if (propertySpecifiedColZakupu != null)
                {
                    propertySpecifiedColZakupu.SetValue(wierszZakupu, true, null);
                }
                sumaKwot += zrodloDanychRow.WartoscDoSumy;
            }
            return sumaKwot;
        }

        /// <summary>
        /// Pobranie numeru wzoru kolumny deklaracji JPK odpowiadającej polu VAT7 formularza
        /// </summary>
        /// <param name="numerPolaVat7">Numer pola VAT-7</param>
        /// <returns>Numer wzoru kolumny w deklaracji JPK</returns>
        private int WyznaczNumerKolumnyJPK(string numerPolaVat7)
        {
            int numerKolumnyJPK;
            // Throws FormatException for a non-numeric field number. The exception is not caught
            // here and reaches TworzFormularz.
            int numerPoleVAT7 = int.Parse(numerPolaVat7);

            // For both supported patterns the JPK column number equals the form field number. Any
            // other form ends construction with an exception.
            if (this.formularzVat7.symbDeklaracji == "VAT-7" && this.formularzVat7.numerWzoru.GetValueOrDefault() == 17 ||
                this.formularzVat7.symbDeklaracji == "VAT-7K" && this.formularzVat7.numerWzoru.GetValueOrDefault() == 11)
            {
                numerKolumnyJPK = numerPoleVAT7;
            }
            else
            {
                throw new InvalidOperationException("Błędny numer wzoru deklaracji VAT-7: " + CntrlFormularzePodatkowe.DajOpisFormularza(this.formularzVat7, false));
            }
            return numerKolumnyJPK;
        }
        /// <summary>
        /// Pobranie nazwy kolumny z sumami zbiorczymi VAT 
        /// </summary>
        /// <param name="rodzajWartosci">Rodzaj wartości w polu formularza</param>
        /// <returns>Nazwa kolumny z sumą zbiorczymi dla wskazanego rodzaju wartości</returns>
        private string DajSymbolNettoVatBruttoSumyZbiorcze(RdWartosciPozDefEnum rodzajWartosci)
        {
            string nazwaKolumnySumyZbiorczej;
            // Maps the value kind to the matching column name constant of DSSumyZbiorczeVAT. A
            // kind other than net, VAT or gross returns null.
            if (rodzajWartosci == RdWartosciPozDefEnum.Netto)
            {
                nazwaKolumnySumyZbiorczej = DSSumyZbiorczeVAT.WartoscNetto;
            }
            else if (rodzajWartosci == RdWartosciPozDefEnum.Vat)
            {
                nazwaKolumnySumyZbiorczej = DSSumyZbiorczeVAT.WartoscVat;
            }
            else if (rodzajWartosci == RdWartosciPozDefEnum.Brutto)
            {
                nazwaKolumnySumyZbiorczej = DSSumyZbiorczeVAT.WartoscBrutto;
            }
            else
            {
                nazwaKolumnySumyZbiorczej = null;
            }
            return nazwaKolumnySumyZbiorczej;
        }

        /// <summary>
        /// Znajduje sumy zbiorcze zdefiniowane dla pól stawek VAT
        /// </summary>
        /// <param name="definicjaPol">Definicja pól formularza</param>
        /// <returns>Wzorce sum zbiorczych znalezione w polach</returns>
        private FKVatSumyWzorzec[] DajUzyteWzorceSumZbiorczychWPozycjach(FKFormularzePodatkowePozDef[] definicjaPol)
        {
            // Patterns are found by the key okresO, start year, start month and pattern name.
            // Tuple compares by value, so two fields with the same key add one pattern. Fields
            // with the same name but a different month add two, which the caller rejects.
            List<Tuple<int, int, int, string>> znalezioneWzorce = new List<Tuple<int, int, int, string>>();
            List<FKVatSumyWzorzec> wzorceSum = new List<FKVatSumyWzorzec>();
            foreach (FKFormularzePodatkowePozDef defPola in definicjaPol)
            {
                TypWartosciPozDefEnum? typWartosciPozycji = null;
                try
                {
                    typWartosciPozycji = TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString());
                }
                catch { }
                if (!typWartosciPozycji.HasValue || typWartosciPozycji.Value != TypWartosciPozDefEnum.SumaZbiorcza)
                {
                    continue;
                }
                if (defPola.wzorzecSumyVat != null && defPola.rokObOd.HasValue && defPola.mcObOd.HasValue)
                {
                    Tuple<int, int, int, string> idZnalezionegoWzorca = new Tuple<int, int, int, string>(defPola.okresO.Value, defPola.rokObOd.Value, defPola.mcObOd.Value, defPola.wzorzecSumyVat);
                    if (!znalezioneWzorce.Contains(idZnalezionegoWzorca))
                    {
                        znalezioneWzorce.Add(idZnalezionegoWzorca);
                        // The pattern is loaded once per distinct key. Whatever DajObiekt returns,
                        // even null, is added to the list.
                        FKVatSumyWzorzec wzorzecSumaVat = FKVatSumyWzorzec.DajObiekt(defPola.okresO.Value, defPola.rokObOd.Value, defPola.mcObOd.Value, defPola.wzorzecSumyVat);
                        wzorceSum.Add(wzorzecSumaVat);
                    }
                }
            }
            return wzorceSum.ToArray();
        }
        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji()
        {
            KonstruktorFormularzaAttr atrybutKonstruktorDeklaracji = null;
            // Only attributes declared directly on this class are read, not inherited ones. The
            // method returns null unless there is exactly one.
            object[] atrybutyKlasy = this.GetType().GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);
            if (atrybutyKlasy.Length == 1)
            {
                atrybutKonstruktorDeklaracji = (KonstruktorFormularzaAttr)atrybutyKlasy[0];
            }
            return atrybutKonstruktorDeklaracji;
        }

        private bool CzyFormularzVATObslugiwany(XSlFormularzePodatkowe formularz)
        {
            // A missing pattern number counts as 0, so a definition without one is never
            // supported.
            return (formularz.symbDeklaracji == "VAT-7" && formularz.numerWzoru.GetValueOrDefault() == 17) ||
                (formularz.symbDeklaracji == "VAT-7K" && formularz.numerWzoru.GetValueOrDefault() == 11);
        }

        private string DajNazwePelnaFirmy(params string[] czlonyNazwy)
        {
            // TakeWhile stops at the first blank part, so later parts are dropped. ("A", "B", "",
            // "D") gives "A B", and an empty first part gives an empty name.
            return string.Join(" ", czlonyNazwy.TakeWhile(c => !string.IsNullOrWhiteSpace(c)));
        }

        private string DajAdres(DSXSlKth.XSlKthRow kthRow)
        {
            string krajPelny = null;
            // The country name is looked up only for a country other than PL. The comparison
            // ignores case, so "pl" also counts as domestic and gets no country name.
            if (!kthRow.IsSyKrajNull() && !string.Equals(kthRow.SyKraj, "PL", StringComparison.CurrentCultureIgnoreCase))
            {
                DSXPanstwa.XPanstwaRow panRow = this.dsPanstwa.XPanstwa.FindBySyKraj(kthRow.SyKraj);
                if (panRow != null)
                {
                    krajPelny = panRow.NaPL;
                }
            }
            string nazwaMiasta = null;
            if (!kthRow.IsIdMiejscowoscNull())
            {
                Infra.XInfra.DSXSlMiast.XSlMiastRow miastoRow = this.dsMiasta.XSlMiast.FindByNrMiasta(kthRow.IdMiejscowosc);
                if (miastoRow != null)
                {
                    nazwaMiasta = miastoRow.NMiasta;
                }
            }
            string nazwaPoczty = null;
            // The post office town comes from a separate city reference. If the reference is
            // missing or not found, the post office stays null.
            if (!kthRow.IsIdPocztaMiejscNull())
            {
                Infra.XInfra.DSXSlMiast.XSlMiastRow miastoRow = this.dsMiasta.XSlMiast.FindByNrMiasta(kthRow.IdPocztaMiejsc);
                if (miastoRow != null)
                {
                    nazwaPoczty = miastoRow.NMiasta;
                }
            }
            return this.DajAdres(kthRow.KodPoczt, kthRow.Ulica, kthRow.NrDomu, kthRow.NrLokalu, nazwaMiasta, nazwaPoczty, kthRow.SyKraj, krajPelny);
        }
        private string DajAdres(DSFKDokKontrahenci.FKDokKontrahenciRow kthRow)
        {
            string krajPelny = null;
            if (!string.IsNullOrWhiteSpace(kthRow.SyKraj) && !string.Equals(kthRow.SyKraj, "PL", StringComparison.CurrentCultureIgnoreCase))
            {
                DSXPanstwa.XPanstwaRow panRow = this.dsPanstwa.XPanstwa.FindBySyKraj(kthRow.SyKraj);
                if (panRow != null)
                {
                    krajPelny = panRow.NaPL;
                }
            }
            string nazwaMiasta = null;
            // The city name comes from the city dictionary when a city number is set. Only without
            // a number is the free-text NMiasta used, so a number that is not found leaves the
            // city empty.
            if (!kthRow.IsNrMiastaNull())
            {
                Infra.XInfra.DSXSlMiast.XSlMiastRow miastoRow = this.dsMiasta.XSlMiast.FindByNrMiasta(kthRow.NrMiasta);
                if (miastoRow != null)
                {
                    nazwaMiasta = miastoRow.NMiasta;
                }
            }
            else if(!string.IsNullOrWhiteSpace(kthRow.NMiasta))
            {
                nazwaMiasta = kthRow.NMiasta;
            }
            // Document contractor data carries no post office reference, so the post office is
            // always passed as null.
            string nazwaPoczty = null;
            return this.DajAdres(kthRow.KodPoczt, kthRow.Ulica, kthRow.NrDomu, kthRow.NrLokalu, nazwaMiasta, nazwaPoczty, kthRow.SyKraj, krajPelny);
        }
        private string DajAdres(string kodPocztowy, string ulica, string numerDomu, string numerLokalu, string miejscowosc, string poczta, string kodKraju, string nazwaKraju)
        {
            string adres = Strings.DajAdres(miejscowosc, poczta, kodPocztowy, ulica, numerDomu, numerLokalu, kodKraju, nazwaKraju);
            // Any line breaks in the formatted address are replaced by single spaces, so the JPK
            // field holds one line.
            return adres.Replace(Environment.NewLine, " ");
        }
    }
}
