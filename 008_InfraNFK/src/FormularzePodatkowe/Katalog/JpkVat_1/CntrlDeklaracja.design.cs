/*
 * Builds a JPK_VAT (1) XML file for one month from the posted VAT ledger, using the field
 * definitions of a VAT-7 or VAT-7K form to decide which collective VAT sums go into which JPK
 * columns. The constructor accepts only supported form/template combinations. TworzFormularz then
 * loads the contractor, city and country dictionaries into the dataset fields, and builds the
 * header, the company subject and the sale and purchase rows in that order. The detail builders
 * and the address helpers read those datasets, so the loading must come first. Data problems are
 * collected as messages rather than exceptions. The XML is produced even when building failed
 * part-way.
 */
namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkVat_1
{
    using Infra.Bezpieczenstwo;
    using Infra.Konwersje;
    using Infra.NFK.EwidencjaVAT;
    using Infra.NFK.ZarzadzanieRaportami;
    using Infra.Typy;
    using Infra.XInfra;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Konstruktor struktury Deklaracji VAT w formacie JPK (JPK_VAT (1)).
    /// </summary>
    [KonstruktorFormularzaAttr("JPK_VAT", 1)]
    public class CntrlDeklaracja : IKonstruktorFormularza
    {
        private Uprawnienia upr;
        private XSlFormularzePodatkowe formularzVat7;
        /// <summary>
        /// The single month of the declaration. It gives both the header dates and both ends of the
        /// VAT sum range, so every sum covers exactly this month.
        /// </summary>
        private RokMiesiac rokMiesiac;
        /// <summary>
        /// These four datasets stay null until TworzFormularz fills them. The row builders and both
        /// DajAdres overloads search them in memory with Find methods, so none of those may run
        /// before TworzFormularz has loaded them.
        /// </summary>
        private DSFKDokKontrahenci dsDokKth;
        private DSXSlKth dsXSlKth;
        private DSXSlMiast dsMiasta;
        private DSXPanstwa dsPanstwa;
        /// <summary>
        /// Company period; its okresO keys the company features lookup, the field definitions and
        /// the VAT sum calculation.
        /// </summary>
        private XOkresy okres;

        /// <summary>
        /// Konstruktor deklaracji VAT w formacie JPK (JPK_VAT (1)).
        /// </summary>
        /// <param name="upr">Obiekt uprawnień użytkownika, w którego kontekście dla niego będzie stworzona deklaracja.</param>
        /// <param name="formularzVat7">Formularz podatkowy VAT o symbolu VAT-7 lub VAT-7K, który będzie wyjściowym dla JPK.</param>
        /// <param name="rokMiesiac">Miesiąc a który deklaracja ma zostać stworzona.</param>
        /// <param name="okres">Obiekt okresu firmy, w którego kontekście dla niego będzie stworzona deklaracja.</param>
        /// <exception cref="ArgumentException">Formularz nie jest obsługiwanym formularzem VAT-7 lub VAT-7K.</exception>
        public CntrlDeklaracja(Uprawnienia upr, XSlFormularzePodatkowe formularzVat7, RokMiesiac rokMiesiac, XOkresy okres)
        {
            // Validation happens before any field is set, so an instance only exists for the four
            // combinations accepted by CzyFormularzVATObslugiwany. WyznaczNumerKolumnyJPK relies
            // on that, because it throws for any other combination.
            if (!CzyFormularzVATObslugiwany(formularzVat7))
            {
                throw new ArgumentException("Ta klasa wymaga aby przekazano obslugiwany formularz VAT-7 lub VAT-7K. Przekazano formularz: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularzVat7, false));
            }

            this.okres = okres;
            this.upr = upr;
            this.formularzVat7 = formularzVat7;
            this.rokMiesiac = rokMiesiac;
        }

        #region IKonstruktorFormularza Members

        /// <summary>
        /// Tworzenie deklaracji JPK_VAT (1).
        /// </summary>
        public WynikKonstrukcjiFormularza TworzFormularz()
        {
            WynikKonstrukcjiFormularza result = new WynikKonstrukcjiFormularza();

            // Fresh datasets are created and fully loaded on every call, so a second call to
            // TworzFormularz re-reads all dictionaries instead of reusing earlier data.
            this.dsDokKth = new DSFKDokKontrahenci();
            this.dsXSlKth = new DSXSlKth();
            this.dsMiasta = new DSXSlMiast();
            this.dsPanstwa = new DSXPanstwa();
            FKDokKontrahenci.DajWszystko(this.dsDokKth);
            XSlKth.DajWszystko(this.dsXSlKth);
            XSlMiast.DajWszystko(this.dsMiasta);
            XPanstwa.DajWszystko(this.dsPanstwa);
            // Shared by every builder below; both missing data and hard failures end up here and
            // are returned as BledyIUwagiKonstrukcji.
            var bledyIUwagi = new List<string>();

            JPK jpk = new JPK();

            // Header, subject and details are filled in this order. An exception in any of them
            // leaves the later parts of jpk unset and marks the result as not created. The message
            // of that exception is appended to the list.
            try
            {
                jpk.Naglowek = this.Naglowek(bledyIUwagi);
                jpk.Podmiot1 = this.Podmiot1(bledyIUwagi);
                this.WypelnijDaneSzczegolowe(jpk, bledyIUwagi);
                // Set even when WypelnijDaneSzczegolowe returned early after a template problem;
                // such problems appear only as messages.
                result.CzyUtworzono = true;

            }

            catch (Exception ex)
            {
                result.CzyUtworzono = false;
                bledyIUwagi.Add("Błąd: " + ex.Message);
            }

            // Serialization sits outside the try block, so a partially filled jpk is still turned
            // into XML after a failure. An exception thrown here is not caught by this method.
            Infra.Xml.XmlCreator<JPK> xmlCrt = new Infra.Xml.XmlCreator<JPK>(false);
            result.Nazwa = "JPK_VAT (1) za okres " + this.rokMiesiac.ToString();
            result.RodzajFormularza = RodzajFormularzaEnum.PlikJPK_Xml;
            result.FormularzXML = xmlCrt.Create(jpk);
            result.BledyIUwagiKonstrukcji = bledyIUwagi.ToArray();

            return result;
        }

        #endregion

        /// <summary>
        /// Fills the fixed header values: purpose 1, form code JPK_VAT, the current time as
        /// creation time, the month bounds as date range and PLN as currency. It then adds the tax
        /// office code from the company features and the form variant from the class attribute.
        /// </summary>
        private TNaglowek Naglowek(List<string> bledyIUwagi)
        {
            KonstruktorFormularzaAttr atrybutKonstruktora = this.DajAtrybutKonstruktorDeklaracji();
            TNaglowek result = new TNaglowek();

            result.CelZlozenia = 1;
            result.KodFormularza = new TNaglowekKodFormularza();
            result.KodFormularza.Value = TKodFormularza.JPK_VAT;
            result.DataWytworzeniaJPK = DateTime.Now;
            result.DataOd = this.rokMiesiac.PoczatekMiesiaca;
            result.DataDo = this.rokMiesiac.KoniecMiesiaca;
            result.DomyslnyKodWaluty = currCode_Type.PLN;
            XFirmaCechy firmaCechy = null;
            XSlUS urzadSkarbowy = null;

            // The same active company features lookup is repeated in IdentyfikatorPodmiotu1 and
            // AdresPodmiotu1, and each records its own message. A missing record therefore
            // produces the company message three times, plus the tax office message here.
            firmaCechy = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC");
            if (firmaCechy != null)
            {
                // The tax office is looked up by the key held in opisFirmy2 of the company
                // features.
                urzadSkarbowy = XSlUS.DajObiekt(firmaCechy.opisFirmy2);
            }

            if (firmaCechy == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }

            // When firmaCechy is null, urzadSkarbowy stays null too, so both this and the previous
            // message are added.
            if (urzadSkarbowy == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych o urzędzie skarbowym w tabeli XFirmaCechy");
            }

            if (urzadSkarbowy != null)
            {
                // The enum member name is the office code with the prefix "Item", for example
                // kodEUS "0202" gives "Item0202".
                var kodUrzadStr = "Item" + urzadSkarbowy.kodEUS;
                try
                {
                    // Enum.Parse throws when no member has that name. The catch turns this into a
                    // message and leaves KodUrzedu at its default value, so the header is still
                    // returned.
                    result.KodUrzedu = (TKodUS)Enum.Parse(typeof(TKodUS), kodUrzadStr);
                }
                catch
                {
                    bledyIUwagi.Add("Błędny kod urzędu skarbowego: " + urzadSkarbowy.kodEUS);
                }
            }

            atrybutKonstruktora = this.DajAtrybutKonstruktorDeklaracji();
            // The variant comes from the KonstruktorFormularzaAttr on this class, so changing that
            // attribute changes the header.
            result.WariantFormularza = (sbyte)atrybutKonstruktora.NumerWzoru;
            return result;
        }

        /// <summary>
        /// Combines the company identity and its Polish address. Each part reports its own
        /// problems, so both are always attempted.
        /// </summary>
        private JPKPodmiot1 Podmiot1(List<string>bledyIUwagi)
        {
            JPKPodmiot1 result = new JPKPodmiot1();
            result.IdentyfikatorPodmiotu = this.IdentyfikatorPodmiotu1(bledyIUwagi);
            result.AdresPodmiotu = this.AdresPodmiotu1(bledyIUwagi);

            return result;
        }

        /// <summary>
        /// Builds the name, NIP and REGON of the company. When the company record is missing, it
        /// returns an empty identifier with only a message.
        /// </summary>
        private TIdentyfikatorOsobyNiefizycznej IdentyfikatorPodmiotu1(List<string> bledyIUwagi)
        {
            TIdentyfikatorOsobyNiefizycznej result = new TIdentyfikatorOsobyNiefizycznej();
            XFirmaCechy firmaCechy = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC");

            if (firmaCechy == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            else
            {
                string pelnaNazwaFirmy;

                // For any legal form other than "F", the name is built from naFirmy1 to naFirmy4,
                // cut at the first blank part. For "F", naFirmy3 and naFirmy4 are used as first
                // name and surname.
                if (firmaCechy.syFormyPraw != "F")
                {
                    pelnaNazwaFirmy = this.DajNazwePelnaFirmy(firmaCechy.naFirmy1, firmaCechy.naFirmy2, firmaCechy.naFirmy3, firmaCechy.naFirmy4);
                    if (String.IsNullOrEmpty(pelnaNazwaFirmy))
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono nazwy pełnej firmy");
                    }
                }
                else
                {
                    string imie;
                    string nazwisko;
                    if (!String.IsNullOrWhiteSpace(firmaCechy.naFirmy3))
                    {
                        imie = firmaCechy.naFirmy3;
                    }
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono imienia");
                        imie = String.Empty;
                    }

                    if (!String.IsNullOrWhiteSpace(firmaCechy.naFirmy4))
                    {
                        nazwisko = firmaCechy.naFirmy4;
                    }
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono nazwiska");
                        nazwisko = String.Empty;
                    }
                    // Surname comes first. For example, naFirmy3 "X" and naFirmy4 "Y" give "Y X".
                    // When both are blank, the result is a single space, with two messages.
                    pelnaNazwaFirmy = nazwisko + " " + imie;
                }

                // REGON is assembled from up to three parts joined by dashes. regon3 is used only
                // when regon2 is present. For example, "123" and "45" give "123-45". A blank first
                // part gives an empty string whatever the other parts hold.
                var bld = new StringBuilder();
                if (String.IsNullOrWhiteSpace(firmaCechy.regon))
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono numeru REGON");
                }
                else
                {
                    bld.Append(firmaCechy.regon);

                    if (!String.IsNullOrWhiteSpace(firmaCechy.regon2))
                    {
                        bld.Append("-").Append(firmaCechy.regon2);
                        if (!String.IsNullOrWhiteSpace(firmaCechy.regon3))
                        {
                            bld.Append("-").Append(firmaCechy.regon3);
                        }
                    }
                }

                string regon = bld.ToString();

                string nip = String.Empty;
                if (String.IsNullOrWhiteSpace(firmaCechy.nIP))
                {
                    bledyIUwagi.Add("W danych firmy nie wypełnionio numeru NIP");
                }
                else
                {
                    // Only dashes and spaces are removed, for example "123-456 78 90" becomes
                    // "1234567890". Other characters are kept, and a blank NIP stays an empty
                    // string.
                    nip = firmaCechy.nIP.Replace("-", "").Replace(" ", "");
                }

                // These are assigned only when the company record exists; otherwise the identifier
                // keeps its default property values.
                result.PelnaNazwa = pelnaNazwaFirmy;
                result.NIP = nip;
                result.REGON = regon;
            }

            return result;
        }

        /// <summary>
        /// Builds the company address. It follows the chain city → commune → county → voivodeship,
        /// where each level is looked up only when the previous one was found. The first missing
        /// level stops the chain with a message naming its parent. The postal code, street, numbers
        /// and post town are filled independently of that chain.
        /// </summary>
        private TAdresPolski AdresPodmiotu1(List<string> bledyIUwagi)
        {
            TAdresPolski result = new TAdresPolski();
            XFirmaCechy firmaCechy = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC");
            if (firmaCechy == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            else
            {
                // A missing city id is handled like a city id that points to nothing: no lookup,
                // just the message below.
                XSlMiast miejscowosc = firmaCechy.idMiejscowosc.HasValue ? XSlMiast.DajObiekt(firmaCechy.idMiejscowosc.Value) : null;
                if (miejscowosc == null)
                {
                    bledyIUwagi.Add("Nie wypełniono miasta w danych firmy");
                }
                else
                {
                    result.Miejscowosc = miejscowosc.nMiasta;

                    XSlGmin gmina = XSlGmin.DajObiekt(miejscowosc.lpGmina);
                    if (gmina == null)
                    {
                        bledyIUwagi.Add("Nie wypełniono gminy dla miasta firmy: " + miejscowosc.nMiasta);
                    }
                    else
                    {
                        result.Gmina = gmina.nGmina;

                        XSlPow powiat = XSlPow.DajObiekt(gmina.lpPow);
                        if (powiat == null)
                        {
                            bledyIUwagi.Add("Nie wypełniono powiatu dla gminy firmy: " + gmina.nGmina);
                        }
                        else
                        {
                            result.Powiat = powiat.nPowiat;

                            XSlWoj wojewodztwo = XSlWoj.DajObiekt(powiat.syWoj);
                            if (wojewodztwo == null)
                            {
                                bledyIUwagi.Add("Nie wypełniono województwa dla powiatu firmy: " + powiat.nPowiat);
                            }
                            else
                            {
                                result.Wojewodztwo = wojewodztwo.nWojew;
                            }
                        }
                    }
                }

                if (String.IsNullOrWhiteSpace(firmaCechy.kodPoczt))
                {
                    bledyIUwagi.Add("Nie wypełniono kodu pocztowego w danych firmy");
                }
                else
                {
                    result.KodPocztowy = firmaCechy.kodPoczt;
                }
                // House number and street are copied as they are, possibly null or blank. The flat
                // number is set only when it has non-blank text.
                result.NrDomu = firmaCechy.nrDomu;
                if (!String.IsNullOrWhiteSpace(firmaCechy.nrLokalu))
                {
                    result.NrLokalu = firmaCechy.nrLokalu;
                }

                result.Ulica = firmaCechy.ulica;

                // The post town has its own id and is resolved against the same city dictionary,
                // so it can differ from Miejscowosc.
                var poczta = firmaCechy.idPocztaMiejsc.HasValue ? XSlMiast.DajObiekt(firmaCechy.idPocztaMiejsc.Value) : null;
                if (poczta == null)
                {
                    bledyIUwagi.Add("Nie wypełniono miasta - poczty w danych firmy");
                }
                else
                {
                    result.Poczta = poczta.nMiasta;
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the sale and purchase rows. It loads the form's field definitions and requires
        /// that they use exactly one VAT sum template. It computes that template's collective sums
        /// for the month. Each collective-sum field is then matched to a sum row and a JPK column,
        /// and the source documents behind that sum become JPK rows carrying the value. Control
        /// sections are added at the end.
        /// </summary>
        private void WypelnijDaneSzczegolowe(JPK jpk, List<string> bledyIUwagi)
        {
            List<JPKSprzedazIdDanych> sprzedaze = new List<JPKSprzedazIdDanych>();
            List<JPKZakupIdDanych> zakupy = new List<JPKZakupIdDanych>();

            DataSet ds = new DataSet();
            FKFormularzePodatkowePozDef.DajWszystkoDlaFormularzaOkresO(
                this.okres.okresO,
                this.formularzVat7.symbDeklaracji,
                this.formularzVat7.rok.Value,
                this.formularzVat7.numerWzoru.Value,
                ds);
            // Only the first table of the dataset is read. Each row becomes a field definition
            // object.
            var definicjaPol = ds.Tables[0].Rows.Cast<DataRow>().Select(row => FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(row)).ToArray();

            // All collective-sum fields must point at one template. With zero or several
            // templates, a message is added and the method returns without rows, leaving jpk with
            // no sale or purchase sections.
            FKVatSumyWzorzec[] wzorceSum = this.DajUzyteWzorceSumZbiorczychWPozycjach(definicjaPol);
            if (wzorceSum.Length == 0)
            {
                bledyIUwagi.Add("Brak definicji wartości dla pól formularza: " + CntrlFormularzePodatkowe.DajOpisFormularza(this.formularzVat7, false) + ". Proszę uzupełnić definicję pól.");
                return;
            }

            if (wzorceSum.Length > 1)
            {
                bledyIUwagi.Add("Błędna definicja wartości dla pól formularza: " + CntrlFormularzePodatkowe.DajOpisFormularza(this.formularzVat7, false) + ". Definicja pól zawiera wartości sum zbiorczych z róznych wzorców. Proszę poprawić definicję pól.");
                return;
            }

            FKVatSumyWzorzec wzorzecSumyW = wzorceSum[0];


            DSSumyZbiorczeVATWybor dsSzWybor = new DSSumyZbiorczeVATWybor();
            CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(this.upr, this.okres);
            // The selection dataset holds, for the template's period, the chosen VAT rate sets per
            // sum. It is used below for fields that have lpSumyWgStawek.
            cntrlRaporty.DajVatSumyDSWybor(wzorzecSumyW.okresO.Value, dsSzWybor);
            // The sums cover one month as a tax period, and only documents in the two posted
            // statuses listed.
            ParametrySumyZbiorczeVAT prms = new ParametrySumyZbiorczeVAT();
            prms.WzorzecSumyVAT = wzorzecSumyW;
            prms.OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy;
            prms.OkresOkres = OkresVATOkresEnum.Miesiac;
            prms.OkresMiesiacOd = this.rokMiesiac;
            prms.OkresMiesiacDo = this.rokMiesiac;
            prms.StatusDokumentow = new StatusDokumentowEnum[] {
                StatusDokumentowEnum.Zaksiegowany,
                StatusDokumentowEnum.ZaksiegowanyMcZamkniety
            };

            prms.WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie;

            
            DSEwidencjaVAT dsEwVatRaport = new DSEwidencjaVAT();
            DSSumyZbiorczeVAT dsSuVatRaport = new DSSumyZbiorczeVAT();

            CntrlEwidencjaVAT cntrlEvVat = new CntrlEwidencjaVAT(this.upr, this.okres);
            // The third call takes both datasets produced by the first two: the raw ledger data
            // and the sum dataset with its value columns already created. The order of these calls
            // must therefore be kept.
            cntrlEvVat.DajDaneSumyZbiorczeVAT(prms, dsEwVatRaport);
            cntrlEvVat.UtworzKolumnyWartosciSumyZbiorczeVAT(prms, dsSuVatRaport);
            cntrlEvVat.OdswiezWartosciZDanychSumyZbiorczeVAT(prms, dsEwVatRaport, dsSuVatRaport, true, true);

            //Tworzenie pozycji deklaracji jak dla Vat-7
            decimal sumaVatNalezny = 0;
            // Both totals add up only the values of fields whose value kind is Vat. Net and gross
            // fields still create columns, but they do not affect PodatekNalezny or
            // PodatekNaliczony.
            decimal sumaVatNaliczony = 0;

            // Fields that are not collective sums, or that lack a year, month, template or sum
            // symbol, are skipped without a message.
            foreach (FKFormularzePodatkowePozDef defPola in definicjaPol)
            {
                // Unlike the parse in DajUzyteWzorceSumZbiorczychWPozycjach, this one is not
                // wrapped in try. An unparseable value type therefore ends the whole detail build
                // through the catch in TworzFormularz.
                if (TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString()) != TypWartosciPozDefEnum.SumaZbiorcza)
                {
                    continue;
                }

                if (!defPola.rokObOd.HasValue || !defPola.mcObOd.HasValue)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(defPola.wzorzecSumyVat))
                {
                    continue;
                }

                if (string.IsNullOrEmpty(defPola.sySumyVat))
                {
                    continue;
                }

                DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej = null;

                // Without a rate index, the sum row is found directly by its key, with
                // presentation number 0.
                if (defPola.lpSumyWgStawek == null)
                {
                    wartoscSumyZbiorczej =
                        dsSuVatRaport.FKVatSumy.FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd(
                            (short)defPola.okresO.Value,
                            0,
                            defPola.sySumyVat,
                            defPola.wzorzecSumyVat,
                            (short)defPola.mcObOd.Value,
                            (short)defPola.rokObOd.Value);
                }

                else
                {
                    // With a rate index, the chosen rate set for that index is looked up first. A
                    // missing selection skips the field with a message.
                    DSSumyZbiorczeVATWybor.FKRejVatSumyStawkiRow wybranaStawka =
                        dsSzWybor.FKRejVatSumyStawki.FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVatLpSumyWgStawek(
                            (short)defPola.okresO.Value,
                            (short)defPola.rokObOd.Value,
                            (short)defPola.mcObOd.Value,
                            defPola.wzorzecSumyVat,
                            defPola.sySumyVat,
                            (short)defPola.lpSumyWgStawek.Value);
                    if (wybranaStawka == null) { bledyIUwagi.Add("Nie odnaleziono wybranych stawek VAT dla pola: " + defPola.numerPola + " - " + defPola.opisPola); continue; }

                    // A sum row matches when each of its own pipe-separated rates is in the chosen
                    // set. Intersect removes duplicates, so its count equals the row's rate count
                    // only when all rates are distinct and chosen. For example, with chosen
                    // "23|8", the row "23" matches, while "23|5" (count 1 of 2) and "23|23" (count
                    // 1 of 2) do not. The first match in table order wins.
                    string[] stawkiVat = wybranaStawka.WybraneStawkiVat.Split('|');

                    wartoscSumyZbiorczej = dsSuVatRaport.FKVatSumy
                        .Where(sumaRow =>
                            sumaRow.OkresO == defPola.okresO.Value &&
                            sumaRow.RokObOd == defPola.rokObOd.Value &&
                            sumaRow.McObOd == defPola.mcObOd.Value &&
                            sumaRow.WzorzecSumyVat == defPola.wzorzecSumyVat &&
                            sumaRow.SySumyVat == defPola.sySumyVat &&
                            !string.IsNullOrEmpty(sumaRow.CustPozVat))
                        .Select(sumaRow => new { sumaRow = sumaRow, stawkiSumy = sumaRow.CustPozVat.Split('|') })
                        .Where(a => a.stawkiSumy.Intersect(stawkiVat).Count() == a.stawkiSumy.Length)
                        .Select(a => a.sumaRow)
                        .FirstOrDefault();
                }

                // A field whose sum has no row for this month is skipped silently.
                if(wartoscSumyZbiorczej == null)
                {
                    continue;
                }

                // The column number, value kind and sum column are all computed before the column
                // number check. So int.Parse in WyznaczNumerKolumnyJPK runs even for fields that
                // are later skipped.
                int numerKolumnyJPK = this.WyznaczNumerKolumnyJPK(defPola.numerPola);
                RdWartosciPozDefEnum rodzajWartosci = RdWartosciPozDefEnumParser.Parse(defPola.rdWartosci.ToString());
                // Value kinds other than Netto, Vat and Brutto give a null column name here.
                string nzKolumnySumyZbiorczej = this.DajSymbolNettoVatBruttoSumyZbiorcze(rodzajWartosci);
                DataColumn kolumnaSumyZbiorczej = cntrlEvVat.DajKolumneZWartosciaSumyZbiorczej(dsSuVatRaport, this.rokMiesiac.JakoPrzedzialCzasu(), nzKolumnySumyZbiorczej);

                // Zero marks a form field with no JPK column, as returned by
                // WyznaczNumerKolumnyJPK for numbers outside its ranges.
                if(numerKolumnyJPK <= 0)
                {
                    continue;
                }

                if (kolumnaSumyZbiorczej == null)
                {
                    bledyIUwagi.Add("Nie udało się odnaleźć wartości sumy zbiorczej dla pola: " + defPola.numerPola + " - " + defPola.opisPola + " w okresie: " + this.rokMiesiac.ToString() + " i rodzaju wartości: " + rodzajWartosci);
                    continue;
                }

                // Columns 10 to 38 go to sales; any other positive number goes to purchases. On
                // templates 17 and 11, purchases therefore get 42 to 48. On templates 16 and 10,
                // any number outside 10 to 38 counts as a purchase.
                if (numerKolumnyJPK >= 10 && numerKolumnyJPK <= 38)
                {
                    decimal sumaFinal = this.StworzWierszeSprzedazy(numerKolumnyJPK, wartoscSumyZbiorczej, dsSuVatRaport, kolumnaSumyZbiorczej.ColumnName, sprzedaze, bledyIUwagi);
                    if (rodzajWartosci == RdWartosciPozDefEnum.Vat)
                    {
                        sumaVatNalezny += sumaFinal;
                    }
                }
                else
                {
                    decimal sumaFinal = this.StworzWierszeZakupu(numerKolumnyJPK, wartoscSumyZbiorczej, dsSuVatRaport, kolumnaSumyZbiorczej.ColumnName, zakupy, bledyIUwagi);
                    if (rodzajWartosci == RdWartosciPozDefEnum.Vat)
                    {
                        sumaVatNaliczony += sumaFinal;
                    }
                }
            }

            if (sprzedaze.Count > 0)
            {
                // The wrappers keep IdDanych only for grouping; just the rows go into the file, in
                // creation order.
                jpk.SprzedazWiersz = sprzedaze.Select(s => s.SprzedazWiersz).ToArray();
                jpk.SprzedazCtrl = new JPKSprzedazCtrl();
                // The row count is written with the invariant culture, so the text form does not
                // depend on user settings.
                jpk.SprzedazCtrl.LiczbaWierszySprzedazy = jpk.SprzedazWiersz.Length.ToString(System.Globalization.CultureInfo.InvariantCulture);
                jpk.SprzedazCtrl.PodatekNalezny = sumaVatNalezny;
            }

            if (zakupy.Count > 0)
            {
                jpk.ZakupWiersz = zakupy.Select(z => z.ZakupWiersz).ToArray();
                jpk.ZakupCtrl = new JPKZakupCtrl();
                jpk.ZakupCtrl.LiczbaWierszyZakupow = jpk.ZakupWiersz.Length.ToString(System.Globalization.CultureInfo.InvariantCulture);
                jpk.ZakupCtrl.PodatekNaliczony = sumaVatNaliczony;
            }
        }

        /// <summary>
        /// Turns one collective sum into sale rows. It selects the data sources whose key matches
        /// the sum row in every part and whose value column is the given one. Each source document
        /// gets a single row, keyed by IdDanych and shared across all fields. The source value is
        /// written into the K_ property for the column, and the method returns the total of the
        /// values written.
        /// </summary>
        private decimal StworzWierszeSprzedazy(int numerKolumnyJPK, DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej, DSSumyZbiorczeVAT dsSumyZbiorcze, string nzKolumnySumyZbiorczej, List<JPKSprzedazIdDanych> sprzedaze, List<string> bledyIUwagi)
        {
            decimal result = 0;

            var zrodlaDanych = dsSumyZbiorcze.ZrodlaDanych.Where(z =>
                z.OkresO == wartoscSumyZbiorczej.OkresO &&
                z.RokObOd == wartoscSumyZbiorczej.RokObOd &&
                z.McObOd == wartoscSumyZbiorczej.McObOd &&
                z.WzorzecSumyVat == wartoscSumyZbiorczej.WzorzecSumyVat &&
                z.SySumyVat == wartoscSumyZbiorczej.SySumyVat &&
                z.CustLpPrezentacji == wartoscSumyZbiorczej.CustLpPrezentacji &&
                z.CustNazwaKolumnyWartosciDtFKVatSumy == nzKolumnySumyZbiorczej);

            foreach (var zrodloDanych in zrodlaDanych)
            {
                var dokument = zrodloDanych.DaneDokumentyRow;
                // The search is linear over all rows created so far, so a document that feeds
                // several fields ends up as one row with several K_ columns filled.
                JPKSprzedazIdDanych jpkSprzRow = sprzedaze.FirstOrDefault(s => s.IdDanych == dokument.IdDanych);
                JPKSprzedazWiersz wKsieguSp;
                if (jpkSprzRow == null)
                {
                    wKsieguSp = new JPKSprzedazWiersz();

                    jpkSprzRow = new JPKSprzedazIdDanych();
                    sprzedaze.Add(jpkSprzRow);
                    jpkSprzRow.IdDanych = dokument.IdDanych;
                    jpkSprzRow.SprzedazWiersz = wKsieguSp;

                    // The row number is the list size right after adding, so numbers run 1, 2, 3
                    // in creation order across all fields of the form.
                    wKsieguSp.LpSprzedazy = sprzedaze.Count.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    wKsieguSp.DataWystawienia = dokument.DokDtWys;
                    // The sale date is written and marked as specified only when it exists and
                    // differs from the issue date.
                    if (!dokument.IsDokDtSpNull() && dokument.DokDtSp != dokument.DokDtWys)
                    {
                        wKsieguSp.DataSprzedazy = dokument.DokDtSp;
                        wKsieguSp.DataSprzedazySpecified = true;
                    }

                    wKsieguSp.NrDokumentu = dokument.DokNr;

                    // For JakKth "L", contractor data comes from the contractor dictionary keyed
                    // by SySlow and Analityka, with six name parts. Otherwise it comes from the
                    // contractor copy stored with the document, keyed by period, year, month,
                    // voucher number and line, with four name parts.
                    if (dokument.JakKth == "L")
                    {
                        var kthRow = this.dsXSlKth.XSlKth.FindBySySlowSyKth(dokument.SySlow, dokument.Analityka);
                        if (kthRow == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        }
                        else
                        {
                            wKsieguSp.NazwaNabywcy = this.DajNazwePelnaFirmy(kthRow.NaKth1, kthRow.NaKth2, kthRow.NaKth3, kthRow.NaKth4, kthRow.NaKth5, kthRow.NaKth6);
                            wKsieguSp.AdresNabywcy = this.DajAdres(kthRow);
                            if (String.IsNullOrWhiteSpace(wKsieguSp.NazwaNabywcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                            }

                            if (String.IsNullOrWhiteSpace(wKsieguSp.AdresNabywcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono adresu kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                            }
                        }
                    }
                    else
                    {
                        // A missing contractor only adds a message; the row is still kept, without
                        // buyer name and address.
                        var kthRow = this.dsDokKth.FKDokKontrahenci.FindByOkresORokMiesDowodNrDokLp(dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);
                        if (kthRow == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        }
                        else
                        {
                            wKsieguSp.NazwaNabywcy = this.DajNazwePelnaFirmy(kthRow.NaKth1, kthRow.NaKth2, kthRow.NaKth3, kthRow.NaKth4);
                            wKsieguSp.AdresNabywcy = this.DajAdres(kthRow);
                            if (String.IsNullOrWhiteSpace(wKsieguSp.NazwaNabywcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                            }

                            if (String.IsNullOrWhiteSpace(wKsieguSp.AdresNabywcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono adresu kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                            }
                        }

                    }
                }
                else
                {
                    wKsieguSp = jpkSprzRow.SprzedazWiersz;
                }


                // The property name is built from the column number; for example, column 20
                // targets K_20 and K_20Specified. The value property must exist on the row type,
                // while the Specified companion is set only when the type has one.
                string kolNazwaJpk = "K_" + numerKolumnyJPK.ToString();
                string kolNazwaJpkSpecified = kolNazwaJpk + "Specified";
                System.Reflection.PropertyInfo kolWartoscJpk = wKsieguSp.GetType().GetProperty(kolNazwaJpk);
                System.Reflection.PropertyInfo kolWartoscJpkRowSpecified = wKsieguSp.GetType().GetProperty(kolNazwaJpkSpecified);
                // A nonzero value already in the column means an earlier source of the same
                // document filled it. With a debugger attached, execution pauses there. In every
                // case the new value replaces the old one in the row, while result still adds
                // both.
                if (((decimal)kolWartoscJpk.GetValue(wKsieguSp, null)) != 0.0M && Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                kolWartoscJpk.SetValue(wKsieguSp, zrodloDanych.WartoscDoSumy, null);
                if (kolWartoscJpkRowSpecified != null)
                {
                    kolWartoscJpkRowSpecified.SetValue(wKsieguSp, true, null);
                }

                // The returned total includes every source value, so the caller's tax total
                // follows the sources rather than the row cells.
                result += zrodloDanych.WartoscDoSumy;
            }

            return result;
        }

        /// <summary>
        /// Purchase counterpart of StworzWierszeSprzedazy, using the same grouping by IdDanych and
        /// the same column writing. It fills the receipt date, the issuer name and address, and the
        /// issuer NIP instead of sale data.
        /// </summary>
        private decimal StworzWierszeZakupu(int numerKolumnyJPK, DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej, DSSumyZbiorczeVAT dsSumyZbiorcze, string nzKolumnySumyZbiorczej, List<JPKZakupIdDanych> zakupy, List<string> bledyIUwagi)
        {
            decimal result = 0;
            var zrodlaDanych = dsSumyZbiorcze.ZrodlaDanych.Where(z =>
                z.OkresO == wartoscSumyZbiorczej.OkresO &&
                z.RokObOd == wartoscSumyZbiorczej.RokObOd &&
                z.McObOd == wartoscSumyZbiorczej.McObOd &&
                z.WzorzecSumyVat == wartoscSumyZbiorczej.WzorzecSumyVat &&
                z.SySumyVat == wartoscSumyZbiorczej.SySumyVat &&
                z.CustLpPrezentacji == wartoscSumyZbiorczej.CustLpPrezentacji &&
                z.CustNazwaKolumnyWartosciDtFKVatSumy == nzKolumnySumyZbiorczej);

            foreach (var zrodloDanych in zrodlaDanych)
            {
                var dokument = zrodloDanych.DaneDokumentyRow;
                JPKZakupIdDanych jpkZakRow = zakupy.FirstOrDefault(z => z.IdDanych == dokument.IdDanych);
                JPKZakupWiersz wKsieguZak;
                if (jpkZakRow == null)
                {
                    wKsieguZak = new JPKZakupWiersz();

                    jpkZakRow = new JPKZakupIdDanych();
                    zakupy.Add(jpkZakRow);
                    jpkZakRow.IdDanych = dokument.IdDanych;
                    jpkZakRow.ZakupWiersz = wKsieguZak;

                    // Numbered from the purchase list alone, so purchase numbering is independent
                    // of sale numbering.
                    wKsieguZak.LpZakupu = zakupy.Count.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    wKsieguZak.NrFaktury = dokument.DokNr;
                    if (!dokument.IsDokDtWpNull())
                    {
                        // Only the date part is kept, and the specified flag is set only when the
                        // document has a receipt date.
                        wKsieguZak.DataWplywuFaktury = dokument.DokDtWp.Date;
                        wKsieguZak.DataWplywuFakturySpecified = true;
                    }

                    if (dokument.JakKth == "L")
                    {
                        var kthRow = this.dsXSlKth.XSlKth.FindBySySlowSyKth(dokument.SySlow, dokument.Analityka);
                        if (kthRow == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        }
                        else
                        {
                            wKsieguZak.NazwaWystawcy = this.DajNazwePelnaFirmy(kthRow.NaKth1, kthRow.NaKth2, kthRow.NaKth3, kthRow.NaKth4, kthRow.NaKth5, kthRow.NaKth6);
                            wKsieguZak.AdresWystawcy = this.DajAdres(kthRow);
                            String nip = null;
                            if (!String.IsNullOrWhiteSpace(kthRow.NIP))
                            {
                                // NIP is stripped of dashes and spaces; a blank NIP becomes null
                                // rather than an empty string.
                                nip = kthRow.NIP.Replace("-", "").Replace(" ", "");
                            }
                            wKsieguZak.NrIdWystawcy = nip;
                        }

                        // These three checks sit outside the else, so a missing dictionary
                        // contractor also yields the blank name, address and NIP messages. In the
                        // other branch they run only when the contractor was found.
                        if (String.IsNullOrWhiteSpace(wKsieguZak.NazwaWystawcy))
                        {
                            bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                        }

                        if (String.IsNullOrWhiteSpace(wKsieguZak.AdresWystawcy))
                        {
                            bledyIUwagi.Add("Nie wypełniono adresu kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                        }

                        if (String.IsNullOrWhiteSpace(wKsieguZak.NrIdWystawcy))
                        {
                            bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                        }

                    }
                    else
                    {
                        var kthRow = this.dsDokKth.FKDokKontrahenci.FindByOkresORokMiesDowodNrDokLp(dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);
                        if (kthRow == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        }
                        else
                        {
                            wKsieguZak.NazwaWystawcy = this.DajNazwePelnaFirmy(kthRow.NaKth1, kthRow.NaKth2, kthRow.NaKth3, kthRow.NaKth4);
                            wKsieguZak.AdresWystawcy = this.DajAdres(kthRow);
                            String nip = null;
                            if (!String.IsNullOrWhiteSpace(kthRow.NIP))
                            {
                                nip = kthRow.NIP.Replace("-", "").Replace(" ", "");
                            }
                            wKsieguZak.NrIdWystawcy = nip;

                            if (String.IsNullOrWhiteSpace(wKsieguZak.NazwaWystawcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                            }

                            if (String.IsNullOrWhiteSpace(wKsieguZak.AdresWystawcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono adresu kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                            }

                            if (String.IsNullOrWhiteSpace(wKsieguZak.NrIdWystawcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                            }
                        }

                    }
                }
                else
                {
                    wKsieguZak = jpkZakRow.ZakupWiersz;
                }


                // Column writing as in the sales path: the new value replaces any earlier one in
                // the row, with a debugger pause when it was nonzero.
                string kolNazwaJpk = "K_" + numerKolumnyJPK.ToString();
                string kolNazwaJpkSpecified = kolNazwaJpk + "Specified";
                System.Reflection.PropertyInfo kolWartoscJpk = wKsieguZak.GetType().GetProperty(kolNazwaJpk);
                System.Reflection.PropertyInfo kolWartoscJpkRowSpecified = wKsieguZak.GetType().GetProperty(kolNazwaJpkSpecified);
                if (((decimal)kolWartoscJpk.GetValue(wKsieguZak, null)) != 0.0M && Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                kolWartoscJpk.SetValue(wKsieguZak, zrodloDanych.WartoscDoSumy, null);
                if (kolWartoscJpkRowSpecified != null)
                {
                    kolWartoscJpkRowSpecified.SetValue(wKsieguZak, true, null);
                }

                result += zrodloDanych.WartoscDoSumy;
            }

            return result;
        }

        /// <summary>
        /// Maps a form field number to a JPK column number. For templates VAT-7 16 and VAT-7K 10,
        /// the number is kept as is. For VAT-7 17 and VAT-7K 11, fields 10 to 38 keep their number,
        /// fields 43 to 49 shift down by one, and anything else gives 0. For example, field 45
        /// gives 44 and field 40 gives 0.
        /// </summary>
        private int WyznaczNumerKolumnyJPK(string numerPolaVat7)
        {
            int numerPolaKorzenia;
            int result;

            // int.Parse throws on a non-numeric field number, and that ends the detail build
            // through the catch in TworzFormularz.
            numerPolaKorzenia = int.Parse(numerPolaVat7);

            if ((this.formularzVat7.symbDeklaracji == "VAT-7" && this.formularzVat7.numerWzoru == 16) ||
                (this.formularzVat7.symbDeklaracji == "VAT-7K" && this.formularzVat7.numerWzoru == 10))
            {
                result = numerPolaKorzenia;
            }
            else if ((this.formularzVat7.symbDeklaracji == "VAT-7" && this.formularzVat7.numerWzoru == 17) ||
                     (this.formularzVat7.symbDeklaracji == "VAT-7K" && this.formularzVat7.numerWzoru == 11))
            {
                if (numerPolaKorzenia >= 10 && numerPolaKorzenia <= 38)
                {
                    result = numerPolaKorzenia;
                }
                else if(numerPolaKorzenia >= 43 && numerPolaKorzenia <= 49)
                {
                    result = numerPolaKorzenia - 1;
                }
                else
                {
                    result = 0;
                }
            }
            else
            {
                // Cannot be reached through the constructor, because it accepts only the four
                // combinations handled above.
                throw new InvalidOperationException("Błędny numer wzoru deklaracji VAT-7: " + CntrlFormularzePodatkowe.DajOpisFormularza(this.formularzVat7, false));
            }

            return result;
        }

        /// <summary>
        /// Picks the sum dataset's column name for net, VAT or gross values; any other kind gives
        /// null.
        /// </summary>
        private string DajSymbolNettoVatBruttoSumyZbiorcze(RdWartosciPozDefEnum rodzajWartosci)
        {
            string result;

            switch (rodzajWartosci)
            {
                case RdWartosciPozDefEnum.Netto:
                    result = DSSumyZbiorczeVAT.WartoscNetto;
                    break;

                case RdWartosciPozDefEnum.Vat:
                    result = DSSumyZbiorczeVAT.WartoscVat;
                    break;

                case RdWartosciPozDefEnum.Brutto:
                    result = DSSumyZbiorczeVAT.WartoscBrutto;
                    break;

                default:
                    result = null;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Collects the distinct VAT sum templates used by collective-sum fields. A template is
        /// identified by period, year, month and name. Value types that fail to parse are ignored,
        /// and fields without a template, year or month are skipped. Each distinct template is
        /// loaded once, in the order first seen.
        /// </summary>
        private FKVatSumyWzorzec[] DajUzyteWzorceSumZbiorczychWPozycjach(FKFormularzePodatkowePozDef[] definicjaPol)
        {
            List<Tuple<int, int, int, string>> rozpoznaneWzorce = new List<Tuple<int, int, int, string>>();
            List<FKVatSumyWzorzec> wzorceObiekty = new List<FKVatSumyWzorzec>();
            foreach (var defPola in definicjaPol)
            {
                TypWartosciPozDefEnum? typWart = null;
                try
                {
                    typWart = TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString());
                }
                catch
                {
                    // blad zle wypelnionych danych nie interesuje
                }

                if (typWart != TypWartosciPozDefEnum.SumaZbiorcza || defPola.wzorzecSumyVat == null || !defPola.rokObOd.HasValue || !defPola.mcObOd.HasValue)
                {
                    continue;
                }

                // Tuple equality compares the four values, so Contains finds fields that repeat
                // the same template and period.
                Tuple<int, int, int, string> okresWzorzec = new Tuple<int, int, int, string>(defPola.okresO.Value, defPola.rokObOd.Value, defPola.mcObOd.Value, defPola.wzorzecSumyVat);

                if (!rozpoznaneWzorce.Contains(okresWzorzec))
                {
                    rozpoznaneWzorce.Add(okresWzorzec);
                    FKVatSumyWzorzec wzorzecObiekt = FKVatSumyWzorzec.DajObiekt(defPola.okresO, defPola.rokObOd, defPola.mcObOd, defPola.wzorzecSumyVat);
                    wzorceObiekty.Add(wzorzecObiekt);
                }
            }

            return wzorceObiekty.ToArray();
        }

        /// <summary>
        /// Reads the attribute from the runtime type without inherited attributes. It returns null
        /// unless exactly one such attribute is found.
        /// </summary>
        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji()
        {
            KonstruktorFormularzaAttr result = null;

            object[] atrybuty = this.GetType().GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);

            if (atrybuty.Length == 1)
            {
                result = (KonstruktorFormularzaAttr)atrybuty[0];
            }

            return result;
        }

        /// <summary>
        /// The four accepted symbol and template pairs; WyznaczNumerKolumnyJPK handles exactly
        /// these.
        /// </summary>
        private bool CzyFormularzVATObslugiwany(XSlFormularzePodatkowe formularz)
        {
            return
                (formularz.symbDeklaracji == "VAT-7" && (formularz.numerWzoru == 16 || formularz.numerWzoru == 17)) ||
                (formularz.symbDeklaracji == "VAT-7K" && (formularz.numerWzoru == 10 || formularz.numerWzoru == 11));
        }

        /// <summary>
        /// Wykozystanie części członów pełnej nazwy
        /// </summary>
        /// <param name="czlonyNazwy">Części pełnej nazwy</param>
        /// <returns>Łącznie członów z nazwy do pierwszego pustego członu</returns>
        private string DajNazwePelnaFirmy(params string[] czlonyNazwy)
        {
            // For example, ("A", "B", " ", "D") gives "A B", and a blank first part gives an empty
            // string.
            return String.Join(" ", czlonyNazwy.TakeWhile(c => !String.IsNullOrWhiteSpace(c)));
        }

        /// <summary>
        /// Formats a dictionary contractor's address. A country name is looked up only for a
        /// non-blank code other than "PL", compared case-insensitively in the current culture. City
        /// and post town come from separate ids in the city dataset, and an id with no match leaves
        /// that part null.
        /// </summary>
        private string DajAdres(DSXSlKth.XSlKthRow kthRow)
        {
            string nazwaKraju = null;
            if (!kthRow.IsSyKrajNull() && !String.Equals(kthRow.SyKraj, "PL", StringComparison.CurrentCultureIgnoreCase))
            {
                var krajRow = this.dsPanstwa.XPanstwa.FindBySyKraj(kthRow.SyKraj);
                if (krajRow != null)
                {
                    nazwaKraju = krajRow.NaPL;
                }
            }

            string miejscowosc = null;
            if (!kthRow.IsIdMiejscowoscNull())
            {
                var miastoRow = this.dsMiasta.XSlMiast.FindByNrMiasta(kthRow.IdMiejscowosc);
                if (miastoRow != null)
                {
                    miejscowosc = miastoRow.NMiasta;
                }
            }

            string poczta = null;
            if (!kthRow.IsIdPocztaMiejscNull())
            {
                var miastoRow = this.dsMiasta.XSlMiast.FindByNrMiasta(kthRow.IdPocztaMiejsc);
                if (miastoRow != null)
                {
                    poczta = miastoRow.NMiasta;
                }
            }

            return DajAdres(kthRow.KodPoczt, kthRow.Ulica, kthRow.NrDomu, kthRow.NrLokalu, miejscowosc, poczta, kthRow.SyKraj, nazwaKraju);
        }

        /// <summary>
        /// Formats the address stored with a document. Here the country code is checked for blank
        /// text rather than a null flag. The city id takes precedence, and the free-text city name
        /// is used only when no id is stored. An id with no match in the city dataset leaves the
        /// city null rather than falling back to the text.
        /// </summary>
        private string DajAdres(DSFKDokKontrahenci.FKDokKontrahenciRow kthRow)
        {
            string nazwaKraju = null;
            if (!String.IsNullOrWhiteSpace(kthRow.SyKraj) && !String.Equals(kthRow.SyKraj, "PL", StringComparison.CurrentCultureIgnoreCase))
            {
                var krajRow = this.dsPanstwa.XPanstwa.FindBySyKraj(kthRow.SyKraj);
                if (krajRow != null)
                {
                    nazwaKraju = krajRow.NaPL;
                }
            }

            string miejscowosc = null;
            if (!kthRow.IsNrMiastaNull())
            {
                var miastoRow = this.dsMiasta.XSlMiast.FindByNrMiasta(kthRow.NrMiasta);
                if (miastoRow != null)
                {
                    miejscowosc = miastoRow.NMiasta;
                }
            }
            else if (!String.IsNullOrWhiteSpace(kthRow.NMiasta))
            {
                miejscowosc = kthRow.NMiasta;
            }

            string poczta = null; // w fk nie ma oddzielnych miast dla miejscowości i poczty

            return DajAdres(kthRow.KodPoczt, kthRow.Ulica, kthRow.NrDomu, kthRow.NrLokalu, miejscowosc, poczta, kthRow.SyKraj, nazwaKraju);
        }

        private string DajAdres(string kodPocztowy, string ulica, string numerDomu, string numerLokalu, string miejscowosc, string poczta, string kodKraju, string nazwaKraju)
        {
            // The shared formatter may return several lines; line breaks are replaced by spaces so
            // the address fits a single JPK field.
            return Strings.DajAdres(miejscowosc, poczta, kodPocztowy, ulica, numerDomu, numerLokalu, kodKraju, nazwaKraju).Replace(Environment.NewLine, " ");
        }
    }
}
