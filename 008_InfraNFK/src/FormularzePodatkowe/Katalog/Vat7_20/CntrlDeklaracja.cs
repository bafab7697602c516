/*
 * Builds a tax form as a flat list of field-code/value pairs, for the form symbol and pattern
 * number declared in the class attribute. The constructor rejects any form record that does not
 * match that attribute. TworzFormularz then runs six fill steps in a fixed order, and each step
 * appends to one shared field list and one shared notes list. Company and tax-office data come
 * from the active XFirmaCechy record for the period. Amount fields come from VAT summary totals
 * computed through CntrlEwidencjaVAT, guided by the field definitions stored for the form. Most
 * data problems are recorded as notes rather than thrown, and an exception only stops the
 * remaining steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Infra.Bezpieczenstwo;
using Infra.NFK.EwidencjaVAT;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;
using Infra.XInfra;


namespace Infra.NFK.FormularzePodatkowe.Katalog.Vat7_20
{
    /// <summary>
    /// Formularz VAT-7 (20)
    /// </summary>
    [KonstruktorFormularzaAttr("VAT-7", 20)]
    public class CntrlDeklaracja : IKonstruktorFormularza
    {
        #region Pola

        /// <summary>
        /// Uprawnienia
        /// </summary>
        private Uprawnienia upr;

        /// <summary>
        /// Control ekport deklaracji
        /// </summary>
        private CntrlEksportDeklaracijEPodatnik ce;

        /// <summary>
        /// Dane identyfikujące formularz
        /// </summary>
        private XSlFormularzePodatkowe formularz;

        /// <summary>
        /// Nazwa konkretnej deklaracji
        /// </summary>
        private string nazwaDeklaracji;

        /// <summary>
        /// Okres deklaracji
        /// </summary>
        private RokMiesiac rokMiesiac;

        /// <summary>
        /// Czy jest to korekta?
        /// </summary>
        private bool czyKorekta;

        /// <summary>
        /// Uzasadnienie korekty
        /// </summary>
        private string uzasadnienieKorekty;

        /// <summary>
        /// Dane okresu
        /// </summary>
        private XOkresy okres;

        #endregion Pola


        #region Konstruktor

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="upr">Uprawnienia</param>
        /// <param name="formularz">Dane identyfkacyjne konkretnego formularza</param>
        /// <param name="nazwaDeklaracji">Nazwa konkretnej deklaracji</param>
        /// <param name="rokMiesiac">Okres deklaracji</param>
        /// <param name="czyKorekta">Czy jest to korekta?</param>
        /// <param name="uzasadnienieKorekty">Uzasadnienie korekty</param>
        public CntrlDeklaracja(
            Uprawnienia upr,
            XSlFormularzePodatkowe formularz,
            string nazwaDeklaracji,
            RokMiesiac rokMiesiac,
            bool czyKorekta,
            string uzasadnienieKorekty,
            XOkresy okres
            )
        {
            // The check runs before any field is assigned, so no instance exists for a mismatched
            // form. It only needs GetType on this object, which is why calling an instance method
            // here is possible before the fields are set.
            if ( !CzyFormularzObslugiwany(formularz) ) {
                throw new ArgumentException( "Ta klasa nie służy do obsługi tego formularza. Przekazano formularz: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularz, false) );
            }

            this.okres = okres;

            this.upr = upr;

            this.formularz = formularz;

            this.nazwaDeklaracji = nazwaDeklaracji;

            // ce formats every non-text value placed in the result, through its Wartosc overloads
            // for int, decimal and DateTime.
            this.ce = new CntrlEksportDeklaracijEPodatnik();

            this.rokMiesiac = rokMiesiac;
            this.czyKorekta = czyKorekta;
            this.uzasadnienieKorekty = uzasadnienieKorekty;
        }

        #endregion Konstruktor



        #region Publiczne


        /// <summary>
        /// Uworzenie formularza
        /// </summary>
        /// <returns>Wynik konstrukcji formularza</returns>
        public WynikKonstrukcjiFormularza TworzFormularz()
        {
            // wynik and bledyIUwagi are passed to every fill step and shared by all of them, so
            // the field order in the result follows the step order below.
            List<WartoscPolaFormularza> wynik = new List<WartoscPolaFormularza>();
            List<string> bledyIUwagi = new List<string>();
            WynikKonstrukcjiFormularza res = new WynikKonstrukcjiFormularza();

            // If a step throws, the later steps are skipped. Fields already appended stay in
            // FormularzPoleWartosc, CzyUtworzono is false and the exception message becomes a
            // note. Notes added by the steps themselves do not make CzyUtworzono false.
            try {
                this.WypelnijNaglowek( wynik, bledyIUwagi );
                this.WypelnijOkres ( wynik, bledyIUwagi );
                this.WypelnijCelIMiejsceSkladania( wynik, bledyIUwagi );
                this.WypelnijDaneFirmy( wynik, bledyIUwagi );
                this.WypelnijDaneSzczegolowe( wynik, bledyIUwagi );
                this.WypelnijZalaczniki( wynik, bledyIUwagi );
                res.CzyUtworzono = true;
            }
            catch ( Exception ex ) {
                res.CzyUtworzono = false;
                bledyIUwagi.Add( "Błąd: " + ex.Message );
            }

            // These are set whether or not construction succeeded, so a caller always gets the
            // name and the partial field list.
            res.Nazwa = this.nazwaDeklaracji;
            res.RodzajFormularza = RodzajFormularzaEnum.Deklaracja_PoleWartosc;
            res.BledyIUwagiKonstrukcji = bledyIUwagi.ToArray();
            res.FormularzPoleWartosc = wynik.ToArray();

            return res;
        }

        #endregion

        
        #region Prywatne

        /// <summary>
        /// Sprawdzenie, czy jest obsługiwany formularz
        /// </summary>
        /// <param name="formularz">Formularz do sprawdzenia</param>
        /// <returns>Wynik sprawdzenia</returns>
        private bool CzyFormularzObslugiwany( XSlFormularzePodatkowe formularz )
        {
            KonstruktorFormularzaAttr obslugiwanymFormularz = this.DajAtrybutKonstruktorDeklaracji();
            if ( obslugiwanymFormularz != null) {
                // Passes the record's symbol and pattern number to the attribute's own comparison.
                // numerWzoru is read through .Value here.
                return obslugiwanymFormularz.CzyFormularzObslugiwany( formularz.symbDeklaracji, formularz.numerWzoru.Value );
            }

            return false;
        }


        /// <summary>
        /// Dajemy atrybut KonstruktorFormularzaAttr
        /// </summary>
        /// <returns>Atrybut definiujący konstruktor formularza</returns>
        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji()
        {
            KonstruktorFormularzaAttr obslugiwanymFormularz = null;
            object[] atryButy = this.GetType().GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);
            // Only exactly one attribute counts. With none or several, the result is null, and
            // CzyFormularzObslugiwany then returns false.
            if ( atryButy.Length == 1 ) {
                obslugiwanymFormularz = (KonstruktorFormularzaAttr)atryButy[0];
            }
            return obslugiwanymFormularz;
        }

        /// <summary>
        /// Wypełnienie danych nagłowka formularza
        /// </summary>
        /// <param name="wynik">Zasilany wynik wypełniania formularza</param>
        /// <param name="bledyIUwagi">Zasilane dane o błędach podczas wypełnianai i uwagach</param>
        private void WypelnijNaglowek( List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi )
        {
            wynik.Add( new WartoscPolaFormularza( "Nazwa", this.nazwaDeklaracji ) );
            // No null check is done here because the constructor already required the attribute to
            // exist.
            KonstruktorFormularzaAttr obslugiwanymFormularz = this.DajAtrybutKonstruktorDeklaracji();
            // The value is the symbol followed by the number in brackets; for example, symbol
            // VAT-7 and number 20 give "VAT-7(20)".
            wynik.Add( new WartoscPolaFormularza( "Typ", obslugiwanymFormularz.SymbolWzoru + "(" + obslugiwanymFormularz.NumerWzoru.ToString() + ")" ) );
        }

        /// <summary>
        /// Wypełnienie okresu
        /// </summary>
        /// <param name="wynik">Zasilany wynik wypełniania formularza</param>
        /// <param name="bledyIUwagi">Zasilane dane o błędach podczas wypełnianai i uwagach</param>
        private void WypelnijOkres( List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi )
        {
            // P004 holds the month and P005 the year, both formatted by the integer overload of
            // ce.Wartosc.
            wynik.Add( new WartoscPolaFormularza("P004",     this.ce.Wartosc( (int) this.rokMiesiac.Miesiac )) );
            wynik.Add( new WartoscPolaFormularza("P005",     this.ce.Wartosc( (int)this.rokMiesiac.Rok ) ));
        }


        /// <summary>
        /// Wypełnienie celu i miejsca złożenia
        /// </summary>
        /// <param name="wynik">Zasilany wynik wypełniania formularza</param>
        /// <param name="bledyIUwagi">Zasilane dane o błędach podczas wypełnianai i uwagach</param>
        private void WypelnijCelIMiejsceSkladania( List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi )
        {
            XFirmaCechy firma = null;
            XSlUS urzadSkarbowy = null;
            // WypelnijDaneFirmy repeats the same lookup. A missing company therefore adds the same
            // note once here and once there, in a single build.
            firma = XFirmaCechy.DajObiektAktywny( this.okres.okresO, "XFC" );

            if ( firma != null ) {
                // The tax office is found through the company's opisFirmy2 value.
                urzadSkarbowy = XSlUS.DajObiekt( firma.opisFirmy2 );
            }

            if ( firma == null ) {
                bledyIUwagi.Add( "Nie odnaleziono danych firmy w tabeli XFirmaCechy" );
            }

            // When the company is missing, urzadSkarbowy stays null, so this note is added as
            // well.
            if ( urzadSkarbowy == null ) {
                bledyIUwagi.Add( "Nie odnaleziono danych o urzędzie skarbowym w tabeli XFirmaCechy" );
            }

            // P006 is left out when no office is found, and the step carries on without it.
            if ( urzadSkarbowy != null ) {
                wynik.Add( new WartoscPolaFormularza("P006",         urzadSkarbowy.kodEUS) );
            }

            // P007 is 1 for an ordinary return and 2 for a correction.
            if ( this.czyKorekta == false ) {
                wynik.Add( new WartoscPolaFormularza("P007",         this.ce.Wartosc( 1 )) );
            }
            else {
                wynik.Add( new WartoscPolaFormularza("P007",         this.ce.Wartosc( 2 )) );
            }
            
        }
        
        /// <summary>
        /// Wypełnienie danych firmy
        /// </summary>
        /// <param name="wynik">Zasilany wynik wypełniania formularza</param>
        /// <param name="bledyIUwagi">Zasilane dane o błędach podczas wypełnianai i uwagach</param>
        private void WypelnijDaneFirmy( List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi ) 
        {

            XFirmaCechy firma = XFirmaCechy.DajObiektAktywny( this.okres.okresO, "XFC" );

            // Without a company record, no identity fields are produced, not even P001.
            if (firma == null) {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
                return;
            }

            wynik.Add( new WartoscPolaFormularza("P001",        firma.nIP) );

            // Only the exact value "F" selects the natural-person branch. Any other value,
            // including null, goes to this branch.
            if ( firma.syFormyPraw != "F" ) { // Nie osoba fizyczna
                // The name is built from whichever of naFirmy1 to naFirmy4 are not blank, joined
                // by single spaces; for example, "Alfa", blank, "Beta", blank gives "Alfa Beta".
                List<string> nazwaFirmalista = new List<string>();
                if (!String.IsNullOrWhiteSpace(firma.naFirmy1)) {
                    nazwaFirmalista.Add(firma.naFirmy1);
                }
                if (!String.IsNullOrWhiteSpace(firma.naFirmy2)) {
                    nazwaFirmalista.Add(firma.naFirmy2);
                }
                if (!String.IsNullOrWhiteSpace(firma.naFirmy3)) {
                    nazwaFirmalista.Add(firma.naFirmy3);
                }
                if (!String.IsNullOrWhiteSpace(firma.naFirmy4)) {
                    nazwaFirmalista.Add(firma.naFirmy4);
                }
                if ( nazwaFirmalista.Count == 0) {
                    bledyIUwagi.Add("W danych firmy nie wypełniono nazwy pełnej firmy");                    
                }
                string nazwaFirmy = String.Join(" ", nazwaFirmalista);

                // regon2 is appended only after a non-blank regon, and regon3 only after a
                // non-blank regon2. For example, "123", "45", "6" gives "123-45-6", while "123",
                // blank, "6" gives "123". A blank regon leaves the builder empty.
                StringBuilder regonS = new StringBuilder();
                if (String.IsNullOrWhiteSpace(firma.regon)) {
                    bledyIUwagi.Add("W danych firmy nie wypełniono numeru REGON");
                }
                else {
                    regonS.Append(firma.regon);
                    if (!String.IsNullOrWhiteSpace(firma.regon2)) {
                        regonS.Append("-").Append(firma.regon2);
                        if (!String.IsNullOrWhiteSpace(firma.regon3)) {
                            regonS.Append("-").Append(firma.regon3);
                        }
                    }
                }
                string regon = regonS.ToString();

                // P008 = 1 marks an entity. P009_1 (name) and P009_2 (REGON) are each left out
                // when empty.
                wynik.Add( new WartoscPolaFormularza("P008",     this.ce.Wartosc( 1 )) );
                if ( !String.IsNullOrWhiteSpace( nazwaFirmy ) ) {
                    // Joining one string with a separator returns it unchanged, so this adds the
                    // name as built above.
                    wynik.Add( new WartoscPolaFormularza( "P009_1",  String.Join( " ", nazwaFirmy ) ) );
                }
                if ( !String.IsNullOrWhiteSpace( regon ) ) {
                    wynik.Add( new WartoscPolaFormularza( "P009_2", regonS.ToString() ) );
                }
            }
            else { // Osoba fizyczna
                // For a natural person, naFirmy3 supplies the first name and naFirmy4 the surname.
                // Each blank value gives a note and an empty string.
                string imie;
                if (!String.IsNullOrWhiteSpace(firma.naFirmy3)) {
                    imie = firma.naFirmy3;
                }
                else {
                    bledyIUwagi.Add("W danych firmy nie wypełniono imienia");
                    imie = string.Empty;
                }

                string nazwisko;
                if (!String.IsNullOrWhiteSpace(firma.naFirmy4)) {
                    nazwisko = firma.naFirmy4;
                } else {
                    bledyIUwagi.Add("W danych firmy nie wypełniono nazwiska");
                    nazwisko = string.Empty;
                }

                DateTime? dataUrodzenia; 
                // Years up to 1900 are treated as unset, as is a null dataRozpDzial.
                if ( firma.dataRozpDzial != null && firma.dataRozpDzial.Value.Year > 1900 ) {
                    dataUrodzenia = firma.dataRozpDzial;
                }
                else {
                    bledyIUwagi.Add("W danych firmy nie wypełniono daty urodzenia");
                    dataUrodzenia = null;
                }

                // A blank PESEL gives a note and an empty string, so P009_4 is later left out.
                string pesel;
                if (!String.IsNullOrWhiteSpace(firma.pESEL)) {
                    pesel = firma.pESEL;
                }
                else {
                    bledyIUwagi.Add("W danych firmy nie wypełniono numeru PESEL");
                    pesel = string.Empty;
                }

                // P008 = 2 marks a natural person. P009_1 is the surname, P009_2 the first name,
                // P009_3 the birth date formatted by ce and P009_4 the PESEL; each is skipped when
                // empty or null.
                wynik.Add( new WartoscPolaFormularza( "P008",       this.ce.Wartosc( 2 ) ) );
                if ( !String.IsNullOrWhiteSpace( nazwisko ) ) {
                    wynik.Add( new WartoscPolaFormularza( "P009_1", nazwisko ) );
                }
                if ( !String.IsNullOrWhiteSpace( imie ) ) {
                    wynik.Add( new WartoscPolaFormularza( "P009_2", imie ) );
                }
                if ( dataUrodzenia != null ) {
                    wynik.Add( new WartoscPolaFormularza( "P009_3", this.ce.Wartosc( dataUrodzenia.Value ) ) );
                }
                if ( !String.IsNullOrWhiteSpace( pesel ) ) {
                    wynik.Add( new WartoscPolaFormularza( "P009_4", pesel ) );
                }
            }

        }

        /// <summary>
        /// Wypełnienie danych załączników
        /// </summary>
        /// <param name="wynik">Zasilany wynik wypełniania formularza</param>
        /// <param name="bledyIUwagi">Zasilane dane o błędach podczas wypełnianai i uwagach</param>
        private void WypelnijZalaczniki( List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi ) {
            // The justification goes into PZ1013 only for a correction and only when it is not
            // blank. A justification given without a correction is ignored.
            if ( this.czyKorekta && !string.IsNullOrWhiteSpace(this.uzasadnienieKorekty) ) {
                wynik.Add( new WartoscPolaFormularza("PZ1013",       this.uzasadnienieKorekty) );
            }
        }
        

        /// <summary>
        /// Wypełnienie danych szczegółowych
        /// </summary>
        /// <param name="wynik">Zasilany wynik wypełniania formularza</param>
        /// <param name="bledyIUwagi">Zasilane dane o błędach podczas wypełnianai i uwagach</param>
        private void WypelnijDaneSzczegolowe(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            DataSet ds = new DataSet();
            // Loads every field definition for this form's symbol, year, pattern number and the
            // period okresO. Only the first table of ds is read below.
            FKFormularzePodatkowePozDef.DajWszystkoDlaFormularzaOkresO( this.okres.okresO, this.formularz.symbDeklaracji, this.formularz.rok.Value, this.formularz.numerWzoru.Value, ds );            
            

            // Podział definicji pól na pola dotyczące poszczególnych wzorców sum zbiorczych VAT
            FKFormularzePodatkowePozDef[] definicjaPol = ds.Tables[0].Rows.Cast<DataRow>().Select(row => (FKFormularzePodatkowePozDef)FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef( row )).ToArray();
            // All summed fields must come from one summary template, which is what the three
            // checks below enforce.
            var wzorceSum = this.DajUzyteWzorceSumZbiorczychWPozycjach( definicjaPol );

            // With no template, the step stops with a note, and no amount fields are produced.
            if ( wzorceSum.Length == 0 ) {
                bledyIUwagi.Add( "Brak definicji wartości dla pól formularza. Proszę uzupełnić definicję pól." );
                return;
            }

            // Definitions that mix templates are rejected as a whole; no amount field is filled
            // from any of them.
            if ( wzorceSum.Length > 1 ) {
                bledyIUwagi.Add( "Błędna definicja wartości dla pól formularza: definicja pól zawiera wartości sum zbiorczych z róznych wzorców. Proszę poprawić definicję pól." );
                return;
            }

            FKVatSumyWzorzec wzorecSumy = wzorceSum[0];
            // A null entry means the template lookup in DajUzyteWzorceSumZbiorczychWPozycjach
            // found no object.
            if ( wzorecSumy == null ) {
                bledyIUwagi.Add( "Błędna definicja wartości dla pól formularza: nie odnaleziono wzorca sum zbiorczych. Proszę poprawić definicję pól." );
                return;
            }


            // Ustalanie wzorca
            DSSumyZbiorczeVATWybor dsSumyZbiorczeVatWybor = new DSSumyZbiorczeVATWybor();
            CntrlZarzadzanieRaportami cr = new CntrlZarzadzanieRaportami( this.upr, this.okres );
            // Fills the selected-stakes data for the template's okresO. It is read later only for
            // definitions that have lpSumyWgStawek.
            cr.DajVatSumyDSWybor( wzorecSumy.okresO.Value, dsSumyZbiorczeVatWybor );


            // The totals cover exactly one month: rokMiesiac as both start and end, as a tax
            // period, counting only the two booked document statuses.
            ParametrySumyZbiorczeVAT p = new ParametrySumyZbiorczeVAT();
            p.WzorzecSumyVAT = wzorecSumy;
            p.OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy;
            p.OkresOkres = OkresVATOkresEnum.Miesiac;
            p.OkresMiesiacOd = this.rokMiesiac;
            p.OkresMiesiacDo = this.rokMiesiac;
            p.StatusDokumentow = new StatusDokumentowEnum[] {
                StatusDokumentowEnum.Zaksiegowany,
                StatusDokumentowEnum.ZaksiegowanyMcZamkniety
            };

            p.WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie;

            DSEwidencjaVAT dsEwidencjaVAT = new DSEwidencjaVAT();
            DSSumyZbiorczeVAT dsSumyZbiorczeVat = new DSSumyZbiorczeVAT();

            CntrlEwidencjaVAT cevat = new CntrlEwidencjaVAT( this.upr, this.okres );
            // The order matters. Raw data are loaded into dsEwidencjaVAT first, then the value
            // columns are created in dsSumyZbiorczeVat, then values are refreshed from the first
            // into the second. The column lookup below depends on those columns existing.
            cevat.DajDaneSumyZbiorczeVAT( p, dsEwidencjaVAT );
            cevat.UtworzKolumnyWartosciSumyZbiorczeVAT( p, dsSumyZbiorczeVat );
            cevat.OdswiezWartosciZDanychSumyZbiorczeVAT( p, dsEwidencjaVAT, dsSumyZbiorczeVat, true, false );

            // The month as a time range selects which period column of the totals holds the value.
            PrzedzialCzasu okrd = this.rokMiesiac.JakoPrzedzialCzasu();

            // Wypełnianie danymi
            foreach ( var defPola in definicjaPol ) {
                // Only summary-total definitions produce fields; all other kinds are ignored.
                // Unlike in DajUzyteWzorceSumZbiorczychWPozycjach, an exception from Parse is not
                // caught here and would end the whole build in TworzFormularz.
                if ( TypWartosciPozDefEnumParser.Parse( defPola.typWartosci.ToString() ) == TypWartosciPozDefEnum.SumaZbiorcza ) {
                    // A definition that lacks any of these four values is skipped silently, with
                    // no note.
                    if ( defPola.rokObOd != null && defPola.mcObOd != null && !String.IsNullOrEmpty( defPola.wzorzecSumyVat ) && !String.IsNullOrEmpty( defPola.sySumyVat ) ) {

                        DSSumyZbiorczeVAT.FKVatSumyRow sumaRow = null;
                        if (defPola.lpSumyWgStawek == null) {
                            // Without a stakes number, the row is found by its full key, with the
                            // presentation number fixed at 0. Every nullable part is cast to
                            // short.
                            sumaRow = dsSumyZbiorczeVat.FKVatSumy.FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd((short)defPola.okresO.Value, 0, defPola.sySumyVat, defPola.wzorzecSumyVat, (short)defPola.mcObOd.Value, (short)defPola.rokObOd.Value);
                        }
                        else {
                            DSSumyZbiorczeVATWybor.FKRejVatSumyStawkiRow stawkiRow = dsSumyZbiorczeVatWybor.FKRejVatSumyStawki.FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVatLpSumyWgStawek((short)defPola.okresO.Value, (short)defPola.rokObOd.Value, (short)defPola.mcObOd.Value, defPola.wzorzecSumyVat, defPola.sySumyVat, (short)defPola.lpSumyWgStawek.Value);
                            // When no stakes row matches the key, a note is recorded and the field
                            // is skipped. An empty WybraneStawkiVat string splits into one empty
                            // element.
                            if ( stawkiRow == null ) {
                                bledyIUwagi.Add( "Nie odnaleziono wybranych stawek VAT dla pola: " + defPola.numerPola + " - " + defPola.opisPola );
                                continue;
                            }
                            string[] stawkiVat = stawkiRow.WybraneStawkiVat.Split('|');
                            // Takes the first row with the same key whose CustPozVat, split on
                            // '|', is wholly contained in the chosen stakes. For example, with the
                            // chosen stakes "23|8", a row "23" matches and a row "23|5" does not.
                            // Intersect removes duplicates, so a row such as "23|23" never
                            // matches.
                            sumaRow = dsSumyZbiorczeVat.FKVatSumy
                                .Where(
                                    sumaRow1 =>
                                    sumaRow1.OkresO == defPola.okresO.Value && sumaRow1.RokObOd == defPola.rokObOd.Value &&
                                    sumaRow1.McObOd == defPola.mcObOd.Value && sumaRow1.WzorzecSumyVat == defPola.wzorzecSumyVat
                                    && sumaRow1.SySumyVat == defPola.sySumyVat && !String.IsNullOrEmpty(sumaRow1.CustPozVat))
                                .Select(sumaRow1 => new { sumaRow = sumaRow1, stawkiSumy = sumaRow1.CustPozVat.Split('|') })
                                .Where(a => stawkiVat.Intersect(a.stawkiSumy).Count() == a.stawkiSumy.Length)
                                .Select(a => a.sumaRow).FirstOrDefault();
                        }

                        // When no totals row matches, the field is skipped without a note.
                        if ( sumaRow != null ) {

                            RdWartosciPozDefEnum rodzajWartosci = RdWartosciPozDefEnumParser.Parse( defPola.rdWartosci.ToString() );
                            string kolumnaSumyZbiorczej = this.DajSymbolNettoVatBruttoSumyZbiorcze( rodzajWartosci );

                            // A null column means the value kind has no mapping (see
                            // DajSymbolNettoVatBruttoSumyZbiorcze) or no column exists for this
                            // period. Either case is reported as a note.
                            DataColumn kolumnaWartosci = cevat.DajKolumneZWartosciaSumyZbiorczej( dsSumyZbiorczeVat, okrd, kolumnaSumyZbiorczej );

                            if ( kolumnaWartosci != null ) {
                                // The column value is cast straight to decimal, then rounded to
                                // whole units away from zero; for example, 12.5 becomes 13 and
                                // -12.5 becomes -13.
                                decimal wartosc = (decimal)sumaRow[kolumnaWartosci];
                                wartosc = Math.Round( wartosc, 0, MidpointRounding.AwayFromZero );

                                string numerPola;
                                int numerPolaInt;
                                // Numeric field numbers are padded to three digits: "49" gives
                                // "P049" and "7" gives "P007", while "1234" stays "P1234". A
                                // non-numeric number is prefixed as it is and also gives a note.
                                if (Int32.TryParse(defPola.numerPola, out numerPolaInt)) {
                                    numerPola = "P" + numerPolaInt.ToString("000");
                                }
                                else {
                                    numerPola = "P" + defPola.numerPola;
                                    bledyIUwagi.Add("Nie udało się zinterpretować numeru pola jako liczby dla pola: " + defPola.numerPola + " - " + defPola.opisPola);
                                }

                                // A positive P049 only adds a warning note; the value is still
                                // placed in the result.
                                if (numerPola == "P049") {
                                    if (wartosc > 0) {
                                        bledyIUwagi.Add("Niepoprawna wartość pola 49 - wartość pownna być ujemna lub równa zero. Proszę sprawdzić kwoty w dokumentach.");                                        
                                    }
                                }

                                // The definition travels with the value, so each amount field
                                // keeps a link to the definition that produced it.
                                wynik.Add(new WartoscPolaFormularza( numerPola,     this.ce.Wartosc(wartosc), defPola));

                            }
                            else {
                                bledyIUwagi.Add( "Nie udało się odnaleźć wartości sumy zbiorczej dla pola: " + defPola.numerPola + " - " + defPola.opisPola + " w okresie: " + this.rokMiesiac.ToString() + " i rodzaju wartości: " + rodzajWartosci.ToString() );
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dajemy oznaczenie kolumny sumy zbiorczej dla wzora sum zbiorczych
        /// </summary>
        private string DajSymbolNettoVatBruttoSumyZbiorcze( RdWartosciPozDefEnum rodzajWartosci ) {
            // Maps each value kind to its column name in the summary totals. Any other kind
            // returns null, and the caller then reports a missing value.
            switch ( rodzajWartosci ) {
                case RdWartosciPozDefEnum.Netto:
                    return DSSumyZbiorczeVAT.WartoscNetto;
                case RdWartosciPozDefEnum.Vat:
                    return DSSumyZbiorczeVAT.WartoscVat;
                case RdWartosciPozDefEnum.Brutto: 
                    return DSSumyZbiorczeVAT.WartoscBrutto;
                default:
                    return null;

            }
        }

        /// <summary>
        /// Pobranie unikatowego zbioru wzorców sum zbiorczych dla definicji pól beztablicowych (wyliczanych w pozycjach).
        /// </summary>
        private FKVatSumyWzorzec[] DajUzyteWzorceSumZbiorczychWPozycjach( FKFormularzePodatkowePozDef[] definicjaPol )
        {
            // Each key is a tuple of okresO, year, month and template symbol. Tuple equality
            // compares values, so Contains removes duplicates, and templates keep the order in
            // which they first appear.
            var wzorceSum = new List<Tuple<int, int, int, string>>();
            var wyniki = new List<FKVatSumyWzorzec>();
            foreach ( FKFormularzePodatkowePozDef defPola in definicjaPol ) {

                TypWartosciPozDefEnum? typWartosci = null;

                try {
                    // A type value that does not parse is swallowed, leaving typWartosci null, so
                    // that definition is not counted.
                    typWartosci = TypWartosciPozDefEnumParser.Parse( defPola.typWartosci.ToString() );
                }
                catch {}

                if ( typWartosci != null && typWartosci == TypWartosciPozDefEnum.SumaZbiorcza ) {
                    // Unlike the fill loop, this test does not require sySumyVat, and it checks
                    // the template only for null, not for an empty string. A definition can
                    // therefore count here yet be skipped later.
                    if ( defPola.wzorzecSumyVat != null && defPola.rokObOd != null && defPola.mcObOd != null ) {
                        // okresO is read through .Value here without a null check.
                        Tuple<int, int, int, string> wz = new Tuple<int, int, int, string>( defPola.okresO.Value, defPola.rokObOd.Value, defPola.mcObOd.Value, defPola.wzorzecSumyVat );
                        if ( wzorceSum.Contains( wz ) == false ) {
                            wzorceSum.Add( wz );
                            // The result may be null if no template object exists. It is still
                            // added, and the caller reports the definition as wrong.
                            FKVatSumyWzorzec wzorzecSumVat = FKVatSumyWzorzec.DajObiekt(defPola.okresO, defPola.rokObOd, defPola.mcObOd, defPola.wzorzecSumyVat);
                            wyniki.Add( wzorzecSumVat );
                        }
                    }
                }
            }

            return wyniki.ToArray();
        }

        #endregion
    }
}
