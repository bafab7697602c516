/*
 * Builds the field/value pairs of a VAT-UE declaration for one month, using the field definitions
 * of a supported VAT-7 or VAT-7K form. TworzFormularz first loads two counterparty dictionaries
 * into instance fields. It then runs the fill methods in a fixed order: header, period, tax
 * office, company identity and per-counterparty detail rows. The detail step reads VAT summary
 * values linked to declaration fields "12", "21" and "23". For each source document,
 * StworzLubSumujWiersz looks up the counterparty in those dictionaries and adds the value to a row
 * keyed by country code and VAT id. Problems found in the data are collected as messages instead
 * of being thrown.
 */
namespace Infra.NFK.FormularzePodatkowe.Katalog.VatUE_4
{
    #region using

    using Infra.Bezpieczenstwo;
    using Infra.NFK.EwidencjaVAT;
    using Infra.NFK.FormularzePodatkowe.DaneDeklaracja;
    using Infra.NFK.ZarzadzanieRaportami;
    using Infra.Typy;
    using Infra.XInfra;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;


    #endregion

    /// <summary>
    /// Konstruktor deklaracji - VAT- UE(Zalaczejie nr 4)
    /// </summary>
    [KonstruktorFormularzaAttr("VAT-UE", 4)]
    public class CntrlDeklaracja : IKonstruktorFormularza
    {
        #region fields

        /// <summary>
        /// User rights, passed on to the report and VAT-register controllers created in
        /// WypelnijDaneSzczegolowe.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Form whose field definitions are read by symbol, year and template number; the
        /// constructor accepts it only if CzyFormularzVATObslugiwany returns true.
        /// </summary>
        private XSlFormularzePodatkowe formularzVat7;
        /// <summary>
        /// The single month used as both start and end of the VAT sum period, and written to
        /// P004/P005.
        /// </summary>
        private RokMiesiac rokMiesiac;
        private string nazwaDeklaracji;
        /// <summary>
        /// Field numbers of the VAT-7 definition. Only definitions with one of these numbers are
        /// read, and each number sends its values to its own group of detail rows.
        /// </summary>
        private const string NumerPolaUslugi = "12";
        private const string NumerPolaDostawy = "21";
        private const string NumerPolaNabycia = "23";
        /// <summary>
        /// Formats numbers and dates into field value strings through its Wartosc overloads.
        /// </summary>
        private CntrlEksportDeklaracijEPodatnik ce;
        /// <summary>
        /// Filled anew on every TworzFormularz call and read by StworzLubSumujWiersz, so they are
        /// null until TworzFormularz has run.
        /// </summary>
        private DSFKDokKontrahenci dsDokKth;
        private DSXSlKth dsXSlKth;
        private const string BrakNIP = "brak";
        /// <summary>
        /// Its okresO selects the active company data and the field definitions.
        /// </summary>
        private XOkresy okres;
        #endregion;

