/*
 * Builds the field and value list of a VAT-UE declaration (pattern 5) for one month from company
 * data and summed VAT register entries. The constructor accepts only certain VAT form symbol and
 * pattern pairs, whose field definitions later drive the detail section. TworzFormularz loads
 * every document-contractor row and contractor dictionary row into two shared datasets, then fills
 * the header, period, tax office, company and detail fields in that fixed order. The detail step
 * reads the form's definitions for three field numbers and computes one month of collective VAT
 * sums from a single summary pattern. It then totals the source documents per contractor country
 * code and VAT number into three lists, which are sorted and written as numbered field groups.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Infra.Bezpieczenstwo;
using System.Linq;
using Infra.XInfra;
using Infra.Typy;
using Infra.NFK.EwidencjaVAT;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.NFK.FormularzePodatkowe.DaneDeklaracja;

namespace Infra.NFK.FormularzePodatkowe.Katalog.VatUE_5
{
    /// <summary>
    /// DajAtrybutKonstruktorDeklaracji reads this attribute back to fill the Typ and Wersja header
    /// fields, so it must stay the only KonstruktorFormularzaAttr on the class.
    /// </summary>
    [KonstruktorFormularzaAttr("VAT-UE", 5)]
    public class CntrlDeklaracja:IKonstruktorFormularza
    {
        private readonly Uprawnienia upr;
        /// <summary>
        /// The VAT return form whose field definitions and summary patterns supply the detail
        /// values; the constructor has already checked its symbol and pattern number.
        /// </summary>
        private readonly XSlFormularzePodatkowe formularzVat7;
        /// <summary>
        /// The single month the declaration covers: it fills P004 and P005 and is both the start
        /// and end of the VAT summary range.
        /// </summary>
        private readonly RokMiesiac rokMiesiac;
        private readonly string nazwaDeklaracji;
        /// <summary>
        /// Field numbers on the VAT form whose definitions are read. Definitions numbered 12 fill
        /// the uslugi list, 21 the dostawy list and 23 the nabycia list.
        /// </summary>
        private const string NumerPolaUslugi = "12";
        private const string NumerPolaDostawy = "21";
        private const string NumerPolaNabycia = "23";
        /// <summary>
        /// Formats months, years, choice numbers, dates and rounded amounts into field value
        /// strings through its Wartosc overloads.
        /// </summary>
        private CntrlEksportDeklaracijEPodatnik ce;
        /// <summary>
        /// Both contractor datasets are filled in TworzFormularz before any fill step runs.
        /// StworzLubSumujWiersz looks contractors up in them, so it needs TworzFormularz to have
        /// loaded them first.
        /// </summary>
        private DSFKDokKontrahenci dsDokKth;
        private DSXSlKth dsXSlKth;
        private const string BrakNIP = "brak";
        /// <summary>
        /// Its okresO selects the active company record, the form field definitions and the VAT
        /// data. It is also passed to the report and register controllers.
        /// </summary>
        private XOkresy okres;
        /// <summary>
        /// Validation runs before any field is assigned. An unsupported form therefore throws
        /// ArgumentException and no instance is created.
        /// </summary>
        public CntrlDeklaracja(Uprawnienia upr, XSlFormularzePodatkowe formularzVat7, RokMiesiac rokMiesiac, string nazwaDeklaracji, XOkresy okres)
        {
            if (!CzyFormularzVATObslugiwany(formularzVat7))
            {
                throw new ArgumentException("Ta klasa wymaga aby przekazano obslugiwany formularz VAT-7 lub VAT-7K. Przekazano formularz: "  + CntrlFormularzePodatkowe.DajOpisFormularza(formularzVat7, false));
            }
            this.okres = okres;
            this.upr = upr;
            this.formularzVat7 = formularzVat7;
            this.nazwaDeklaracji = nazwaDeklaracji;
            ce = new CntrlEksportDeklaracijEPodatnik();
            this.rokMiesiac = rokMiesiac;
        }
        /// <summary>
        /// A result is returned whenever loading succeeds. CzyUtworzono is true only when all five
        /// fill steps finish without throwing; problems a step only records in bledyIUwagi do not
        /// clear it.
        /// </summary>
        public WynikKonstrukcjiFormularza TworzFormularz()
        {
            WynikKonstrukcjiFormularza wynik = new WynikKonstrukcjiFormularza();
            List<WartoscPolaFormularza> wartosciPol = new List<WartoscPolaFormularza>();
            List<string> bledyIUwagi = new List<string>();
            // These loads run outside the try block, so their exceptions reach the caller instead
            // of becoming a message in the result.
            dsDokKth = new DSFKDokKontrahenci();
            dsXSlKth = new DSXSlKth();
            FKDokKontrahenci.DajWszystko(dsDokKth);
            XSlKth.DajWszystko(dsXSlKth);
            // The call order fixes the order of fields in the output array. The detail rows come
            // last.
            try
            {
                WypelnijNaglowek(wartosciPol, bledyIUwagi);
                WypelnijOkres(wartosciPol, bledyIUwagi);
                WypelnijMiejsceSkladania(wartosciPol, bledyIUwagi);
                WypelnijDaneFirmy(wartosciPol, bledyIUwagi);
                WypelnijDaneSzczegolowe(wartosciPol, bledyIUwagi);
                wynik.CzyUtworzono = true;
            }
            catch (Exception ex)
            {
                // Fields added before the exception stay in the result, so a failed result can
                // still carry a partial field list.
                wynik.CzyUtworzono = false;
                bledyIUwagi.Add("Błąd: " + ex.Message);
            }
            wynik.Nazwa = nazwaDeklaracji;
            wynik.RodzajFormularza = RodzajFormularzaEnum.Deklaracja_PoleWartosc;
            wynik.FormularzPoleWartosc = wartosciPol.ToArray();
            wynik.BledyIUwagiKonstrukcji = bledyIUwagi.ToArray();
            return wynik;
        }
        /// <summary>
        /// Typ is built as symbol(number), so symbol X with number N gives "X(N)". Wersja is added
        /// only when NumerWersjiGet has a value. bledyIUwagi is not used here.
        /// </summary>
        private void WypelnijNaglowek(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            KonstruktorFormularzaAttr atr = DajAtrybutKonstruktorDeklaracji();
            wynik.Add(new WartoscPolaFormularza("Nazwa", this.nazwaDeklaracji));
            wynik.Add(new WartoscPolaFormularza("Typ", atr.SymbolWzoru + "(" + atr.NumerWzoru.ToString() + ")"));
            if (atr.NumerWersjiGet!=null)
            {
                wynik.Add(new WartoscPolaFormularza("Wersja", atr.NumerWersjiGet.Value.ToString()));
            }
        }
        private void WypelnijOkres(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            // P004 takes the month and P005 the year of rokMiesiac, both formatted by ce.
            wynik.Add(new WartoscPolaFormularza("P004", ce.Wartosc(this.rokMiesiac.Miesiac)));
            wynik.Add(new WartoscPolaFormularza("P005", ce.Wartosc(this.rokMiesiac.Rok)));
        }
        /// <summary>
        /// Looks up the tax office through the company record's opisFirmy2 and writes its kodEUS as
        /// P006. When the company record is missing, us stays null, so both messages are added and
        /// P006 is left out.
        /// </summary>
        private void WypelnijMiejsceSkladania(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            XFirmaCechy fc = null;
            XSlUS us = null;
            fc = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC");
            if (fc != null)
            {
                us = XSlUS.DajObiekt(fc.opisFirmy2);
            }
            if(fc==null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            if (us == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych o urzędzie skarbowym w tabeli XFirmaCechy");
            }
            if (us != null)
            {
                wynik.Add(new WartoscPolaFormularza("P006", us.kodEUS));
            }
        }
        /// <summary>
        /// The company record is fetched again here rather than shared with
        /// WypelnijMiejsceSkladania. P001 takes the NIP as stored, and the rest depends on
        /// syFormyPraw.
        /// </summary>
        private void WypelnijDaneFirmy(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            XFirmaCechy fc = XFirmaCechy.DajObiektAktywny(this.okres.okresO, "XFC");
            if (fc == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
                return;
            }
            wynik.Add(new WartoscPolaFormularza("P001", fc.nIP));
            // For any syFormyPraw other than "F", P007 is 1 and P008_1 joins the non-blank
            // naFirmy1 to naFirmy4 with single spaces. For example, "ABC", blank, "Sp" and blank
            // give "ABC Sp". When all four are blank, a message is added and P008_1 is left out.
            if (fc.syFormyPraw != "F")
            {
                List<string> fc_nazwa = new List<string>();
                if (string.IsNullOrWhiteSpace(fc.naFirmy1)==false)
                {
                    fc_nazwa.Add(fc.naFirmy1);
                }
                if (string.IsNullOrWhiteSpace(fc.naFirmy2) == false)
                {
                    fc_nazwa.Add(fc.naFirmy2);
                }
                if (string.IsNullOrWhiteSpace(fc.naFirmy3) == false)
                {
                    fc_nazwa.Add(fc.naFirmy3);
                }
                if (string.IsNullOrWhiteSpace(fc.naFirmy4) == false)
                {
                    fc_nazwa.Add(fc.naFirmy4);
                }
                if (fc_nazwa.Count==0)
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono nazwy pełnej firmy");
                }
                string p008_1 = string.Join(" ", fc_nazwa);
                wynik.Add(new WartoscPolaFormularza("P007",ce.Wartosc(1)));
                if(!string.IsNullOrWhiteSpace(p008_1))
                {
                    wynik.Add(new WartoscPolaFormularza("P008_1", string.Join(" ", new string[] { p008_1 })));
                }
            }
            else
            {
                // For "F", P007 is 2. Going by the messages, naFirmy4 is the surname (P008_1),
                // naFirmy3 the first name (P008_2) and dataRozpDzial the birth date (P008_3). Each
                // value is written only when present; each missing one adds a message instead.
                string p008_2;
                if (string.IsNullOrWhiteSpace(fc.naFirmy3)==false)
                {
                    p008_2 = fc.naFirmy3;
                }
                else
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono imienia");
                    p008_2 = string.Empty;
                }
                string p008_1;
                if (string.IsNullOrWhiteSpace(fc.naFirmy4)==false)
                {
                    p008_1 = fc.naFirmy4;
                }
                else
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono nazwiska");
                    p008_1 = string.Empty;
                }
                DateTime? p008_3;
                // Dates in year 1900 or earlier count as unfilled. For example, 1900-05-01 has
                // Year 1900, which is not above 1900, so P008_3 is omitted and a message is added.
                if (fc.dataRozpDzial != null && ((DateTime)fc.dataRozpDzial).Year>1900)
                {
                    p008_3 = fc.dataRozpDzial;
                }
                else
                {
                    bledyIUwagi.Add("W danych firmy nie wypełniono daty urodzenia");
                    p008_3 = null;
                }
                wynik.Add(new WartoscPolaFormularza("P007", ce.Wartosc(2)));
                if (string.IsNullOrWhiteSpace(p008_1) == false)
                {
                    wynik.Add(new WartoscPolaFormularza("P008_1", p008_1));
                }
                if (string.IsNullOrWhiteSpace(p008_2) == false)
                {
                    wynik.Add(new WartoscPolaFormularza("P008_2", p008_2));
                }
                if (p008_3!=null)
                {
                    wynik.Add(new WartoscPolaFormularza("P008_3", ce.Wartosc((DateTime)p008_3)));
                }
            }
        }
        /// <summary>
        /// Detail rows come from the VAT form's definitions for the three field numbers. Each
        /// matching definition finds a collective sum row, and that row's source documents are
        /// totalled per contractor into the list chosen by the field number.
        /// </summary>
        private void WypelnijDaneSzczegolowe(List<WartoscPolaFormularza> wynik, List<string> bledyIUwagi)
        {
            List<VatUEWartoscWiersz> dostawy = new List<VatUEWartoscWiersz>();
            List<VatUEWartoscWiersz> nabycia = new List<VatUEWartoscWiersz>();
            List<VatUEWartoscWiersz> uslugi = new List<VatUEWartoscWiersz>();
            DataSet dsFormularz = new DataSet();
            // Needs rok and numerWzoru of the VAT form to have values, because .Value is read. The
            // definitions come back in the first table of dsFormularz.
            FKFormularzePodatkowePozDef.DajWszystkoDlaFormularzaOkresO(okres.okresO, this.formularzVat7.symbDeklaracji, this.formularzVat7.rok.Value, this.formularzVat7.numerWzoru.Value, dsFormularz);
            var definicjaPol = (from r in dsFormularz.Tables[0].Rows.Cast<DataRow>()
                                let pozDef = FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(r)
                                where pozDef.numerPola == NumerPolaUslugi || pozDef.numerPola == NumerPolaDostawy || pozDef.numerPola == NumerPolaNabycia
                                select pozDef).ToArray();
            // Exactly one summary pattern must be in use. With none or several, a message is added
            // and no detail fields are written. The form still counts as created because nothing
            // throws.
            FKVatSumyWzorzec[] wzorceSum = DajUzyteWzorceSumZbiorczychWPozycjach(definicjaPol);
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
            FKVatSumyWzorzec wzorzecSumy = wzorceSum[0];
            DSSumyZbiorczeVATWybor dsWybor = new DSSumyZbiorczeVATWybor();
            // dsWybor holds the VAT rate selections per sum. Only definitions that carry
            // lpSumyWgStawek read it.
            CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(this.upr,okres);
            cntrlRaporty.DajVatSumyDSWybor(wzorzecSumy.okresO.Value, dsWybor);
            // The range covers one month, because the start and end are both rokMiesiac. It is
            // read as a tax period and includes only documents with either of the two posted
            // statuses.
            ParametrySumyZbiorczeVAT parametry= new ParametrySumyZbiorczeVAT();
            parametry.WzorzecSumyVAT = wzorzecSumy;
            parametry.OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy;
            parametry.OkresOkres = OkresVATOkresEnum.Miesiac;
            parametry.OkresMiesiacOd  =rokMiesiac;
            parametry.OkresMiesiacDo = rokMiesiac;
            parametry.StatusDokumentow = new StatusDokumentowEnum[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety};
            parametry.WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie;
            DSEwidencjaVAT dsEwidencja = new DSEwidencjaVAT();
            DSSumyZbiorczeVAT dsSumyZbiorcze = new DSSumyZbiorczeVAT();
            CntrlEwidencjaVAT cntrlEwidencja= new CntrlEwidencjaVAT(upr,okres);
            // The order matters: register data is fetched first, value columns are created next,
            // and the refresh then fills those columns from the fetched data into dsSumyZbiorcze.
            cntrlEwidencja.DajDaneSumyZbiorczeVAT(parametry,dsEwidencja);
            cntrlEwidencja.UtworzKolumnyWartosciSumyZbiorczeVAT(parametry, dsSumyZbiorcze);
            cntrlEwidencja.OdswiezWartosciZDanychSumyZbiorczeVAT(parametry, dsEwidencja, dsSumyZbiorcze, true, true);
            foreach (FKFormularzePodatkowePozDef defPola in definicjaPol)
            {
                // Only collective-sum definitions with start year, start month, pattern and sum
                // symbol set are used; the others are skipped without a message.
                if (TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString()) == TypWartosciPozDefEnum.SumaZbiorcza
                    && defPola.rokObOd != null && defPola.mcObOd != null && !string.IsNullOrEmpty(defPola.wzorzecSumyVat) && !string.IsNullOrEmpty(defPola.sySumyVat))
                {
                    DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej;
                    // Without a rate selection, the sum row is found by its key with
                    // CustLpPrezentacji 0. When no row matches, the result is null and the field
                    // is skipped at the check further down.
                    if (defPola.lpSumyWgStawek==null)
                    {
                        wartoscSumyZbiorczej = dsSumyZbiorcze.FKVatSumy.FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd(
                                                (short)defPola.okresO.Value,0, defPola.sySumyVat, defPola.wzorzecSumyVat, (short)defPola.mcObOd.Value, (short)defPola.rokObOd.Value);
                    }
                    else
                    {
                        // A missing rate selection adds a message naming the field and moves on to
                        // the next definition.
                        DSSumyZbiorczeVATWybor.FKRejVatSumyStawkiRow wyborStawek = 
                                                dsWybor.FKRejVatSumyStawki.FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVatLpSumyWgStawek((short)defPola.okresO.Value,(short)defPola.rokObOd.Value, (short)defPola.mcObOd.Value, defPola.wzorzecSumyVat, defPola.sySumyVat, (short)defPola.lpSumyWgStawek.Value );
                        if (wyborStawek == null) { bledyIUwagi.Add("Nie odnaleziono wybranych stawek VAT dla pola: " + defPola.numerPola + " - " + defPola.opisPola); continue; }
                        // Rates on both sides are '|'-separated. A sum row matches when every rate
                        // in its CustPozVat is among the selected ones. For example, selection
                        // "23|8" matches a row "23", because the intersection has one item out of
                        // one. It does not match "23|5", because the intersection has one item out
                        // of two. The first matching row is taken.
                        string[] stawkiVat = wyborStawek.WybraneStawkiVat.Split('|');
                        wartoscSumyZbiorczej=(from sumaRow in dsSumyZbiorcze.FKVatSumy.Where(sumaRow => sumaRow.OkresO == defPola.okresO.Value
                                                                                                        && sumaRow.RokObOd == defPola.rokObOd.Value
                                                                                                        && sumaRow.McObOd == defPola.mcObOd.Value
                                                                                                        && sumaRow.WzorzecSumyVat == defPola.wzorzecSumyVat
                                                                                                        && sumaRow.SySumyVat == defPola.sySumyVat
                                                                                                        && string.IsNullOrEmpty(sumaRow.CustPozVat) == false )
                                              let stawkiSumy = sumaRow.CustPozVat.Split('|')
                                              where stawkiVat.Intersect(stawkiSumy).Count() == stawkiSumy.Length
                                              select sumaRow).FirstOrDefault();
                    }
                    // When no sum row matches, the definition is skipped without any message.
                    if (wartoscSumyZbiorczej!=null)
                    {
                        RdWartosciPozDefEnum rodzajWartosci = RdWartosciPozDefEnumParser.Parse(defPola.rdWartosci.ToString());
                        // The source column is the net-value column for the month's range. Its
                        // name ties the sum row to its source documents in StworzLubSumujWiersz.
                        string symbWartosciSumyZbiorczejBezNzKolumny = DajSymbolNettoVatBruttoSumyZbiorcze(RdWartosciPozDefEnum.Netto);
                        DataColumn zrodloKolumnaSumyZbiorczej = cntrlEwidencja.DajKolumneZWartosciaSumyZbiorczej(dsSumyZbiorcze, rokMiesiac.JakoPrzedzialCzasu(), symbWartosciSumyZbiorczejBezNzKolumny);
                        // Several definitions with the same field number feed the same list, so
                        // their documents add into one total per contractor.
                        if (defPola.numerPola == NumerPolaDostawy)
                        {
                            StworzLubSumujWiersz(wartoscSumyZbiorczej, dsSumyZbiorcze, zrodloKolumnaSumyZbiorczej.ColumnName, dostawy,bledyIUwagi);
                        }
                        else if (defPola.numerPola == NumerPolaNabycia)
                        {
                            StworzLubSumujWiersz(wartoscSumyZbiorczej, dsSumyZbiorcze, zrodloKolumnaSumyZbiorczej.ColumnName, nabycia, bledyIUwagi);
                        }
                        else if (defPola.numerPola == NumerPolaUslugi)
                        {
                            StworzLubSumujWiersz(wartoscSumyZbiorczej, dsSumyZbiorcze, zrodloKolumnaSumyZbiorczej.ColumnName, uslugi,bledyIUwagi);
                        }
                    }
                }
                
            }
            // Rows are sorted by country code, then VAT number, and numbered from 1. Each row
            // gives four fields: country (a), VAT number (b), value (c) and "2" for triangular or
            // "1" otherwise (d). Values are rounded to whole units away from zero, so 1234.50
            // becomes 1235 and -2.5 becomes -3. An empty list writes nothing.
            if (dostawy.Count > 0)
            {
                dostawy.Sort(VatUeWartoscWierszCompWgKodKrajuIdVat);
                for (int i=0; i < dostawy.Count; i++)
                {
                    VatUEWartoscWiersz w = dostawy[i];
                    int nr =i + 1;
                    wynik.Add(new WartoscPolaFormularza("P_Da_" + nr.ToString(),w.KluczKontrahenta.KodKraju));
                    wynik.Add(new WartoscPolaFormularza("P_Db_" + nr.ToString(),w.KluczKontrahenta.IdentyfikatorVAT));
                    wynik.Add(new WartoscPolaFormularza("P_Dc_" + nr.ToString(), ce.Wartosc(Math.Round(w.Wartosc, 0, MidpointRounding.AwayFromZero))));
                    wynik.Add(new WartoscPolaFormularza("P_Dd_" + nr.ToString(),w.CzyTrojstronna?"2":"1"));
                }
            }
            // Same layout as the dostawy rows, with the N prefix for the nabycia list.
            if (nabycia.Count > 0)
            {
                nabycia.Sort(VatUeWartoscWierszCompWgKodKrajuIdVat);
                for (int i = 0; i < nabycia.Count; i++)
                {
                    VatUEWartoscWiersz w = nabycia[i];
                    int nr = i + 1;
                    wynik.Add(new WartoscPolaFormularza("P_Na_" + nr.ToString(), w.KluczKontrahenta.KodKraju));
                    wynik.Add(new WartoscPolaFormularza("P_Nb_" + nr.ToString(), w.KluczKontrahenta.IdentyfikatorVAT));
                    wynik.Add(new WartoscPolaFormularza("P_Nc_" + nr.ToString(), ce.Wartosc(Math.Round(w.Wartosc, 0, MidpointRounding.AwayFromZero))));
                    wynik.Add(new WartoscPolaFormularza("P_Nd_" + nr.ToString(), w.CzyTrojstronna ? "2" : "1"));
                }
            }
            // Same layout again, with the U prefix for the uslugi list.
            if (uslugi.Count > 0)
            {
                uslugi.Sort(VatUeWartoscWierszCompWgKodKrajuIdVat);
                for (int i = 0; i < uslugi.Count; i++)
                {
                    VatUEWartoscWiersz w = uslugi[i];
                    int nr = i + 1;
                    wynik.Add(new WartoscPolaFormularza("P_Ua_" + nr.ToString(), w.KluczKontrahenta.KodKraju));
                    wynik.Add(new WartoscPolaFormularza("P_Ub_" + nr.ToString(), w.KluczKontrahenta.IdentyfikatorVAT));
                    wynik.Add(new WartoscPolaFormularza("P_Uc_" + nr.ToString(), ce.Wartosc(Math.Round(w.Wartosc, 0, MidpointRounding.AwayFromZero))));
                    wynik.Add(new WartoscPolaFormularza("P_Ud_" + nr.ToString(), w.CzyTrojstronna ? "2" : "1"));
                }
            }

        }

        /// <summary>
        /// Orders by country code first, then by VAT number. string.Compare is culture-sensitive
        /// and places null before any string, so rows missing a country or number sort first.
        /// </summary>
        private int VatUeWartoscWierszCompWgKodKrajuIdVat(VatUEWartoscWiersz w1,VatUEWartoscWiersz w2)
        {
            int cmp = string.Compare(w1.KluczKontrahenta.KodKraju, w2.KluczKontrahenta.KodKraju);
            if(cmp==0)
            {
                cmp = string.Compare(w1.KluczKontrahenta.IdentyfikatorVAT, w2.KluczKontrahenta.IdentyfikatorVAT);
            }
            return cmp;
        }
        /// <summary>
        /// Selects the source rows behind one sum row for the given value column, matching every
        /// key part including CustLpPrezentacji and the column name. Each row's WartoscDoSumy is
        /// added to the list entry for its contractor, and a new entry starting at 0 is created for
        /// an unseen contractor.
        /// </summary>
        private void StworzLubSumujWiersz(DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej, DSSumyZbiorczeVAT dsSumyZbiorcze, string nzKolumnySumyZbiorczej, List<VatUEWartoscWiersz> wiersze, List<string> bledyIUwagi)
        {
            var zrodloWartoscSumyZbior = dsSumyZbiorcze.ZrodlaDanych.Where(z => z.OkresO == wartoscSumyZbiorczej.OkresO &&
                                                                                z.RokObOd == wartoscSumyZbiorczej.RokObOd &&
                                                                                z.McObOd == wartoscSumyZbiorczej.McObOd &&
                                                                                z.WzorzecSumyVat == wartoscSumyZbiorczej.WzorzecSumyVat &&
                                                                                z.SySumyVat == wartoscSumyZbiorczej.SySumyVat &&
                                                                                z.CustLpPrezentacji == wartoscSumyZbiorczej.CustLpPrezentacji &&
                                                                                z.CustNazwaKolumnyWartosciDtFKVatSumy == nzKolumnySumyZbiorczej);
            foreach (DSSumyZbiorczeVAT.ZrodlaDanychRow z in zrodloWartoscSumyZbior)
            {
                DSSumyZbiorczeVAT.DaneDokumentyRow dokRow = z.DaneDokumentyRow;
                string kodKraju = null;
                string numerNIP = null;
                // When JakKth is "L", the contractor comes from the dictionary by SySlow and
                // Analityka, using SyKraj and NIPUE. Otherwise it comes from the document's own
                // contractor row, keyed by period, year, month, proof number and item number.
                if (dokRow.JakKth == "L")
                {
                    DSXSlKth.XSlKthRow kth = dsXSlKth.XSlKth.FindBySySlowSyKth(dokRow.SySlow, dokRow.Analityka);
                    if (kth == null)
                    {
                        bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokRow.DokNr + " z dowodu: " + dokRow.DowodNr);
                    }
                    else
                    {
                        // Here only a null country is reported. An empty SyKraj passes without a
                        // message, while the document branch reports both null and empty.
                        if (!kth.IsSyKrajNull())
                        {
                            kodKraju = kth.SyKraj;
                        }
                        else
                        {
                            bledyIUwagi.Add("Nie wypełniono kodu kraju dla kontrahenta: " + kth.SySlow + "-" + kth.SyKth + "(" + kth.NaSkrKth + ")");
                        }
                        if (!string.IsNullOrWhiteSpace(kth.NIPUE))
                        {
                            // Dashes and spaces are removed, so "DE 123-456" becomes "DE123456"
                            // before the prefix check below.
                            numerNIP = kth.NIPUE.Replace("-", "").Replace(" ", "");
                        }
                        else
                        {
                            bledyIUwagi.Add("Nie wypełniono numer NIP dla kontrahenta: " + kth.SySlow + "-" + kth.SyKth + "(" + kth.NaSkrKth + ")");
                        }
                    }
                }
                else
                {
                    DSFKDokKontrahenci.FKDokKontrahenciRow dokKth = dsDokKth.FKDokKontrahenci.FindByOkresORokMiesDowodNrDokLp(dokRow.OkresO, dokRow.Rok, dokRow.Mies, dokRow.DowodNr, dokRow.DokLp);
                    if (dokKth == null)
                    {
                        bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokRow.DokNr + " z dowodu: " + dokRow.DowodNr);
                    }
                    else
                    {
                        kodKraju = dokKth.SyKraj;
                        if (!string.IsNullOrWhiteSpace(dokKth.NIP))
                        {
                            numerNIP = dokKth.NIP.Replace("-", "").Replace(" ", "");
                        }
                        if (string.IsNullOrEmpty(kodKraju))
                        {
                            bledyIUwagi.Add("Nie wypełniono kodu kraju kontrahenta dla dokumentu: " + dokRow.DokNr + " z dowodu: " + dokRow.DowodNr);
                        }
                        if (string.IsNullOrEmpty(numerNIP))
                        {
                            bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta dla dokumentu: " + dokRow.DokNr + " z dowodu: " + dokRow.DowodNr);
                        }
                    }
                }
                // A leading country code is removed without regard to case. For example, NIP
                // "de123456789" with country "DE" becomes "123456789". The check is skipped when
                // either part is missing.
                if (!string.IsNullOrEmpty(numerNIP) && !string.IsNullOrEmpty(kodKraju) && numerNIP.ToUpper().StartsWith(kodKraju.ToUpper()))
                {
                    numerNIP = numerNIP.Substring(kodKraju.Length);
                }
                // Rows with a missing country or NIP still become entries, keyed with nulls, after
                // their messages are added.
                KluczKontrahenta kluczKth = new KluczKontrahenta(kodKraju, numerNIP);
                // Entries merge when KluczKontrahenta.Equals reports the keys equal, so several
                // documents for one contractor produce a single summed row.
                VatUEWartoscWiersz wiersz = wiersze.FirstOrDefault(x => kluczKth.Equals(x.KluczKontrahenta));
                if (wiersz == null)
                {
                    wiersz = new VatUEWartoscWiersz();
                    wiersze.Add(wiersz);
                    wiersz.KluczKontrahenta = kluczKth;
                    wiersz.Wartosc = 0;
                }
                wiersz.Wartosc += z.WartoscDoSumy;
            }            
        }

        /// <summary>
        /// Maps Netto, Vat and Brutto to the matching value column symbol of DSSumyZbiorczeVAT. Any
        /// other kind gives null.
        /// </summary>
        private string DajSymbolNettoVatBruttoSumyZbiorcze(RdWartosciPozDefEnum rodzajWartosci)
        {
            string symbWartosciSumyZbiorczejBezNzKolumny;
            switch (rodzajWartosci)
            {
                case RdWartosciPozDefEnum.Netto:
                    symbWartosciSumyZbiorczejBezNzKolumny = DSSumyZbiorczeVAT.WartoscNetto;
                    break;
                case RdWartosciPozDefEnum.Vat:
                    symbWartosciSumyZbiorczejBezNzKolumny = DSSumyZbiorczeVAT.WartoscVat;
                    break;
                case RdWartosciPozDefEnum.Brutto:
                    symbWartosciSumyZbiorczejBezNzKolumny = DSSumyZbiorczeVAT.WartoscBrutto;
                    break;
                default:
                    symbWartosciSumyZbiorczejBezNzKolumny = null;
                    break;
            }
            return symbWartosciSumyZbiorczejBezNzKolumny;
        }

        /// <summary>
        /// Collects the distinct summary patterns that the collective-sum definitions refer to,
        /// keyed by period, start year, start month and pattern symbol. Tuple equality compares
        /// values, so Contains removes duplicates. Two definitions with the same pattern in
        /// different months count as two, and the caller then reports an error.
        /// </summary>
        private FKVatSumyWzorzec[] DajUzyteWzorceSumZbiorczychWPozycjach(FKFormularzePodatkowePozDef[] definicjaPol)
        {
            List<Tuple<int, int, int, string>> listaNumerowPolWzorcow = new List<Tuple<int, int, int, string>>();
            List<FKVatSumyWzorzec> wzorceSum = new List<FKVatSumyWzorzec>();
            foreach (FKFormularzePodatkowePozDef defPola in definicjaPol)
            {
                TypWartosciPozDefEnum? typWartosci = null;
                try
                {
                    // A typWartosci the parser rejects is ignored here, so that definition adds no
                    // pattern.
                    typWartosci = TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString());
                }
                catch
                {
                }
                if (typWartosci != null && typWartosci == TypWartosciPozDefEnum.SumaZbiorcza
                    && defPola.wzorzecSumyVat != null && defPola.rokObOd != null && defPola.mcObOd != null)
                {
                    Tuple<int, int, int, string> nrPolaRokObRokMcObWzorzec = new Tuple<int, int, int, string>(defPola.okresO.Value, defPola.rokObOd.Value, defPola.mcObOd.Value, defPola.wzorzecSumyVat);
                    if (!listaNumerowPolWzorcow.Contains(nrPolaRokObRokMcObWzorzec))
                    {
                        listaNumerowPolWzorcow.Add(nrPolaRokObRokMcObWzorzec);
                        FKVatSumyWzorzec wzorzec = FKVatSumyWzorzec.DajObiekt(defPola.okresO.Value,defPola.rokObOd.Value, defPola.mcObOd.Value, defPola.wzorzecSumyVat);
                        wzorceSum.Add(wzorzec);
                    }
                }
            }
            return wzorceSum.ToArray();
        }

        /// <summary>
        /// Returns the attribute only when exactly one is found; otherwise it returns null. A null
        /// here makes WypelnijNaglowek throw, and TworzFormularz turns that into a failed result.
        /// </summary>
        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji()
        {
            KonstruktorFormularzaAttr atrybutKonstruktorDeklaracji = null;
            object[] atrybuty = this.GetType().GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);
            if (atrybuty.Length == 1)
            {
                atrybutKonstruktorDeklaracji = (KonstruktorFormularzaAttr)atrybuty[0];
            }
            return atrybutKonstruktorDeklaracji;
        }
        /// <summary>
        /// &amp;&amp; binds tighter than ||, so each symbol is accepted only with its own pattern
        /// numbers. For example, VAT-7 with pattern 11 is rejected. A null numerWzoru compares
        /// unequal to every number, so it is rejected too.
        /// </summary>
        private  bool CzyFormularzVATObslugiwany(XSlFormularzePodatkowe formularz)
        {
            return formularz.symbDeklaracji == "VAT-7" && (formularz.numerWzoru == 17 || formularz.numerWzoru == 18 || formularz.numerWzoru == 19 || formularz.numerWzoru == 20) ||
                    formularz.symbDeklaracji == "VAT-7K" && (formularz.numerWzoru == 11 || formularz.numerWzoru == 12 || formularz.numerWzoru == 13 || formularz.numerWzoru == 14) ||
                    formularz.symbDeklaracji == "JPK_V7M" && (formularz.numerWzoru == 1 || formularz.numerWzoru == 2 || formularz.numerWzoru == 3) ||
                    formularz.symbDeklaracji == "VAT-V7K" && (formularz.numerWzoru == 1 || formularz.numerWzoru == 2 || formularz.numerWzoru==3);
        }
    }
}
