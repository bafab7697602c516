/*
 * Builds the VAT-7 declaration (template 19) as a flat list of field-name and value pairs, along
 * with a list of remarks for missing or doubtful data. The constructor checks that the passed form
 * matches this class's own KonstruktorFormularzaAttr, so a mismatched form never produces an
 * object. TworzFormularz runs the fillers in a fixed order, and each one appends to the same two
 * lists. Company and tax office data come from the active XFirmaCechy record for okres.okresO. The
 * amounts come from collective VAT sums named by the form's position definitions, and all of those
 * definitions must point at a single sum template.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Infra.Bezpieczenstwo;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.FormularzePodatkowe.Katalog.Vat7_19
{
    /// <summary>
    /// Klasa służąca do tworzenia formularza deklaracji VAT-7 wzór 19
    /// </summary>
    [KonstruktorFormularzaAttr(symbolWzoru: "VAT-7", numerWzoru: 19)]
    public class CntrlDeklaracja : IKonstruktorFormularza
    {
        /// <summary>
        /// Permissions handed to the report and VAT register controllers that compute the
        /// collective sums.
        /// </summary>
        private Uprawnienia upr;

        private CntrlEksportDeklaracijEPodatnik ce;

        /// <summary>
        /// The form record: its symbDeklaracji and numerWzoru are matched against the class
        /// attribute, and together with rok they select the position definitions.
        /// </summary>
        private XSlFormularzePodatkowe formularz;

        /// <summary>
        /// Returned as the result's Nazwa and also emitted as the "Nazwa" field.
        /// </summary>
        private string nazwaDeklaracji;

        /// <summary>
        /// The single declaration month: it supplies P004 and P005 and is both the start and the
        /// end of the range for which sums are computed.
        /// </summary>
        private RokMiesiac rokMiesiac;

        /// <summary>
        /// Selects the P007 value (2 instead of 1) and allows PZ1013 to be emitted.
        /// </summary>
        private bool czyKorekta;

        /// <summary>
        /// Emitted as PZ1013 only for a correction and only when it is not blank.
        /// </summary>
        private string uzasadnienieKorekty;

        /// <summary>
        /// Its okresO keys the company lookup and the position definition query; the whole object
        /// is also passed to both sum controllers.
        /// </summary>
        private XOkresy okres;

        /// <param name="formularz">Obiekt formularza obsługiwany przez tą klasę</param>
        public CntrlDeklaracja(Uprawnienia upr, XSlFormularzePodatkowe formularz, string nazwaDeklaracji, RokMiesiac rokMiesiac, bool czyKorekta, string uzasadnienieKorekty, XOkresy okres)
        {
            // The check reads formularz.numerWzoru.Value, so a form without a template number
            // throws InvalidOperationException from Nullable instead of the ArgumentException
            // below.
            if (!CzyFormularzObslugiwany(formularz))
            {
                throw new ArgumentException("Ta klasa nie służy do obsługi tego formularza. Przekazano formularz: " +
                    CntrlFormularzePodatkowe.DajOpisFormularza(formularz, false));
            }
            this.okres = okres;
            this.upr = upr;
            this.formularz = formularz;
            this.nazwaDeklaracji = nazwaDeklaracji;
            ce = new CntrlEksportDeklaracijEPodatnik();
            this.rokMiesiac = rokMiesiac;
            this.czyKorekta = czyKorekta;
            this.uzasadnienieKorekty = uzasadnienieKorekty;
        }

        /// <summary>
        /// Tworzy obiekt WynikKonstrukcjiFormularza na podstawie danych firmy i formularza
        /// </summary>
        public WynikKonstrukcjiFormularza TworzFormularz()
        {
            // Both lists are shared by every filler, so a field's position in the output array
            // follows the call order below.
            List<WartoscPolaFormularza> wynik = new List<WartoscPolaFormularza>();
            List<string> bledyIUwagi = new List<string>();
            WynikKonstrukcjiFormularza wynikWszystko = new WynikKonstrukcjiFormularza();
            try
            {
                // Order is header, period, purpose and office, company, amounts, then attachments,
                // so PZ1013 comes after the amount fields.
                WypelnijNaglowek(wynik, bledyIUwagi);
                WypelnijOkres(wynik, bledyIUwagi);
                WypelnijCelIMiejsceSkladania(wynik, bledyIUwagi);
                WypelnijDaneFirmy(wynik, bledyIUwagi);
                WypelnijDaneSzczegolowe(wynik, bledyIUwagi);
                WypelnijZalaczniki(wynik, bledyIUwagi);

                // Only reached if no filler throws; missing data is reported through remarks and
                // does not by itself make this false.
                wynikWszystko.CzyUtworzono = true;
            }
            catch (Exception exc)
            {
                // The exception message is appended after any remarks already collected, and
                // fields appended before the failure remain in the result.
                wynikWszystko.CzyUtworzono = false;
                bledyIUwagi.Add("Błąd: " + exc.Message);
            }
            // These assignments sit outside the try, so even a failed build returns a name, a kind
            // and non-null arrays.
            wynikWszystko.Nazwa = nazwaDeklaracji;
            wynikWszystko.RodzajFormularza = RodzajFormularzaEnum.Deklaracja_PoleWartosc;
            wynikWszystko.BledyIUwagiKonstrukcji = bledyIUwagi.ToArray();
            wynikWszystko.FormularzPoleWartosc = wynik.ToArray();
            return wynikWszystko;
        }

        /// <summary>
        /// The form is supported when its symbol and template number satisfy this class's
        /// attribute; with no attribute it is never supported.
        /// </summary>
        private bool CzyFormularzObslugiwany(XSlFormularzePodatkowe formularz)
        {
            var atr = DajAtrybutKonstruktorDeklaracji();
            bool wynik;
            if (atr != null)
            {
                wynik = atr.CzyFormularzObslugiwany(symbolWzoru: formularz.symbDeklaracji,
                    numerWzoru: formularz.numerWzoru.Value);
            }
            else
            {
                wynik = false;
            }
            return wynik;
        }

        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji()
        {
            KonstruktorFormularzaAttr atr = null;
            // With inherit set to false, only attributes declared directly on the runtime type are
            // found, so a subclass needs its own attribute.
            var attrs = this.GetType().GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);
            // Both zero matches and several matches give null.
            if (attrs.Length == 1)
            {
                atr = (KonstruktorFormularzaAttr)attrs[0];
            }
            return atr;
        }

        /// <summary>
        /// Wypełnia dane nagłówka formularza (Nazwa oraz Typ dokumentu)
        /// </summary>
        private void WypelnijNaglowek(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            wynik.Add(new WartoscPolaFormularza("Nazwa", nazwaDeklaracji));
            // The constructor has already rejected the case of no attribute, so atr is not null
            // here.
            var atr = DajAtrybutKonstruktorDeklaracji();
            // For this class the text becomes "VAT-7(19)".
            wynik.Add(new WartoscPolaFormularza("Typ", atr.SymbolWzoru + "(" + atr.NumerWzoru.ToString() + ")"));
        }

        /// <summary>
        /// Wypełnia dane okresu rozliczeniowego na formularzu
        /// </summary>
        private void WypelnijOkres(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            // The month goes to P004 and the year to P005, each cast to int first.
            wynik.Add(new WartoscPolaFormularza("P004", ce.Wartosc((int)rokMiesiac.Miesiac)));
            wynik.Add(new WartoscPolaFormularza("P005", ce.Wartosc((int)rokMiesiac.Rok)));
        }

        /// <summary>
        /// Wypełnia dane: cel złożenia formularza ('składana po raz pierwszy' lub 'korekta'), kod urzędu skarbowego.
        /// </summary>
        private void WypelnijCelIMiejsceSkladania(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            XFirmaCechy firma = null;
            XSlUS urzadSkarbowy = null;

            // odczyt XFirmaCechy
            firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            // The tax office is looked up only when a company record exists, using the company's
            // opisFirmy2 as the key.
            if (firma != null)
            {
                // odczyt z XSlUS
                urzadSkarbowy = XSlUS.DajObiekt(firma.opisFirmy2);
            }

            // If the company is missing, both remarks are added because urzadSkarbowy stays null;
            // WypelnijDaneFirmy repeats the company lookup and can add its remark again.
            if (firma == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            if (urzadSkarbowy == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych o urzędzie skarbowym w tabeli XFirmaCechy");
            }

            // Without an office, P006 is left out entirely rather than emitted empty.
            if (urzadSkarbowy != null)
            {
                wynik.Add(new WartoscPolaFormularza("P006", urzadSkarbowy.kodEUS));
            }

            // P007 receives code 1 for a first filing and 2 for a correction.
            if (!czyKorekta)
            {
                // cel - składana po raz pierwszy
                wynik.Add(new WartoscPolaFormularza("P007", ce.Wartosc(1)));
            }
            else
            {
                // cel - korekta
                wynik.Add(new WartoscPolaFormularza("P007", ce.Wartosc(2)));
            }
        }

        /// <summary>
        /// Wypełnia dane firmy na formularzu
        /// </summary>
        private void WypelnijDaneFirmy(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            // The same active XFirmaCechy lookup is repeated; without a record, P001 and every
            // identity field are left out.
            XFirmaCechy firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            if (firma == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
                return;
            }

            wynik.Add(new WartoscPolaFormularza("P001", firma.nIP));

            // Any syFormyPraw other than "F", null included, takes the non-natural-person path
            // with P008 set to 1.
            if (firma.syFormyPraw != "F")
            {
                // firma nie jest osobą fizyczną
                List<string> nazwyFirmy = new List<string>();
                // The non-blank name parts are joined in order 1 to 4 with single spaces; for
                // example "ABC", blank, blank and "Sp. z o.o." give "ABC Sp. z o.o.".
                if (!String.IsNullOrWhiteSpace(firma.naFirmy1)) nazwyFirmy.Add(firma.naFirmy1);
                if (!String.IsNullOrWhiteSpace(firma.naFirmy2)) nazwyFirmy.Add(firma.naFirmy2);
                if (!String.IsNullOrWhiteSpace(firma.naFirmy3)) nazwyFirmy.Add(firma.naFirmy3);
                if (!String.IsNullOrWhiteSpace(firma.naFirmy4)) nazwyFirmy.Add(firma.naFirmy4);
                if (nazwyFirmy.Count == 0)
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono nazwy pełnej firmy");
                }
                string pelnaNazwa = String.Join(" ", nazwyFirmy);
                StringBuilder regon = new StringBuilder();
                // The REGON parts are joined with hyphens, and each part is added only if the
                // previous one was: "123", "45", "6" give "123-45-6", but a blank regon2 gives
                // just "123" even when regon3 is set.
                if (String.IsNullOrWhiteSpace(firma.regon))
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono numeru REGON");
                }
                else
                {
                    regon.Append(firma.regon);
                    if (!String.IsNullOrWhiteSpace(firma.regon2))
                    {
                        regon.Append("-").Append(firma.regon2);
                        if (!String.IsNullOrWhiteSpace(firma.regon3))
                        {
                            regon.Append("-").Append(firma.regon3);
                        }
                    }
                }
                string regonStr = regon.ToString();
                // P008 is written before the name fields; the natural-person branch writes 2
                // instead.
                wynik.Add(new WartoscPolaFormularza("P008", ce.Wartosc(1)));
                // Empty name or REGON fields are skipped here because their remarks were already
                // recorded above.
                if (!String.IsNullOrWhiteSpace(pelnaNazwa))
                {
                    wynik.Add(new WartoscPolaFormularza("P009_1", String.Join(" ", pelnaNazwa)));
                }

                if (!String.IsNullOrWhiteSpace(regonStr))
                {
                    wynik.Add(new WartoscPolaFormularza("P009_2", regon.ToString()));
                }
            }
            else
            {
                // firma jest osobą fizyczną
                string imie;
                // For a natural person, naFirmy3 is used as the first name and naFirmy4 as the
                // surname; a missing part gives a remark and an empty string, and the empty string
                // later suppresses that field.
                if (!String.IsNullOrWhiteSpace(firma.naFirmy3))
                {
                    imie = firma.naFirmy3;
                }
                else
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono imienia");
                    imie = String.Empty;
                }
                string nazwisko;
                if (!String.IsNullOrWhiteSpace(firma.naFirmy4))
                {
                    nazwisko = firma.naFirmy4;
                }
                else
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono nazwiska");
                    nazwisko = String.Empty;
                }
                DateTime? dataUr;
                // The birth date is taken from dataRozpDzial and accepted only when its year is
                // after 1900; a null date or, for example, 1900-05-01 both count as missing.
                if (firma.dataRozpDzial.HasValue && firma.dataRozpDzial.Value.Year > 1900)
                {
                    dataUr = firma.dataRozpDzial;
                }
                else
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono daty urodzenia");
                    dataUr = null;
                }
                string pesel;
                if (!String.IsNullOrWhiteSpace(firma.pESEL))
                {
                    pesel = firma.pESEL;
                }
                else
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono numeru PESEL");
                    pesel = String.Empty;
                }
                // P009_1 is the surname, P009_2 the first name, P009_3 the birth date and P009_4
                // the PESEL, each emitted only when present.
                wynik.Add(new WartoscPolaFormularza("P008", ce.Wartosc(2)));
                if (!String.IsNullOrWhiteSpace(nazwisko))
                {
                    wynik.Add(new WartoscPolaFormularza("P009_1", nazwisko));
                }
                if (!String.IsNullOrWhiteSpace(imie))
                {
                    wynik.Add(new WartoscPolaFormularza("P009_2", imie));
                }
                if (dataUr.HasValue)
                {
                    wynik.Add(new WartoscPolaFormularza("P009_3", ce.Wartosc(dataUr.Value)));
                }
                if (!String.IsNullOrWhiteSpace(pesel))
                {
                    wynik.Add(new WartoscPolaFormularza("P009_4", pesel));
                }
            }
        }

        /// <summary>
        /// Wypełnia dane załączników
        /// </summary>
        private void WypelnijZalaczniki(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            // A justification that is only whitespace is dropped without any remark.
            if (czyKorekta && !String.IsNullOrWhiteSpace(uzasadnienieKorekty))
            {
                wynik.Add(new WartoscPolaFormularza("PZ1013", uzasadnienieKorekty));
            }
        }

        /// <summary>
        /// Wypełnia dane z pozycji formularza (sumy zbiorcze)
        /// </summary>
        private void WypelnijDaneSzczegolowe(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            DataSet dsPozycjePola = new DataSet();
            // Requires formularz.rok and numerWzoru to have values; the definitions are loaded
            // into a fresh DataSet for this okresO, symbol, year and template number.
            FKFormularzePodatkowePozDef.DajWszystkoDlaFormularzaOkresO(okresO: okres.okresO,
                symbDeklaracji: formularz.symbDeklaracji, rok: formularz.rok.Value,
                numerWzoru: formularz.numerWzoru.Value, dataSet: dsPozycjePola);

            // Only the first table of the set is converted into definition objects.
            FKFormularzePodatkowePozDef[] definicjaPol = dsPozycjePola.Tables[0].Rows.Cast<DataRow>()
                .Select(row => FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(row))
                .ToArray();

            // dajemy listę wzorców sum zbiorczych używanych w definicji pól formularza
            var uzyteWzorceSumZbiorczych = DajUzyteWzorceSumZbiorczychWPozycjach(definicjaPol);

            // No template means no position uses a collective sum, and several templates mean
            // mixed sources; both stop this filler with a remark, while the other fillers' fields
            // remain.
            if (uzyteWzorceSumZbiorczych.Length == 0)
            {
                bledyIUwagi.Add("Brak definicji wartości dla pól formularza. Proszę uzupełnić definicję pól.");
                return;
            }
            if (uzyteWzorceSumZbiorczych.Length > 1)
            {
                bledyIUwagi.Add("Błędna definicja wartości dla pól formularza: definicja pól zawiera wartości sum zbiorczych " +
                    "z róznych wzorców. Proszę poprawić definicję pól.");
                return;
            }

            // Exactly one template remains, and its okresO drives the rate selection lookup.
            var wzorzecSumyZbiorcze = uzyteWzorceSumZbiorczych[0];

            // odczytujemy dane sum zbiorczych
            var dsSumyZbiorczeWybor = new Infra.NFK.ZarzadzanieRaportami.DSSumyZbiorczeVATWybor();
            var czSZ = new Infra.NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
            // The selection set later supplies the VAT rate lists for positions that define
            // lpSumyWgStawek.
            czSZ.DajVatSumyDSWybor(okresO: wzorzecSumyZbiorcze.okresO.Value, ds: dsSumyZbiorczeWybor);

            // The parameters ask for one tax month, from rokMiesiac to rokMiesiac, over posted
            // documents, including those in closed months.
            var paramSumyZbiorczeVat = new ZarzadzanieRaportami.ParametrySumyZbiorczeVAT();
            paramSumyZbiorczeVat.WzorzecSumyVAT = wzorzecSumyZbiorcze;
            paramSumyZbiorczeVat.OkresRodzaj = ZarzadzanieRaportami.OkresVATRodzajEnum.OkresPodatkowy;
            paramSumyZbiorczeVat.OkresOkres = ZarzadzanieRaportami.OkresVATOkresEnum.Miesiac;
            paramSumyZbiorczeVat.OkresMiesiacOd = rokMiesiac;
            paramSumyZbiorczeVat.OkresMiesiacDo = rokMiesiac;
            paramSumyZbiorczeVat.StatusDokumentow = new[]
            {
                ZarzadzanieRaportami.StatusDokumentowEnum.Zaksiegowany,
                ZarzadzanieRaportami.StatusDokumentowEnum.ZaksiegowanyMcZamkniety
            };
            paramSumyZbiorczeVat.WariantWydruku = ZarzadzanieRaportami.WariantWydrukuVATEnum.PodatkowyWszystkie;

            Infra.NFK.EwidencjaVAT.DSEwidencjaVAT ds = new Infra.NFK.EwidencjaVAT.DSEwidencjaVAT();
            var dsSumyZbiorcze = new Infra.NFK.EwidencjaVAT.DSSumyZbiorczeVAT();
            var czEwidVAT = new Infra.NFK.EwidencjaVAT.CntrlEwidencjaVAT(upr, okres);
            // Order matters: the raw VAT data is read into the DSEwidencjaVAT set, then value
            // columns for the period are created in dsSumyZbiorcze, and then those columns are
            // filled from the raw data, clearing earlier sum fields and writing no reference
            // choices to the database.
            czEwidVAT.DajDaneSumyZbiorczeVAT(paramSumyZbiorczeVat, ds);

            czEwidVAT.UtworzKolumnyWartosciSumyZbiorczeVAT(parametry: paramSumyZbiorczeVat, ds: dsSumyZbiorcze);

            czEwidVAT.OdswiezWartosciZDanychSumyZbiorczeVAT(parametry: paramSumyZbiorczeVat,
                dsSumyVAT: ds, dsSumyZbiorczeVAT: dsSumyZbiorcze, kasujPolaKolSumyZbiorczych: true,
                aktualizujWyboryReferencjiWBazie: false);

            // The month as a time range picks which value column is read for each position.
            PrzedzialCzasu przedzialCzasuOkresuPod = rokMiesiac.JakoPrzedzialCzasu();

            foreach (FKFormularzePodatkowePozDef defPola in definicjaPol)
            {
                // Only SumaZbiorcza positions with a start year, start month, template and sum
                // symbol contribute, and others are skipped silently. Unlike the template scan,
                // this Parse is not guarded, so an unparsable type ends TworzFormularz with an
                // error.
                if (TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString()) == TypWartosciPozDefEnum.SumaZbiorcza &&
                    defPola.rokObOd != null && defPola.mcObOd != null && !String.IsNullOrEmpty(defPola.wzorzecSumyVat) 
                    && !String.IsNullOrEmpty(defPola.sySumyVat))
                {
                    Infra.NFK.EwidencjaVAT.DSSumyZbiorczeVAT.FKVatSumyRow sumaZbiorczaRowWybrane = null;
                    
                    // Without lpSumyWgStawek, the row is found by its key with CustLpPrezentacji
                    // fixed at 0.
                    if (defPola.lpSumyWgStawek == null)
                    {
                        // jeśli nie definiujemy lp Sumy wg stawek (plik stawek), to wybieramy po każdej stawce osobno - czyli bez tego elementu
                        sumaZbiorczaRowWybrane = dsSumyZbiorcze.FKVatSumy
                        .FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd(
                            OkresO: (short)defPola.okresO.Value, CustLpPrezentacji: 0,
                            SySumyVat: defPola.sySumyVat, WzorzecSumyVat: defPola.wzorzecSumyVat,
                            McObOd: (short)defPola.mcObOd.Value, RokObOd: (short)defPola.rokObOd.Value);                        
                    }
                    else
                    {
                        // jeśli wypełniamy pole, to znaczy, ze musimy pogrupować wg stawek składających się na to pole
                        var stawkiSZRow = dsSumyZbiorczeWybor.FKRejVatSumyStawki
                            .FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVatLpSumyWgStawek(
                                OkresO: (short)defPola.okresO.Value,
                            RokObOd: (short)defPola.rokObOd.Value, McObOd: (short)defPola.mcObOd.Value, 
                            WzorzecSumyVat: defPola.wzorzecSumyVat, SySumyVat: defPola.sySumyVat,
                            LpSumyWgStawek: (short)defPola.lpSumyWgStawek.Value);
                        // A missing rate selection adds a remark and skips only this position.
                        if (stawkiSZRow == null) { bledyIUwagi.Add("Nie odnaleziono wybranych stawek VAT dla pola: " + defPola.numerPola + " - " + defPola.opisPola); continue; }

                        // The rates are separated by '|'. A sum row matches when every one of its
                        // rates is among the selected ones: with "23|8" selected, a row "23"
                        // matches but "23|5" does not, and the first match in table order is used.
                        string[] stawkiVat = stawkiSZRow.WybraneStawkiVat.Split('|');
                        sumaZbiorczaRowWybrane = dsSumyZbiorcze.FKVatSumy
                            .Where(sumaRow => sumaRow.OkresO == defPola.okresO.Value && sumaRow.RokObOd == defPola.rokObOd.Value
                            && sumaRow.McObOd == defPola.mcObOd.Value && sumaRow.WzorzecSumyVat == defPola.wzorzecSumyVat
                            && sumaRow.SySumyVat == defPola.sySumyVat
                            && !String.IsNullOrEmpty(sumaRow.CustPozVat))
                            .Select(sumaRow => new { sumaRow, stawkiSumy = sumaRow.CustPozVat.Split('|') })
                            .Where(a => stawkiVat.Intersect(a.stawkiSumy).Count() == a.stawkiSumy.Length)
                            .Select(a => a.sumaRow).FirstOrDefault();
                    }

                    // If no sum row matches, the position is dropped without a remark.
                    if (sumaZbiorczaRowWybrane != null)
                    {
                        RdWartosciPozDefEnum rodzajWartosciEnumPole = RdWartosciPozDefEnumParser.Parse(defPola.rdWartosci.ToString());
                        // Netto, Vat and Brutto map to column symbols; any other kind yields null,
                        // which is passed on as is.
                        string symbNettoVatBruttoSumyZbiorcze = DajSymbolNettoVatBruttoSumyZbiorcze(rodzajWartosciEnumPole);
                        DataColumn kolumnaSumyZbiorczej = czEwidVAT.DajKolumneZWartosciaSumyZbiorczej(dsSumyZbiorcze,
                            przedzialCzasuOkresuPod, symbNettoVatBruttoSumyZbiorcze);
                        if (kolumnaSumyZbiorczej != null)
                        {
                            // The amount is rounded to whole units with halves away from zero, so
                            // 1234.50 becomes 1235 and -2.5 becomes -3.
                            decimal wartoscPola = (decimal)sumaZbiorczaRowWybrane[kolumnaSumyZbiorczej];
                            wartoscPola = Math.Round(wartoscPola, 0, MidpointRounding.AwayFromZero);
                            int numerPolaInt;
                            string numerPola;
                            // Numeric field numbers are padded to three digits, so "45" becomes
                            // "P045" and "120" stays "P120"; a non-numeric number is kept after
                            // "P" and a remark is added.
                            if (int.TryParse(defPola.numerPola, out numerPolaInt))
                            {
                                numerPola = "P" + numerPolaInt.ToString("000");
                            }
                            else
                            {
                                numerPola = "P" + defPola.numerPola;
                                bledyIUwagi.Add("Nie udało się zinterpretować numeru pola jako liczby dla pola: "
                                    + defPola.numerPola + " - " + defPola.opisPola);
                            }
                            // The position definition travels with the value in the output field.
                            wynik.Add(new WartoscPolaFormularza(numerPola, ce.Wartosc(wartoscPola), defPola));
                        }
                        else
                        {
                            // The remark names the month and the value kind so the missing column
                            // can be traced.
                            bledyIUwagi.Add("Nie udało się odnaleźć wartości sumy zbiorczej dla pola: "
                                    + defPola.numerPola + " - " + defPola.opisPola + " w okresie: "
                                    + rokMiesiac.ToString() + " i rodzaju wartości: " + rodzajWartosciEnumPole);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Translates a position's value kind into the column symbol used by
        /// DajKolumneZWartosciaSumyZbiorczej, returning null for kinds outside Netto, Vat and
        /// Brutto.
        /// </summary>
        private string DajSymbolNettoVatBruttoSumyZbiorcze(RdWartosciPozDefEnum rodzajWartosci)
        {
            switch (rodzajWartosci)
            {
                case RdWartosciPozDefEnum.Netto:
                    return Infra.NFK.EwidencjaVAT.DSSumyZbiorczeVAT.WartoscNetto;
                case RdWartosciPozDefEnum.Vat:
                    return Infra.NFK.EwidencjaVAT.DSSumyZbiorczeVAT.WartoscVat;
                case RdWartosciPozDefEnum.Brutto:
                    return Infra.NFK.EwidencjaVAT.DSSumyZbiorczeVAT.WartoscBrutto;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Zwraca tablicę z używanymi wzorcami sum zbiorczych 
        /// </summary>
        private FKVatSumyWzorzec[] DajUzyteWzorceSumZbiorczychWPozycjach(FKFormularzePodatkowePozDef[] definicjaPol)
        {
            // uzyteSumy records the keys already loaded so that each template is fetched once;
            // List.Contains compares tuples by value.
            List<Tuple<int, int, int, string>> uzyteSumy = new List<Tuple<int, int, int, string>>();
            List<FKVatSumyWzorzec> sumyCache = new List<FKVatSumyWzorzec>();
            
            foreach(FKFormularzePodatkowePozDef pole in definicjaPol)
            {
                TypWartosciPozDefEnum? typWartosciE = null;
                // A type that cannot be parsed is ignored here, which leaves typWartosciE null and
                // skips the position.
                try
                {
                    typWartosciE = TypWartosciPozDefEnumParser.Parse(pole.typWartosci.ToString());
                }
                // nie trzeba tu nic robić
                catch { }

                if (typWartosciE != null && typWartosciE == TypWartosciPozDefEnum.SumaZbiorcza
                    && pole.wzorzecSumyVat != null && pole.rokObOd != null && pole.mcObOd != null)
                {
                    // The key holds okresO, start year, start month and template name, so the same
                    // template name with different start months counts as separate templates.
                    // okresO.Value must be set.
                    var insumaKlucz = new Tuple<int, int, int, string>(pole.okresO.Value, pole.rokObOd.Value,
                        pole.mcObOd.Value, pole.wzorzecSumyVat);
                    if (!uzyteSumy.Contains(insumaKlucz))
                    {
                        uzyteSumy.Add(insumaKlucz);
                        var inSuma = FKVatSumyWzorzec.DajObiekt(okresO: pole.okresO, rokObOd: pole.rokObOd,
                            mcObOd: pole.mcObOd, wzorzecSumyVat: pole.wzorzecSumyVat);
                        sumyCache.Add(inSuma);
                    }
                }
            }
            // Templates are returned in order of first use; the caller accepts only an array of
            // exactly one.
            return sumyCache.ToArray();
        }
    }
}