        /// <summary>
        /// Inicjalizuje nowa klase <seealso cref="CntrlDeklaracja"/>
        /// </summary>
        /// <param name="upr">Uprawnienia aktualnego uzytkownika</param>
        /// <param name="formularzVat7">Formularz VAT-7 / VAT-7K z którego bedą tworzone dane dla formularza</param>
        public CntrlDeklaracja(Uprawnienia upr, XSlFormularzePodatkowe formularzVat7, RokMiesiac rokMiesiac, string nazwaDeklaracji, XOkresy okres)
        {
            // The check runs before any field is assigned. An unsupported form throws here, so no
            // instance is created for it.
            if (!CzyFormularzVATObslugiwany(formularzVat7))
                throw new ArgumentException("Ta klasa wymaga aby przekazano obslugiwany formularz VAT-7 lub VAT-7K. Przekazano formularz: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularzVat7, false));
            this.okres = okres;
            this.upr = upr;
            this.formularzVat7 = formularzVat7;
            this.nazwaDeklaracji = nazwaDeklaracji;
            // One formatter is shared by every fill method of this instance.
            this.ce = new CntrlEksportDeklaracijEPodatnik();
            this.rokMiesiac = rokMiesiac;
        }

        #region IKonstruktorFormularza Members
        /// <summary>
        /// tworzy XML dla konkretnego formularza i zwraca obiekt WynikKonstrukcjiFormularza
        /// </summary>
        public WynikKonstrukcjiFormularza TworzFormularz()
        {
            // Pairs are appended in call order, so the order of the fill calls below fixes the
            // order of fields in the result.
            WynikKonstrukcjiFormularza wynik = new WynikKonstrukcjiFormularza();
            List<WartoscPolaFormularza> dane = new List<WartoscPolaFormularza>();
            List<string> bledyIUwagi = new List<string>();

            // These loads sit outside the try block. An exception from them reaches the caller
            // instead of being turned into a message.
            this.dsDokKth = new DSFKDokKontrahenci();
            this.dsXSlKth = new DSXSlKth();
            FKDokKontrahenci.DajWszystko(dsDokKth);
            XSlKth.DajWszystko(dsXSlKth);

            try
            {
                // Each fill method appends to the same two lists. A later method can still run
                // after an earlier one only added messages.
                WypelnijNaglowek(dane, bledyIUwagi);
                WypelnijOkres(dane, bledyIUwagi);
                WypelnijMiejsceSkladania(dane, bledyIUwagi);
                WypelnijDaneFirmy(dane, bledyIUwagi);
                WypelnijDaneSzczegolowe(dane, bledyIUwagi);

                // True even when messages were added; only an exception makes it false.
                wynik.CzyUtworzono = true;
            }
            catch (Exception ex)
            {
                // Pairs added before the exception are kept, because dane is still copied into the
                // result below.
                wynik.CzyUtworzono = false;
                bledyIUwagi.Add("Błąd: " + ex.Message);
            }

            // Set whether or not construction succeeded.
            wynik.Nazwa = nazwaDeklaracji;
            wynik.RodzajFormularza = RodzajFormularzaEnum.Deklaracja_PoleWartosc;
            wynik.FormularzPoleWartosc = dane.ToArray();
            wynik.BledyIUwagiKonstrukcji = bledyIUwagi.ToArray();

            return wynik;
        }

        /// <summary>
        /// Writes Nazwa and Typ. With the class attribute ("VAT-UE", 4), Typ becomes "VAT-UE(4)".
        /// If the attribute is missing, the null dereference throws and TworzFormularz reports it
        /// as a failure.
        /// </summary>
        private void WypelnijNaglowek(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            KonstruktorFormularzaAttr atrybutKonstruktorFormularza = DajAtrybutKonstruktorDeklaracji();
            wynik.Add(new WartoscPolaFormularza("Nazwa", nazwaDeklaracji));
            wynik.Add(new WartoscPolaFormularza("Typ", atrybutKonstruktorFormularza.SymbolWzoru + "(" + atrybutKonstruktorFormularza.NumerWzoru.ToString() + ")"));
        }

        private void WypelnijOkres(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            // Month and year are cast to Int32 and formatted by ce as P004 and P005.
            wynik.Add(new WartoscPolaFormularza("P004", ce.Wartosc((Int32)rokMiesiac.Miesiac)));
            wynik.Add(new WartoscPolaFormularza("P005", ce.Wartosc((Int32)rokMiesiac.Rok)));
        }

        private void WypelnijMiejsceSkladania(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            XFirmaCechy firmaCechy = null;
            XSlUS urzadSkarbowy = null;
            // The tax office key is taken from opisFirmy2 of the company data active in okresO.
            firmaCechy = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC");
            if (firmaCechy != null)
            {
                urzadSkarbowy = XSlUS.DajObiekt(firmaCechy.opisFirmy2);
            }
            // When the company data is missing, both messages are added, because urzadSkarbowy
            // then stays null.
            if (firmaCechy == null)
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            if (urzadSkarbowy == null)
                bledyIUwagi.Add("Nie odnaleziono danych o urzędzie skarbowym w tabeli XFirmaCechy");
            // P006 is written only when the office was found.
            if (urzadSkarbowy != null)
                wynik.Add(new WartoscPolaFormularza("P006", urzadSkarbowy.kodEUS));
        }

        private void WypelnijDaneFirmy(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            // Reads the company data again, independently of WypelnijMiejsceSkladania.
            XFirmaCechy firmaCechy = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC");
            if (firmaCechy == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
                return;
            }

            // The stored NIP is written as it is, without any check.
            wynik.Add(new WartoscPolaFormularza("P001", firmaCechy.nIP));
            // Every legal-form code other than "F" takes this branch, which writes P007 = 1 with a
            // name and REGON. For example, naFirmy1..4 = "A", "", "B", null give the name "A B".
            if (firmaCechy.syFormyPraw != "F")
            {
                List<string> cz = new List<string>();
                if (!string.IsNullOrWhiteSpace(firmaCechy.naFirmy1))
                    cz.Add(firmaCechy.naFirmy1);
                if (!string.IsNullOrWhiteSpace(firmaCechy.naFirmy2))
                    cz.Add(firmaCechy.naFirmy2);
                if (!string.IsNullOrWhiteSpace(firmaCechy.naFirmy3))
                    cz.Add(firmaCechy.naFirmy3);
                if (!string.IsNullOrWhiteSpace(firmaCechy.naFirmy4))
                    cz.Add(firmaCechy.naFirmy4);
                if (cz.Count == 0)
                    bledyIUwagi.Add("W danych firmy nie wypełniono nazwy pełnej firmy");
                string nazwaFirmy = string.Join(" ", cz);

                // REGON parts are joined with "-" in sequence, and regon3 is used only when regon2
                // is filled. For example, "123", "", "9" gives just "123".
                StringBuilder sbRegon = new StringBuilder();
                if (string.IsNullOrWhiteSpace(firmaCechy.regon))
                    bledyIUwagi.Add("W danych firmy nie wypełniono numeru REGON");
                else
                {
                    sbRegon.Append(firmaCechy.regon);
                    if (!string.IsNullOrWhiteSpace(firmaCechy.regon2))
                    {
                        sbRegon.Append("-").Append(firmaCechy.regon2);
                        if (!string.IsNullOrWhiteSpace(firmaCechy.regon3))
                            sbRegon.Append("-").Append(firmaCechy.regon3);
                    }
                }
                string regon = sbRegon.ToString();

                // P007 is always written in this branch, while P008_1 and P008_2 are left out when
                // empty.
                wynik.Add(new WartoscPolaFormularza("P007", ce.Wartosc(1)));
                if (!string.IsNullOrWhiteSpace(nazwaFirmy))
                    wynik.Add(new WartoscPolaFormularza("P008_1", nazwaFirmy));
                if (!string.IsNullOrWhiteSpace(regon))
                    wynik.Add(new WartoscPolaFormularza("P008_2", sbRegon.ToString()));
            }
            else
            {
                // For form "F", naFirmy3 is read as the first name, naFirmy4 as the surname and
                // dataRozpDzial as the birth date.
                string imie;
                if (!string.IsNullOrWhiteSpace(firmaCechy.naFirmy3))
                    imie = firmaCechy.naFirmy3;
                else
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono imienia");
                    imie = string.Empty;
                }

                string nazwisko;
                if (!string.IsNullOrWhiteSpace(firmaCechy.naFirmy4))
                    nazwisko = firmaCechy.naFirmy4;
                else
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono nazwiska");
                    nazwisko = string.Empty;
                }

                DateTime? dataUrodzenia;
                // The year must be above 1900; a date such as 1900-05-01 is reported as unfilled
                // and left out.
                if (firmaCechy.dataRozpDzial.HasValue && firmaCechy.dataRozpDzial.Value.Year > 1900)
                {
                    dataUrodzenia = firmaCechy.dataRozpDzial;
                }
                else
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono daty urodzenia");
                    dataUrodzenia = null;
                }

                // P008_1 takes the surname and P008_2 the first name; each is omitted when empty.
                wynik.Add(new WartoscPolaFormularza("P007", ce.Wartosc(2)));
                if (!string.IsNullOrWhiteSpace(nazwisko))
                    wynik.Add(new WartoscPolaFormularza("P008_1", nazwisko));
                if (!string.IsNullOrWhiteSpace(imie))
                    wynik.Add(new WartoscPolaFormularza("P008_2", imie));
                if (dataUrodzenia.HasValue)
                    wynik.Add(new WartoscPolaFormularza("P008_3", ce.Wartosc(dataUrodzenia.Value)));
            }
        }

        private void WypelnijDaneSzczegolowe(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            // Each list ends with at most one row per counterparty key, because
            // StworzLubSumujWiersz merges values into an existing row.
            List<VatUEWartoscWiersz> wszystkieDostawy = new List<VatUEWartoscWiersz>();
            List<VatUEWartoscWiersz> wszystkieNabycia = new List<VatUEWartoscWiersz>();
            List<VatUEWartoscWiersz> wszystkieUslugi = new List<VatUEWartoscWiersz>();
            //Tutaj w tabeli FKFormularzePodatkowePozDef przechowywane sa definicje poszczegolnych pol dla konkretnego formularza
            DataSet dsDefinicjaPol = new DataSet();
            // Loads every field definition of the VAT-7 form for okresO. The query below keeps
            // only fields "12", "21" and "23".
            FKFormularzePodatkowePozDef.DajWszystkoDlaFormularzaOkresO(okres.okresO, formularzVat7.symbDeklaracji, formularzVat7.rok.Value, formularzVat7.numerWzoru.Value, dsDefinicjaPol);
            //Interesuja nas tylko pola 12, 21, 23 ktore w deklaracji definiuja parametry sumy przychodow VAT
            var polaDeklaracji = dsDefinicjaPol
                                            .Tables[0].Rows.Cast<DataRow>()
                                            .Select(row => new { row, pozDef = FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(row) })
                                            .Where(a => a.pozDef.numerPola == NumerPolaUslugi || a.pozDef.numerPola == NumerPolaDostawy || a.pozDef.numerPola == NumerPolaNabycia)
                                            .Select(a => a.pozDef)
                                            .ToArray();
            // All kept fields must point to one sum template, identified by okresO, rokObOd,
            // mcObOd and template symbol. With none or several, a message is added and no detail
            // rows are written. Pairs from earlier steps stay in the result.
            FKVatSumyWzorzec[] definicjaSumyZbiorczeVat = DajUzyteWzorceSumZbiorczychWPozycjach(polaDeklaracji);
            if (definicjaSumyZbiorczeVat.Length == 0)
            {
                bledyIUwagi.Add("Brak definicji wartości dla pól formularza: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularzVat7, false) + ". Proszę uzupełnić definicję pól.");
                return;
            }
            else if (definicjaSumyZbiorczeVat.Length > 1)
            {
                bledyIUwagi.Add("Błędna definicja wartości dla pól formularza: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularzVat7, false) + ". Definicja pól zawiera wartości sum zbiorczych z róznych wzorców. Proszę poprawić definicję pól.");
                return;
            }
            FKVatSumyWzorzec wzorzecSumyVat = definicjaSumyZbiorczeVat[0];
            //Dane do wygenerowania ksiegi VAT
            DSSumyZbiorczeVATWybor dsSumyVatWybor = new DSSumyZbiorczeVATWybor();
            // Loads the rate selections (FKRejVatSumyStawki) that are searched when a field
            // chooses its sums by lpSumyWgStawek.
            CntrlZarzadzanieRaportami cntrlZarzadzanieRaportami = new CntrlZarzadzanieRaportami(upr, okres);
            cntrlZarzadzanieRaportami.DajVatSumyDSWybor(wzorzecSumyVat.okresO.Value, dsSumyVatWybor);

            // Covers one tax month, from rokMiesiac to rokMiesiac. Only booked documents are
            // included, and booked documents in a closed month.
            ParametrySumyZbiorczeVAT parametryPobraniaDanych = new ParametrySumyZbiorczeVAT();
            parametryPobraniaDanych.WzorzecSumyVAT = wzorzecSumyVat;
            parametryPobraniaDanych.OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy;
            parametryPobraniaDanych.OkresOkres = OkresVATOkresEnum.Miesiac;
            parametryPobraniaDanych.OkresMiesiacOd = rokMiesiac;
            parametryPobraniaDanych.OkresMiesiacDo = rokMiesiac;
            parametryPobraniaDanych.StatusDokumentow = new StatusDokumentowEnum[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety };
            parametryPobraniaDanych.WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie;

            DSEwidencjaVAT dsEwidencjaVAT = new DSEwidencjaVAT();
            DSSumyZbiorczeVAT dsSumyZbiorczeVAT = new DSSumyZbiorczeVAT();
            CntrlEwidencjaVAT cntrlEwidencjaVAT = new CntrlEwidencjaVAT(upr, okres);

            // Order matters: register data is fetched first, then the value columns are created,
            // then the third call fills the sums from both data sets.
            cntrlEwidencjaVAT.DajDaneSumyZbiorczeVAT(parametryPobraniaDanych, dsEwidencjaVAT);
            cntrlEwidencjaVAT.UtworzKolumnyWartosciSumyZbiorczeVAT(parametryPobraniaDanych, dsSumyZbiorczeVAT);
            cntrlEwidencjaVAT.OdswiezWartosciZDanychSumyZbiorczeVAT(parametryPobraniaDanych, dsEwidencjaVAT, dsSumyZbiorczeVAT, true, true);

            foreach (var defPola in polaDeklaracji)
            {
                // This Parse is not guarded. An unparsable typWartosci throws, and TworzFormularz
                // catches it as a failure.
                TypWartosciPozDefEnum typWartosci = TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString());
                if (typWartosci != TypWartosciPozDefEnum.SumaZbiorcza)
                    continue;
                // Fields without a period start, template or sum symbol are skipped without a
                // message.
                if (!defPola.rokObOd.HasValue || !defPola.mcObOd.HasValue ||
                    string.IsNullOrEmpty(defPola.wzorzecSumyVat) || string.IsNullOrEmpty(defPola.sySumyVat))
                    continue;
                //Odszukuje odpowiadajaca kolumne danych
                DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczejRow = null;
                DSSumyZbiorczeVAT.FKVatSumyRow[] wierszeSumyZbiorczej = null;
                // Without a rate selection, the sum row is found by its key with CustLpPrezentacji
                // 0. wierszeSumyZbiorczej stays null, so the loop below uses only that row.
                if (!defPola.lpSumyWgStawek.HasValue)
                {
                    wartoscSumyZbiorczejRow = dsSumyZbiorczeVAT.FKVatSumy.FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd((Int16)defPola.okresO.Value, 0, defPola.sySumyVat,
                                                                defPola.wzorzecSumyVat, (Int16)defPola.mcObOd.Value, (Int16)defPola.rokObOd.Value);
                }
                else
                {
                    // The chosen rates are stored as one "|"-separated string and split into
                    // single rates.
                    var rejSumyRow = dsSumyVatWybor.FKRejVatSumyStawki.FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVatLpSumyWgStawek((Int16)defPola.okresO.Value,
                                                                                                          (Int16)defPola.rokObOd.Value, (Int16)defPola.mcObOd.Value, defPola.wzorzecSumyVat,
                                                                                                          defPola.sySumyVat, (Int16)defPola.lpSumyWgStawek.Value);
                    // A missing rate selection gives a message, and the field is skipped.
                    if (rejSumyRow == null) { bledyIUwagi.Add("Nie odnaleziono wybranych stawek VAT dla pola: " + defPola.numerPola + " - " + defPola.opisPola); continue; }
                    string[] stawkiVat = rejSumyRow.WybraneStawkiVat.Split('|');
                    // A row is kept only when every one of its own rates is among the chosen ones.
                    // For example, with chosen "23|8", a row "23" is kept (1 of 1 in common), but
                    // "23|5" is not (1 of 2).
                    DSSumyZbiorczeVAT.FKVatSumyRow[] matchedRows = dsSumyZbiorczeVAT.FKVatSumy.Where(sumaRow => sumaRow.OkresO == defPola.okresO.Value &&
                                                        sumaRow.RokObOd == defPola.rokObOd.Value && sumaRow.McObOd == defPola.mcObOd.Value &&
                                                        sumaRow.WzorzecSumyVat == defPola.wzorzecSumyVat && sumaRow.SySumyVat == defPola.sySumyVat &&
                                                        !string.IsNullOrEmpty(sumaRow.CustPozVat))
                                                  .Select(sumaRow => new { sumaRow = sumaRow, stawkiSumy = sumaRow.CustPozVat.Split('|') })
                                                  .Where(a => a.stawkiSumy.Intersect(stawkiVat).Count() == a.stawkiSumy.Length)
                                                  .Select(a => a.sumaRow)
                                                  .ToArray();
                    // The row of the rate group itself (its rates equal the selection) already
                    // holds every chosen rate and is used alone. Otherwise every matching row, e.g.
                    // one per rate, is added, in the DataTable's own order.
                    DSSumyZbiorczeVAT.FKVatSumyRow[] wierszGrupy = matchedRows.Where(r => r.CustPozVat == rejSumyRow.WybraneStawkiVat).ToArray();
                    wierszeSumyZbiorczej = wierszGrupy.Length > 0 ? wierszGrupy : matchedRows;
                    // Used only to see whether anything matched. When no row matched, it is null
                    // and the field adds nothing, without a message.
                    wartoscSumyZbiorczejRow = wierszeSumyZbiorczej.FirstOrDefault();
                }

                if (wartoscSumyZbiorczejRow != null)
                {
                    RdWartosciPozDefEnum rodzajWartosci = RdWartosciPozDefEnumParser.Parse(defPola.rdWartosci.ToString());
                    // The symbol is always the net one, so the net-value column is read.
                    string symbol = DajSymbolNettoVatBruttoSumyZbiorcze(RdWartosciPozDefEnum.Netto);
                    // The column for this month's range. Its ColumnName links sum rows to their
                    // source rows in ZrodlaDanych.
                    DataColumn nazwaKolumnyWartosci = cntrlEwidencjaVAT.DajKolumneZWartosciaSumyZbiorczej(dsSumyZbiorczeVAT, rokMiesiac.JakoPrzedzialCzasu(), symbol);

                    // The "??" fallback covers the path without a rate selection, where only the
                    // single found row is used.
                    foreach (DSSumyZbiorczeVAT.FKVatSumyRow wierszSumy in wierszeSumyZbiorczej ?? new[] { wartoscSumyZbiorczejRow })
                    {
                        // The field number picks which group receives the counterparty values of
                        // this sum row.
                        if (defPola.numerPola == NumerPolaDostawy)
                        {
                            StworzLubSumujWiersz(wierszSumy, dsSumyZbiorczeVAT, nazwaKolumnyWartosci.ColumnName, wszystkieDostawy, bledyIUwagi);
                        }
                        else if (defPola.numerPola == NumerPolaNabycia)
                        {
                            StworzLubSumujWiersz(wierszSumy, dsSumyZbiorczeVAT, nazwaKolumnyWartosci.ColumnName, wszystkieNabycia, bledyIUwagi);
                        }
                        else if (defPola.numerPola == NumerPolaUslugi)
                        {
                            StworzLubSumujWiersz(wierszSumy, dsSumyZbiorczeVAT, nazwaKolumnyWartosci.ColumnName, wszystkieUslugi, bledyIUwagi);
                        }
                    }
                }
            }

            // Rows are sorted by country code and then VAT id, and numbered from 1. Each row gives
            // four pairs. The value is rounded to whole units away from zero, e.g. 1234.5 becomes
            // 1235 and -0.5 becomes -1. The d field is "2" when CzyTrojstronna is set, otherwise
            // "1".
            if (wszystkieDostawy.Count > 0)
            {
                wszystkieDostawy.Sort(VatUeWartoscWierszCompWgKodKrajuIdVat);
                for (int i = 0; i < wszystkieDostawy.Count; i++)
                {
                    VatUEWartoscWiersz wiersz = wszystkieDostawy[i];
                    int nrWiersza = i + 1;
                    wynik.Add(new WartoscPolaFormularza(string.Concat("P_Da_", nrWiersza), wiersz.KluczKontrahenta.KodKraju));
                    wynik.Add(new WartoscPolaFormularza(string.Concat("P_Db_", nrWiersza), wiersz.KluczKontrahenta.IdentyfikatorVAT));
                    wynik.Add(new WartoscPolaFormularza(string.Concat("P_Dc_", nrWiersza), ce.Wartosc(Math.Round(wiersz.Wartosc, 0, MidpointRounding.AwayFromZero))));
                    wynik.Add(new WartoscPolaFormularza(string.Concat("P_Dd_", nrWiersza), wiersz.CzyTrojstronna ? "2" : "1"));
                }
            }

            // Same layout as the D rows, with the N prefixes.
            if (wszystkieNabycia.Count > 0)
            {
                wszystkieNabycia.Sort(VatUeWartoscWierszCompWgKodKrajuIdVat);
                for (int i = 0; i < wszystkieNabycia.Count; i++)
                {
                    VatUEWartoscWiersz wiersz = wszystkieNabycia[i];
                    int nrWiersza = i + 1;
                    wynik.Add(new WartoscPolaFormularza(string.Concat("P_Na_", nrWiersza), wiersz.KluczKontrahenta.KodKraju));
                    wynik.Add(new WartoscPolaFormularza(string.Concat("P_Nb_", nrWiersza), wiersz.KluczKontrahenta.IdentyfikatorVAT));
                    wynik.Add(new WartoscPolaFormularza(string.Concat("P_Nc_", nrWiersza), ce.Wartosc(Math.Round(wiersz.Wartosc, 0, MidpointRounding.AwayFromZero))));
                    wynik.Add(new WartoscPolaFormularza(string.Concat("P_Nd_", nrWiersza), wiersz.CzyTrojstronna ? "2" : "1"));
                }
            }

            // Same layout as the D rows, with the U prefixes.
            if (wszystkieUslugi.Count > 0)
            {
                wszystkieUslugi.Sort(VatUeWartoscWierszCompWgKodKrajuIdVat);
                for (int i = 0; i < wszystkieUslugi.Count; i++)
                {
                    VatUEWartoscWiersz wiersz = wszystkieUslugi[i];
                    int nrWiersza = i + 1;
                    wynik.Add(new WartoscPolaFormularza(string.Concat("P_Ua_", nrWiersza), wiersz.KluczKontrahenta.KodKraju));
                    wynik.Add(new WartoscPolaFormularza(string.Concat("P_Ub_", nrWiersza), wiersz.KluczKontrahenta.IdentyfikatorVAT));
                    wynik.Add(new WartoscPolaFormularza(string.Concat("P_Uc_", nrWiersza), ce.Wartosc(Math.Round(wiersz.Wartosc, 0, MidpointRounding.AwayFromZero))));
                    wynik.Add(new WartoscPolaFormularza(string.Concat("P_Ud_", nrWiersza), wiersz.CzyTrojstronna ? "2" : "1"));
                }
            }
        }

        /// <summary>
        /// Comparison for List.Sort. Keys are compared by country code first, and VAT id decides
        /// only ties.
        /// </summary>
        private int VatUeWartoscWierszCompWgKodKrajuIdVat(VatUEWartoscWiersz w1, VatUEWartoscWiersz w2)
        {
            // string.Compare is culture-sensitive and orders null before any string, so rows with
            // a missing country code sort first.
            int wynik = string.Compare(w1.KluczKontrahenta.KodKraju, w2.KluczKontrahenta.KodKraju);
            if (wynik == 0)
                wynik = string.Compare(w1.KluczKontrahenta.IdentyfikatorVAT, w2.KluczKontrahenta.IdentyfikatorVAT);
            return wynik;
        }

        /// <summary>
        /// For each source row of the given sum row and value column, finds the counterparty,
        /// builds its key and adds WartoscDoSumy to the row with an equal key in wiersze. A new row
        /// starting at 0 is created when no key matches. A missing country or id only adds a
        /// message: the value is still counted, under a key with a null part.
        /// </summary>
        private void StworzLubSumujWiersz(DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej, DSSumyZbiorczeVAT dsSumyZbiorcze, string nzKolumnySumyZbiorczej,
                                                    List<VatUEWartoscWiersz> wiersze, List<string> bledyIUwagi)
        {
            // The match uses every key column of the sum row plus the column name, so source rows
            // of other months, templates or columns are not counted.
            foreach (DSSumyZbiorczeVAT.ZrodlaDanychRow zrodloDanych in dsSumyZbiorcze.ZrodlaDanych.Where(z => z.OkresO == wartoscSumyZbiorczej.OkresO &&
                                                    z.RokObOd == wartoscSumyZbiorczej.RokObOd && z.McObOd == wartoscSumyZbiorczej.McObOd &&
                                                    z.WzorzecSumyVat == wartoscSumyZbiorczej.WzorzecSumyVat && z.SySumyVat == wartoscSumyZbiorczej.SySumyVat &&
                                                    z.CustLpPrezentacji == wartoscSumyZbiorczej.CustLpPrezentacji && z.CustNazwaKolumnyWartosciDtFKVatSumy == nzKolumnySumyZbiorczej))
            {
                DSSumyZbiorczeVAT.DaneDokumentyRow daneSumyZbiorczej = zrodloDanych.DaneDokumentyRow;
                string kodKraju = null;
                string identyfikatorVAT = null;

                // "L" rows take the counterparty from the dictionary, by SySlow and Analityka, and
                // read its NIPUE. All other rows take it from the document's own counterparty data
                // and read its NIP.
                if (daneSumyZbiorczej.JakKth == "L")
                {
                    DSXSlKth.XSlKthRow xslkthRow = dsXSlKth.XSlKth.FindBySySlowSyKth(daneSumyZbiorczej.SySlow, daneSumyZbiorczej.Analityka);
                    if (xslkthRow == null)
                    {
                        bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + daneSumyZbiorczej.DokNr + " z dowodu: " + daneSumyZbiorczej.DowodNr);
                    }
                    else
                    {
                        // A null country code or a blank NIPUE each add their own message.
                        if (!xslkthRow.IsSyKrajNull())
                            kodKraju = xslkthRow.SyKraj;
                        else
                            bledyIUwagi.Add("Nie wypełniono kodu kraju dla kontrahenta: " + xslkthRow.SySlow + "-" + xslkthRow.SyKth + "(" + xslkthRow.NaSkrKth + ")");
                        // Dashes and spaces are removed from the id, e.g. "12-34 5" becomes
                        // "12345".
                        if (!string.IsNullOrWhiteSpace(xslkthRow.NIPUE))
                            identyfikatorVAT = xslkthRow.NIPUE.Replace("-", "").Replace(" ", "");
                        else
                            bledyIUwagi.Add("Nie wypełniono numer NIP dla kontrahenta: " + xslkthRow.SySlow + "-" + xslkthRow.SyKth + "(" + xslkthRow.NaSkrKth + ")");
                    }
                }
                else
                {
                    // Found by the document key: okresO, year, month, DowodNr and DokLp.
                    DSFKDokKontrahenci.FKDokKontrahenciRow dokKthRow = dsDokKth.FKDokKontrahenci.FindByOkresORokMiesDowodNrDokLp(daneSumyZbiorczej.OkresO, daneSumyZbiorczej.Rok, daneSumyZbiorczej.Mies, daneSumyZbiorczej.DowodNr, daneSumyZbiorczej.DokLp);
                    if (dokKthRow == null)
                    {
                        bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + daneSumyZbiorczej.DokNr + " z dowodu: " + daneSumyZbiorczej.DowodNr);
                    }
                    else
                    {
                        // The country code is taken even when empty; the checks below then add
                        // messages.
                        kodKraju = dokKthRow.SyKraj;
                        if (!string.IsNullOrWhiteSpace(dokKthRow.NIP))
                            identyfikatorVAT = dokKthRow.NIP.Replace("-", "").Replace(" ", "");
                        if (string.IsNullOrEmpty(kodKraju))
                            bledyIUwagi.Add("Nie wypełniono kodu kraju kontrahenta dla dokumentu: " + daneSumyZbiorczej.DokNr + " z dowodu: " + daneSumyZbiorczej.DowodNr);
                        if (string.IsNullOrEmpty(identyfikatorVAT))
                            bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta dla dokumentu: " + daneSumyZbiorczej.DokNr + " z dowodu: " + daneSumyZbiorczej.DowodNr);
                    }
                }
                //w XMLu kod kraju nie powinien byc umieszczany razem z numerem VAT-ID, trzeba je rozdzielic
                if (!string.IsNullOrEmpty(identyfikatorVAT) && !string.IsNullOrEmpty(kodKraju) && identyfikatorVAT.ToUpper().StartsWith(kodKraju.ToUpper()))
                {
                    // The prefix test ignores case. For example, kodKraju "de" and id "DE123456"
                    // leave "123456", while an id without the prefix is kept as it is.
                    identyfikatorVAT = identyfikatorVAT.Substring(kodKraju.Length);
                }
                KluczKontrahenta kluczKth = new KluczKontrahenta(kodKraju, identyfikatorVAT);
                // Matching relies on KluczKontrahenta.Equals, so documents with an equal key are
                // summed into one row.
                VatUEWartoscWiersz wiersz = wiersze.FirstOrDefault(s => kluczKth.Equals(s.KluczKontrahenta));
                if (wiersz == null)
                {
                    wiersz = new VatUEWartoscWiersz();
                    wiersze.Add(wiersz);
                    wiersz.KluczKontrahenta = kluczKth;
                    wiersz.Wartosc = 0;
                }
                // Values are summed without rounding; rounding happens only when the field is
                // written.
                wiersz.Wartosc += zrodloDanych.WartoscDoSumy;
            }
        }

        /// <summary>
        /// Maps a value kind to the column symbol of DSSumyZbiorczeVAT. Any kind outside the three
        /// cases gives null.
        /// </summary>
        private string DajSymbolNettoVatBruttoSumyZbiorcze(RdWartosciPozDefEnum rodzajWartosci)
        {
            string zwr = null;
            switch (rodzajWartosci)
            {
                case RdWartosciPozDefEnum.Netto:
                    zwr = DSSumyZbiorczeVAT.WartoscNetto;
                    break;
                case RdWartosciPozDefEnum.Vat:
                    zwr = DSSumyZbiorczeVAT.WartoscVat;
                    break;
                case RdWartosciPozDefEnum.Brutto:
                    zwr = DSSumyZbiorczeVAT.WartoscBrutto;
                    break;
            }
            return zwr;
        }

        /// <summary>
        /// Collects the distinct sum templates used by summary-type fields. Tuple equality compares
        /// values, so Contains keeps each (okresO, year, month, template) only once, and each
        /// template is loaded once.
        /// </summary>
        private FKVatSumyWzorzec[] DajUzyteWzorceSumZbiorczychWPozycjach(FKFormularzePodatkowePozDef[] definicjaPol)
        {
            List<Tuple<int, int, int, string>> wykryteUzyteWzorceSum = new List<Tuple<int, int, int, string>>();
            List<FKVatSumyWzorzec> zdetekowaneWzorceSum = new List<FKVatSumyWzorzec>();
            foreach (var item in definicjaPol)
            {
                TypWartosciPozDefEnum? typWartosci = null;
                // Here a parse failure is swallowed, so such a field is just not counted as using
                // a template.
                try
                {
                    typWartosci = TypWartosciPozDefEnumParser.Parse(item.typWartosci.ToString());
                }
                catch
                { }
                // Only a null template symbol is excluded; an empty one still passes this test.
                if (typWartosci.HasValue && typWartosci.Value == TypWartosciPozDefEnum.SumaZbiorcza && item.wzorzecSumyVat != null &&
                    item.rokObOd.HasValue && item.mcObOd.HasValue)
                {
                    Tuple<int, int, int, string> wzSumyTuple = new Tuple<int, int, int, string>(item.okresO.Value, item.rokObOd.Value, item.mcObOd.Value, item.wzorzecSumyVat);
                    if (!wykryteUzyteWzorceSum.Contains(wzSumyTuple))
                    {
                        wykryteUzyteWzorceSum.Add(wzSumyTuple);
                        FKVatSumyWzorzec wzSumVat = FKVatSumyWzorzec.DajObiekt(item.okresO.Value, item.rokObOd.Value, item.mcObOd.Value, item.wzorzecSumyVat);
                        zdetekowaneWzorceSum.Add(wzSumVat);
                    }
                }
            }
            return zdetekowaneWzorceSum.ToArray();
        }

        /// <summary>
        /// Odszukuje atrybut przekazany do klasy
        /// </summary>
        /// <returns>Atrybut klasowy lub <strong>null</strong> zwraca gdy nie ma atrybutu lub jest ich wiecej niz 1 (tego zwrot <seealso cref="TworzFormularz"/> gwarantuje)</returns>
        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji()
        {
            // An attribute is returned only when exactly one is found; otherwise null.
            KonstruktorFormularzaAttr zwr = null;
            object[] attrs = GetType().GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);
            if (attrs.Length == 1)
                zwr = (KonstruktorFormularzaAttr)attrs[0];
            return zwr;
        }

        /// <summary>
        /// Sprawdza czy formularz podaktowy jest obslugiwany przez CntrlDeklaracja
        /// </summary>
        /// <param name="formularz">Formilarz podatokwy</param>
        /// <returns>Czy formularz jest obslugiwany</returns>
        private bool CzyFormularzVATObslugiwany(XSlFormularzePodatkowe formularz)
        {
            // Accepts VAT-7 templates 17 to 20 and VAT-7K templates 11 to 14. A null numerWzoru
            // compares false and is rejected.
            return formularz.symbDeklaracji == "VAT-7" && (formularz.numerWzoru == 17 || formularz.numerWzoru == 18 || formularz.numerWzoru == 19 || formularz.numerWzoru == 20) ||
                    formularz.symbDeklaracji == "VAT-7K" && (formularz.numerWzoru == 11 || formularz.numerWzoru == 12 || formularz.numerWzoru == 13 || formularz.numerWzoru == 14);

        }
        #endregion
    }
}
