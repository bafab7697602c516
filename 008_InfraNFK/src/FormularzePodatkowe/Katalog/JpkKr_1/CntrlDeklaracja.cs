/*
 * Builds a JPK_KR XML file from posted ledger data for one accounting period (okres.okresO) and
 * reports problems as a list of messages rather than stopping. TworzFormularz loads the dictionary
 * datasets and two global parameters into fields, then fills the header, the company section and
 * the detail sections in that order; later methods read those fields, so they depend on
 * TworzFormularz having run first. The detail sections share one journal dataset: the journal and
 * account-entry sections filter its rows by the same period test, and the balances section runs a
 * turnover calculation through a temporary report pattern with eight numbered columns. A date mode
 * fixed at construction picks between year-month bounds and a day range in every period test. An
 * exception anywhere in the build is recorded as a message, and whatever was filled is still
 * serialized.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Infra.Bezpieczenstwo;
using Infra.NFK.Dzienniki;
using Infra.NFK.PlanKont.ObrotySalda;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Obliczenia;
using Infra.Standardy;
using Infra.Testy;
using Infra.Typy;
using Infra.Xml;
using Infra.XInfra;
using Infra.XInfra.Slowniki.XFormyPrawne;
using Infra.XInfra.Wspolne;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkKr_1
{
    /// <summary>
    /// Read back at run time by DajAtrybutKonstruktorDeklaracji; its NumerWzoru becomes the
    /// header's WariantFormularza.
    /// </summary>
    [KonstruktorFormularzaAttr("JPK_KR", 1)]
    public class CntrlDeklaracja : IKonstruktorFormularza
    {
        #region //======================  pola ==============================

        private Uprawnienia upr;
        /// <summary>
        /// Replaced in TworzFormularz, where its FKOkresySprawozdawcze table is filled; the
        /// month-mapping helpers query that table, so their First calls throw if they run before it
        /// is filled or when it holds no matching period.
        /// </summary>
        private DSWartosciDomyslne dsWartosciDomyslne = new DSWartosciDomyslne();
        /// <summary>
        /// Both year-month bounds are dereferenced with .Value whenever rodzajDat is RokMiesiac, so
        /// they must be set in that mode.
        /// </summary>
        private RokMiesiac? rokMiesiacOd;
        private RokMiesiac? rokMiesiacDo;
        private RodzajDatRozrEnum rodzajDat;
        /// <summary>
        /// Both day bounds are dereferenced with .Value in the other mode, so they must be set
        /// whenever rodzajDat is WgDatyKsiegowej.
        /// </summary>
        private DateTime? okresOd;
        private DateTime? okresDo;

        private DSFKDokKontrahenci dsDokKth;
        private DSXSlKth dsXSlKth;
        private DSXSlMiast dsMiasta;
        private DSXPanstwa dsPanstwa;
        private DSXFormyPrawne dsFormyPrawne;
        /// <summary>
        /// Filled for okres.okresO in TworzFormularz; WypelnijDziennik looks up each proof's
        /// register, register kind and document kind in these three datasets.
        /// </summary>
        private DSFKRejestry dsRejestry;
        private DSFKRejestryRodzaje dsRejestryRodzaje;
        private DSFKDokumenty dsDokumenty;

        /// <summary>
        /// True when the numbering parameter equals "M"; DajNrZapisuDziennika then prefixes journal
        /// numbers with year and month.
        /// </summary>
        private bool lpDziennikaMiesieczne;
        /// <summary>
        /// When true, WypelnijDziennik caps each posting date at the end of the proof's accounting
        /// month.
        /// </summary>
        private bool dataKsiegowaniaOgraniczonaDoMiesiaca;

        /// <summary>
        /// ZnajdzKonto binary-searches the balances array with this comparer, so that array must be
        /// ordered the way it orders accounts.
        /// </summary>
        private KontaDoZestObrotySaldaComparerWgKonta kontaComparer = new KontaDoZestObrotySaldaComparerWgKonta();

        /// <summary>
        /// Its okresO keys every data load and lookup; its dataOd and dataDo give the fallback
        /// months for proofs whose month is outside 1–12.
        /// </summary>
        private XOkresy okres;

        #endregion


        #region //====================== konstruktory =======================
        /// <summary>
        /// Only stores the arguments; no data is read until TworzFormularz.
        /// </summary>
        public CntrlDeklaracja(Uprawnienia upr, RokMiesiac? rokMiesiacOd, RokMiesiac? rokMiesiacDo,
            DateTime? okresOd, DateTime? okresDo, RodzajDatRozrEnum rodzajDat, XOkresy okres)
        {
            // Every later branch tests for RokMiesiac and treats anything else as a day range, so
            // rejecting other modes here makes that else branch mean WgDatyKsiegowej only.
            if (rodzajDat != RodzajDatRozrEnum.RokMiesiac && rodzajDat != RodzajDatRozrEnum.WgDatyKsiegowej)
            {
                throw new ArgumentException("Rodzaj dat: " + rodzajDat + " nie jest obsługiwany. Jedynie rodzaje: "
                    + RodzajDatRozrEnum.WgDatyKsiegowej + " lub " + RodzajDatRozrEnum.RokMiesiac + " są obsługiwane");
            }

            this.upr = upr;
            this.rokMiesiacOd = rokMiesiacOd;
            this.rokMiesiacDo = rokMiesiacDo;
            this.okresOd = okresOd;
            this.okresDo = okresDo;
            this.rodzajDat = rodzajDat;
            this.okres = okres;
        }
        #endregion


        #region IKonstruktorFormularza Members
        /// <summary>
        /// Tworzenie jpk
        /// </summary>
        /// <returns></returns>
        public WynikKonstrukcjiFormularza TworzFormularz()
        {
            // The result collects the name, the XML, a success flag and the messages.
            WynikKonstrukcjiFormularza wyn = new WynikKonstrukcjiFormularza();

            // New datasets on every call, so a second call does not see rows from the first.
            dsDokKth = new DSFKDokKontrahenci();
            dsXSlKth = new DSXSlKth();
            dsMiasta = new DSXSlMiast();
            dsPanstwa = new DSXPanstwa();
            dsFormyPrawne = new DSXFormyPrawne();
            dsRejestry = new DSFKRejestry();
            dsRejestryRodzaje = new DSFKRejestryRodzaje();
            dsDokumenty = new DSFKDokumenty();
            dsWartosciDomyslne = new DSWartosciDomyslne();

            FKDokKontrahenci.DajWszystko(dsDokKth);
            XSlKth.DajWszystko(dsXSlKth);
            XSlMiast.DajWszystko(dsMiasta);
            XPanstwa.DajWszystko(dsPanstwa);
            XFormyPrawne.DajWszystko(dsFormyPrawne);
            // Registers, register kinds and document kinds are loaded for okres.okresO only,
            // matching the keys WypelnijDziennik looks up.
            FKRejestry.DajWszystko(okres.okresO, dsRejestry);
            FKRejestryRodzaje.DajWszystko(okres.okresO, dsRejestryRodzaje);
            FKDokumenty.DajWszystkoOkresO(dsDokumenty, okres.okresO);

            CntrlZarzadzanieRaportami cntrlRap = new CntrlZarzadzanieRaportami(upr, okres);
            // Fills the reporting-period table that maps technical months to real ones; this has
            // to happen before Naglowek converts the year-month bounds.
            cntrlRap.DajOkresySprawDlaWartosciDomyslnych(dsWartosciDomyslne.FKOkresySprawozdawcze, okres.okresO);

            string lpDziennikowMiesieczne = FKParGlob.DajWartoscParametru(okres.okresO, "04JakieLpDz", "M");
            // Compared under the current culture ignoring case, so "m" also turns on monthly
            // numbering.
            lpDziennikaMiesieczne = string.Equals(lpDziennikowMiesieczne, "M", StringComparison.CurrentCultureIgnoreCase);

            string dataKsiegowaniaJpk = FKParGlob.DajWartoscParametru(okres.okresO, "80JpkKr", bool.FalseString);
            // Only a value equal to bool.TrueString ignoring case turns the cap on: "true" does,
            // "1" or "yes" do not.
            dataKsiegowaniaOgraniczonaDoMiesiaca = string.Equals(dataKsiegowaniaJpk, bool.TrueString,
                StringComparison.OrdinalIgnoreCase);

            // Messages from every builder go here; repeated ones are collapsed before returning.
            List<string> bledyIUwagi = new List<string>();
            JPK jpk = new JPK();
            XmlCreator<JPK> cret;

            // Header, company data and details run in this order; an exception stops the later
            // steps and leaves their sections empty.
            try
            {
                jpk.Naglowek = Naglowek(bledyIUwagi);
                jpk.Podmiot1 = Podmiot1(bledyIUwagi);

                WypelnijDaneSzczegolowe(jpk, bledyIUwagi);

                wyn.CzyUtworzono = true;
            }
            catch (Exception ex)
            {
                // The flag is false but the method still produces XML from the parts filled before
                // the exception.
                wyn.CzyUtworzono = false;
                bledyIUwagi.Add("Błąd: " + ex.Message);
            }

            cret = new XmlCreator<JPK>(false);

            // This reads Naglowek after a possible exception. If Naglowek itself failed,
            // jpk.Naglowek is null and the period is left out of the name.
            wyn.Nazwa = jpk.Naglowek != null
                ? "JPK_KR (1) za okres " + jpk.Naglowek.DataOd.ToShortDateString() + " do " + jpk.Naglowek.DataDo.ToShortDateString()
                : "JPK_KR (1)";
            wyn.RodzajFormularza = RodzajFormularzaEnum.PlikJPK_Xml;
            // Serializes the object as it stands, including a partly filled one after a failure.
            wyn.FormularzXML = cret.Create(jpk);

            // Distinct collapses repeats: when the company record is missing, Naglowek,
            // IdentyfikatorPodmiotu1 and AdresPodmiotu1 each add the same "Nie odnaleziono danych
            // firmy" text, and it appears once.
            wyn.BledyIUwagiKonstrukcji = bledyIUwagi.Distinct().ToArray();

            return wyn;
        }
        #endregion
        
        #region //====================== metody pobierania danych do JPK_KR ========================//

        /// <summary>
        /// Buduje sekcję naglowek pliku JPK_KR
        /// </summary>
        /// <returns></returns>
        private TNaglowek Naglowek(List<string> bledyIUwagi)
        {
            #region Przygotowanie parametrów

            KonstruktorFormularzaAttr attrKrD = DajAtrybutKonstruktorDeklaracji();

            #endregion

            TNaglowek naglowek = new TNaglowek();
            // The submission purpose is fixed at 1 for every file built here.
            naglowek.CelZlozenia = 1;

            naglowek.KodFormularza = new TNaglowekKodFormularza();
            naglowek.KodFormularza.Value = TKodFormularza.JPK_KR;

            // Local time of the machine building the file.
            naglowek.DataWytworzeniaJPK = DateTime.Now;

            // In year-month mode the header spans from the first day of the start month to the
            // last day of the end month after technical months are mapped; a start month of 0, for
            // example, becomes the earliest real reporting month.
            if (rodzajDat == RodzajDatRozrEnum.RokMiesiac)
            {
                naglowek.DataOd = DajMiesiacKalendarzowyUwzgledniajacMiesiaceTechniczne(rokMiesiacOd.Value).PoczatekMiesiaca;
                naglowek.DataDo = DajMiesiacKalendarzowyUwzgledniajacMiesiaceTechniczne(rokMiesiacDo.Value).KoniecMiesiaca;
            }
            else
            {
                // In day-range mode the given dates go into the header unchanged.
                naglowek.DataOd = okresOd.Value;
                naglowek.DataDo = okresDo.Value;

            }

            naglowek.DomyslnyKodWaluty = currCode_Type.PLN;

            //----- tu przygotowujemy kod Urzędu Skarbowego
            XFirmaCechy xfc = null;
            XSlUS xslus = null;

            // The company record comes from the active "XFC" entry for the period; the same lookup
            // repeats in the company-section builders.
            xfc = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");

            if (xfc != null)
            {
                // The company's opisFirmy2 value is the key used to find its tax office.
                xslus = XSlUS.DajObiekt(xfc.opisFirmy2);
            }
            if (xfc == null) bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            // When the company is missing, xslus stays null, so both messages are added.
            if (xslus == null) bledyIUwagi.Add("Nie odnaleziono danych o urzędzie skarbowym w tabeli XFirmaCechy");
            if (xslus != null)
            {
                // The enum member name is "Item" followed by the office code, e.g. code "1234"
                // gives "Item1234"; a code with no such member makes Enum.Parse throw, the message
                // is recorded and KodUrzedu keeps its default.
                string kodUrzEnum = "Item" + xslus.kodEUS;
                try
                {
                    naglowek.KodUrzedu = (TKodUS)Enum.Parse(typeof(TKodUS), kodUrzEnum);
                }
                catch
                {
                    bledyIUwagi.Add("Błędny kod urzędu skarbowego: " + xslus.kodEUS);
                }
            }
            //---- koniec kodu urzędu

            {
                // If the attribute cannot be read, attrKrDX is null and this line throws, which
                // TworzFormularz records as an error.
                KonstruktorFormularzaAttr attrKrDX = DajAtrybutKonstruktorDeklaracji();
                naglowek.WariantFormularza = (SByte)attrKrDX.NumerWzoru;
            }

            return naglowek;
        }

        /// <summary>
        /// Buduje sekcję Podmiot1 JPK_KR
        /// </summary>
        /// <returns></returns>
        private JPKPodmiot1 Podmiot1(List<string> bledyIUwagi)
        {
            // Each sub-builder reads the company record itself, so a missing company yields
            // duplicate messages that TworzFormularz later collapses.
            return new JPKPodmiot1
            {
                IdentyfikatorPodmiotu = IdentyfikatorPodmiotu1(bledyIUwagi),
                AdresPodmiotu = AdresPodmiotu1(bledyIUwagi),
            };
        }

        /// <summary>
        /// Buduje sekcję IdentyfikatorPodmiotu w sekcji Podmiot1 jpk
        /// </summary>
        /// <returns></returns>
        private TIdentyfikatorOsobyNiefizycznej IdentyfikatorPodmiotu1(List<string> bledyIUwagi)
        {
            TIdentyfikatorOsobyNiefizycznej osoba = new TIdentyfikatorOsobyNiefizycznej();
            XFirmaCechy firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            // With no company the identifier is returned with no fields set.
            if (firma == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            else
            {
                string nazwaPelnaFirmy;
                // For legal form "F" the name is naFirmy4, a space, then naFirmy3: naFirmy3 "X"
                // and naFirmy4 "Y" give "Y X"; a blank part is replaced by an empty string and a
                // message, leaving a stray space.
                if (firma.syFormyPraw == "F")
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

                    nazwaPelnaFirmy = nazwisko + " " + imie;
                }
                else
                {
                    // Other legal forms join the name parts with spaces up to the first blank
                    // part.
                    nazwaPelnaFirmy = DajNazwePelnaFirmy(firma.naFirmy1, firma.naFirmy2, firma.naFirmy3, firma.naFirmy4);
                    if (string.IsNullOrEmpty(nazwaPelnaFirmy)) { bledyIUwagi.Add("W danych firmy nie wypełniono nazwy pełnej firmy"); }
                }

                // Parts are joined with "-": regon "123", regon2 "45", regon3 blank give "123-45";
                // regon3 is ignored when regon2 is blank.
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
                string regonStr = regon.ToString();

                string nip = string.Empty;
                if (string.IsNullOrWhiteSpace(firma.nIP))
                {
                    bledyIUwagi.Add("W danych firmy nie wypełnionio numeru NIP");
                }
                else
                {
                    // Dashes and spaces are removed, so "123-456 78 90" becomes "1234567890".
                    nip = firma.nIP.Replace("-", "").Replace(" ", "");
                }

                // Set even when empty, after a message was recorded for each missing piece.
                osoba.PelnaNazwa = nazwaPelnaFirmy;
                osoba.NIP = nip;
                osoba.REGON = regonStr;

            }

            return osoba;
        }

        /// <summary>
        /// Buduje sekcję AdresPodmiotu w sekcji Podmiot1Jpk
        /// </summary>
        /// <returns></returns>
        private TAdresPolski AdresPodmiotu1(List<string> bledyIUwagi)
        {
            TAdresPolski adres = new TAdresPolski();
            XFirmaCechy firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            if (firma == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            else
            {
                // idMiejscowosc.Value throws when the company has no town id; the exception ends
                // the build and is recorded by TworzFormularz.
                XSlMiast miasto = XSlMiast.DajObiekt(firma.idMiejscowosc.Value);
                // The address chain runs town, commune, county, province; a missing link adds a
                // message and skips every deeper level.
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

                // The postal code is set only when not blank; house number and street below are
                // copied even when empty.
                if (string.IsNullOrWhiteSpace(firma.kodPoczt))
                {
                    bledyIUwagi.Add("Nie wypełniono kodu pocztowego w danych firmy");
                }
                else
                {
                    adres.KodPocztowy = firma.kodPoczt;
                }

                adres.NrDomu = firma.nrDomu;
                // The flat number is left unset when blank, so it is omitted rather than written
                // as an empty value.
                if (!string.IsNullOrWhiteSpace(firma.nrLokalu))
                {
                    adres.NrLokalu = firma.nrLokalu;
                }

                adres.Ulica = firma.ulica;

                // Same .Value rule as the town: a missing post-office town id throws instead of
                // adding a message.
                XSlMiast poczta = XSlMiast.DajObiekt(firma.idPocztaMiejsc.Value);
                if (poczta == null)
                {
                    bledyIUwagi.Add("Nie wypełniono miasta - poczty w danych firmy");
                }
                else
                {
                    adres.Poczta = poczta.nMiasta;
                }
            }

            return adres;
        }

        private void WypelnijDaneSzczegolowe(JPK jpk, List<string> bledyIUwagi)
        {
            ParametryDziennikow pd;
            DSDzienniki ds;

            // The journal data is read once and shared by all three detail builders.
            DajDaneDoJPK(out pd, out ds);

            jpk.ZOiS = WypelnijZOiS(pd, ds, bledyIUwagi);

            jpk.Dziennik = WypelnijDziennik(ds, bledyIUwagi);

            JPKDziennikCtrl dziennikCtrl = new JPKDziennikCtrl();
            // The row count goes in as a string and the total as the sum of each journal row's
            // operation amount.
            dziennikCtrl.LiczbaWierszyDziennika = jpk.Dziennik.Length.ToString();
            dziennikCtrl.SumaKwotOperacji = jpk.Dziennik.Sum(d => d.DziennikKwotaOperacji);
            jpk.DziennikCtrl = dziennikCtrl;

            jpk.KontoZapis = WypelnijKontoZapis(ds, bledyIUwagi);
            JPKKontoZapisCtrl kontoZapisCtrl = new JPKKontoZapisCtrl();
            // Counted and summed over the entries built below: two entries with debit 100/credit 0
            // and debit 0/credit 50 give SumaWinien 100 and SumaMa 50.
            kontoZapisCtrl.LiczbaWierszyKontoZapisj = jpk.KontoZapis.Length.ToString();
            kontoZapisCtrl.SumaMa = jpk.KontoZapis.Sum(k => k.KwotaMa);
            kontoZapisCtrl.SumaWinien = jpk.KontoZapis.Sum(k => k.KwotaWinien);
            jpk.KontoZapisCtrl = kontoZapisCtrl;
        }

        private JPKKontoZapis[] WypelnijKontoZapis(DSDzienniki ds, List<string> bledyIUwagi)
        {
            List<JPKKontoZapis> zapisy = new List<JPKKontoZapis>();

            // mają być dowody zaksięgowane oraz zaksięgowane do zamkniętego miesiąca
            // muszą być wg jakiegoś okresu, ale w deklaracji podajemy ramy czasowe, więc więc będziemy pobierać dane wszystkie
            //  a wartość daty wpadającej w zakres będziemy przyjmowali do zapisu - jeśli nie zawiera sie to pomijamy

            PrzedzialCzasu przedzialCzasu = null;
            // The day range is built only in date mode; in year-month mode it stays null and is
            // never read, because the filter below takes the other branch.
            if (rodzajDat != RodzajDatRozrEnum.RokMiesiac)
            {
                przedzialCzasu = new PrzedzialCzasu(okresOd.Value, okresDo.Value);
            }


            // Walks the same rows in the same order as WypelnijDziennik, with the same filter, so
            // entry N here and journal row N there come from the same posting line.
            for (int i = 0; i < ds.FKDekrety.Count; i++)
            {
                var dekret = ds.FKDekrety[i];
                var dowod = dekret.FKDowNagRowParent;

                // jeśli dane brane są na przedziale dat (od dnia do dnia) to ręczne sprawdzamy czy data znajduje się w przedziale
                    //jeśli data nie wchodzi - pomijamy wiersz

                // sprawdzenie czy dekret wchodzi w zakres dat deklaracji
                if (this.rodzajDat == RodzajDatRozrEnum.RokMiesiac)
                {
                    RokMiesiac aktualnyRokMiesiac = new RokMiesiac(dekret.Rok, dekret.Mies);
                    // Bounds are inclusive and compared on the stored Rok and Mies, without the
                    // technical-month mapping the header applies.
                    if (aktualnyRokMiesiac < rokMiesiacOd.Value || aktualnyRokMiesiac > rokMiesiacDo.Value) continue;
                }
                else
                {
                    // Day-range mode filters on the document date, not on the posting date.
                    if (!przedzialCzasu.Zawiera(dowod.DowodDtSporzadzenia)) continue;
                }

                //informacja o walucie
                var walutaRow = dekret.GetFKDekretyWalutaRows().FirstOrDefault();

                JPKKontoZapis zapis = new JPKKontoZapis();
                // Added before it is filled, so LpZapisu is the 1-based position among the rows
                // that passed the filter.
                zapisy.Add(zapis);

                zapis.LpZapisu = zapisy.Count.ToString();

                if (!dekret.IsDekretLpDzNull())
                {
                    // Numbered the same way as the journal section, so both sections carry
                    // matching entry numbers.
                    zapis.NrZapisu = DajNrZapisuDziennika(dekret);
                }
                else
                {
                    DopiszBladUwage("Nie wypełniony numer zapisu dziennika (DekretLpDz)", dekret, bledyIUwagi);
                }


                // The debit amount and description are written only when a debit account exists;
                // currency data is added only when the currency row names a debit currency.
                if (!dekret.IsKontoWNNull())
                {
                    zapis.KodKontaWinien = dekret.KontoWN;
                    zapis.KwotaWinien = dekret.DekretKwotaWN;
                    if (walutaRow != null && !walutaRow.IsSyWalWNNull())
                    {
                        zapis.KwotaWinienWaluta = walutaRow.DekretKwotaWalWN;
                        zapis.KwotaWinienWalutaSpecified = true;
                        // The stored currency code must name a currency enum member; otherwise
                        // Enum.Parse throws and the whole detail build stops with a recorded
                        // error.
                        zapis.KodWalutyWinien = (currCode_Type)Enum.Parse(typeof(currCode_Type), walutaRow.SyWalWN);
                        zapis.KodWalutyWinienSpecified = true;
                    }
                    zapis.OpisZapisuWinien = dekret.TrescDekretuLubNrDowodu();
                }
                else
                {
                    // A side without an account gets an empty code and zero, so it adds nothing to
                    // the control sums.
                    zapis.KodKontaWinien = "";
                    zapis.KwotaWinien = 0;
                }

                // Same handling for the credit side, using the currency row's credit currency.
                if (!dekret.IsKontoMANull() )
                {
                    zapis.KodKontaMa = dekret.KontoMA;
                    zapis.KwotaMa = dekret.DekretKwotaMA;
                    if (walutaRow != null && !walutaRow.IsSyWalMANull())
                    {
                        zapis.KwotaMaWaluta = walutaRow.DekretKwotaWalMA;
                        zapis.KwotaMaWalutaSpecified = true;
                        zapis.KodWalutyMa = (currCode_Type)Enum.Parse(typeof(currCode_Type), walutaRow.SyWalMA);
                        zapis.KodWalutyMaSpecified = true;
                    }
                    zapis.OpisZapisuMa = dekret.TrescDekretuLubNrDowodu();
                }
                else
                {
                    zapis.KodKontaMa = "";
                    zapis.KwotaMa = 0;
                }
            }

            return zapisy.ToArray();
        }

        private void DajDaneDoJPK(out ParametryDziennikow parametry, out DSDzienniki ds)
        {
            //-- przygotowanie parametrów i pozyskanie danych
            //parametry: status dokument zaksiegowany
            parametry = new ParametryDziennikow();
            CntrlDzienniki cntrl = new CntrlDzienniki(this.upr, this.okres);
            // Only posted proofs are read, including those in a closed month; the balances section
            // asks for the same two statuses.
            parametry.StatusDokumentow = new[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety };
            parametry.FunkcjaSymbol = "FK-EWDziennik-01";

            //dane
            ds = new DSDzienniki();

            // Fills ds with the journal rows that every detail section reads.
            cntrl.DajDaneDzienniki(parametry, ds);

            
        }

        private KontaDoZestObrotySalda[] DajDaneZOiS(DSDzienniki ds, List<string> bledyIUwagi)
        {
            #region //---

            

            // The object is disposed when the block ends, including on an exception; the pattern
            // insert and the balance calculation both run inside it.
            var ioc = Infra.Testy.IoC.DajObiekt<Infra.XInfra.Wspolne.ITransakcjaBD>();
            using (ioc)
            {
                //-- stworzenie wzorca tymczasowego obrotoweki i szablonów obrotowki
                FKObrotySaldaWzorce wzorzec;
                FKObrotySaldaWzorceSzablony[] kolumnyWzorca;
                FKWartDomObrotyOkresy[] okresyKolumn;
                // Writes a uniquely named pattern with eight columns to the database and returns
                // the column periods used below.
                StworzWzorzecTymczasowyDlaObrotowki(out wzorzec, out kolumnyWzorca, out okresyKolumn);

                //-- parametry dla danych obrotowki
                ParametryRaportu przygotowanieObrotow = new ParametryRaportu();

                // Accounts whose values are all zero are left out of the result.
                przygotowanieObrotow.BezZerowychKont = BezZerowychKontEnum.BezKontZWszystkimiWartosciamiZerowymi;
                przygotowanieObrotow.FunkcjaSymbol = "FK-EWObrotyKD-03";
                // Each column takes its period from okresyKolumn instead of one period for the
                // whole report.
                przygotowanieObrotow.OkresRaportu = OkresRaportuEnum.DlaKolumnyWiersza;

                // The period unit follows the date mode: months in year-month mode, days
                // otherwise.
                if (rodzajDat == RodzajDatRozrEnum.RokMiesiac)
                {
                    przygotowanieObrotow.OkresRodzaj = OkresRodzajEnum.Miesiac;
                }
                else
                {
                    przygotowanieObrotow.OkresRodzaj = OkresRodzajEnum.Dzien;
                }

                // TPK balances in PLN from posted proofs, the same statuses the journal uses.
                przygotowanieObrotow.Salda = SaldaEnum.TPK;
                przygotowanieObrotow.StatusDokumentow = new[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety };
                przygotowanieObrotow.Waluta = WalutaEnum.PLN;
                // The calculation is tied to the temporary pattern by its generated symbol.
                przygotowanieObrotow.WzorzecPrezentacji = wzorzec.wzrObrSaldaSymb;
                przygotowanieObrotow.WzorzecPrezentacjiPrywatny = true;
                przygotowanieObrotow.OkresyKolumny = okresyKolumn;

                DSFKDekrety dsDekrety = new DSFKDekrety();

                // Only rows with CustPoziomSumy equal to 0 are copied, so rows at any other level
                // are not counted in the balances.
                foreach (DSDzienniki.DekretyRow dr in ds.Dekrety)
                {
                    if (dr.CustPoziomSumy == 0)
                    {
                        DSFKDekrety.FKDekrety_KwotyRow dekretRow = dsDekrety.FKDekrety_Kwoty.NewFKDekrety_KwotyRow();
                        // The numeric keys are narrowed to Int16 for the target table.
                        dekretRow.OkresO = (Int16)dr.OkresO;
                        dekretRow.Rok = (Int16)dr.Rok;
                        dekretRow.Mies = (Int16)dr.Mies;
                        dekretRow.DowodNr = dr.DowodNr;
                        dekretRow.NrPozycjiKs = (Int16)dr.NrPozycjiKs;
                        dekretRow.NrDekretu = (Int16)dr.NrDekretu;

                        // Account fields are set only when present, leaving the new row's defaults
                        // otherwise.
                        if (!dr.IsKontoWNNull()) dekretRow.KontoWN = dr.KontoWN;
                        if (!dr.IsKontoMANull()) dekretRow.KontoMA = dr.KontoMA;

                        dekretRow.DekretKwotaWN = dr.DekretKwotaWN;
                        dekretRow.DekretKwotaMA = dr.DekretKwotaMA;

                        dsDekrety.FKDekrety_Kwoty.AddFKDekrety_KwotyRow(dekretRow);
                    }
                }

                CntrlObrotySalda cntrl = new CntrlObrotySalda(upr, okres);
                // The result is the per-account array that ZnajdzKonto binary-searches, so it has
                // to come back ordered as kontaComparer orders accounts.
                return cntrl.NaliczKwotyZestObrotySalda(okres.okresO, przygotowanieObrotow, dsDekrety);
            }
            #endregion
        }

        private JPKZOiS[] WypelnijZOiS(ParametryDziennikow parametry, DSDzienniki ds, List<string> bledyIUwagi)
        {
            List<JPKZOiS> zos = new List<JPKZOiS>();


            // Used only to look up group descriptions.
            CntrlObrotySalda cntrlZestObrotow = new CntrlObrotySalda(upr, okres);

            // dane o obrotach i saldach
            KontaDoZestObrotySalda[] daneObrotyISalda = DajDaneZOiS(ds, bledyIUwagi);

            // The special characters include the separator used to split and rejoin account codes
            // below.
            ZnakiSpecjalneKonta znakiKontaOkres = FKParGlob.DajZnakiSpecjalneKonta(okres.okresO);

            // Remembers the last category account found, so consecutive accounts in the same
            // category skip the search.
            KontaDoZestObrotySalda konto = null;
            foreach (var daneObrotuISalda in daneObrotyISalda)
            {
                // Only postable accounts become rows; the others remain in the array as the source
                // of category and subcategory names.
                if (daneObrotuISalda.DaneKonta.Ksiegowalny)
                {
                    JPKZOiS zo = new JPKZOiS();
                    zos.Add(zo);

                    zo.KodKonta = daneObrotuISalda.KontoTPK;
                    zo.OpisKonta = daneObrotuISalda.NazwaKonta;
                    if (string.IsNullOrEmpty(zo.OpisKonta))
                    {
                        bledyIUwagi.Add("Nie wypełniono nazwy konta: " + daneObrotuISalda.KontoTPK);
                    }

                    // TpKonta "B" gives balance-sheet and "P" off-balance-sheet; otherwise an
                    // RdKonta starting with "W" gives result and anything else settlement.
                    if (daneObrotuISalda.DaneKonta.TpKonta == "B") zo.TypKonta = "bilansowe";
                    else if (daneObrotuISalda.DaneKonta.TpKonta == "P") zo.TypKonta = "pozabilansowe";
                    else if (daneObrotuISalda.DaneKonta.RdKonta.StartsWith("W")) zo.TypKonta = "wynikowe";
                    else zo.TypKonta = "rozliczeniowe";

  
                    // The group code is the first character, e.g. "201-05" gives "2" with "-" as
                    // separator.
                    zo.KodZespolu = daneObrotuISalda.KontoTPK[0].ToString();
                    zo.OpisZespolu = cntrlZestObrotow.DajOpisZespolu(daneObrotuISalda.KontoTPK);

                    // Splits the code on the separator: "201-05-003" gives ["201", "05", "003"].
                    string[] kontaLicsy = XTPKOpis.Split(daneObrotuISalda.KontoTPK, znakiKontaOkres, false);
                    zo.KodKategorii = kontaLicsy[0];
                    // The cached account is reused only when its code equals the new category
                    // code.
                    if (konto == null || konto.KontoTPK != zo.KodKategorii)
                    {
                        konto = ZnajdzKonto(zo.KodKategorii, daneObrotyISalda);
                    }
                    zo.OpisKategorii = konto.NazwaKonta;

                    // Codes with more than two segments get a subcategory made of every segment
                    // except the first and last: ["201","05","003"] gives "05", and four segments
                    // ["201","05","003","7"] give "05-003".
                    if (kontaLicsy.Length > 2)
                    {
                        zo.KodPodkategorii = string.Join(znakiKontaOkres.ZnakRozdzielajacy.ToString(), kontaLicsy, 1, kontaLicsy.Length - 2);
                        StringBuilder opisPodkategorii = new StringBuilder();
                        // Each pass looks up the prefix of the first i segments; with four
                        // segments it joins the names of "201-05" and "201-05-003" with the
                        // separator between spaces.
                        for (int i = 2; i < kontaLicsy.Length; i++)
                        {
                            if (opisPodkategorii.Length > 0)
                            {
                                // ten +1 jest dlatego bo MF przyjął, że podkategoria to podzbiór wszystkich kont ale zaczynający się od 3 znaków :/
                                opisPodkategorii.Append(" ").Append(znakiKontaOkres.ZnakRozdzielajacy).Append(" ");
                            }

                            string k = string.Join(znakiKontaOkres.ZnakRozdzielajacy.ToString(), kontaLicsy, 0, i);
                            KontaDoZestObrotySalda kontoPodkat = ZnajdzKonto(k, daneObrotyISalda);
                            opisPodkategorii.Append(kontoPodkat.NazwaKonta);

                            if (string.IsNullOrEmpty(kontoPodkat.NazwaKonta))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy konta: " + kontoPodkat.KontoTPK);
                            }
                        }
                        // The joined names are cut to 256 characters.
                        zo.OpisPodkategorii = LimitString(opisPodkategorii.ToString(), 256);
                    }

                    // Column numbers 1–8 match the column templates created in
                    // StworzWzorzecTymczasowyDlaObrotowki: opening debit/credit, period turnover,
                    // cumulative turnover and closing balance; a missing column becomes zero.
                    zo.BilansOtwarciaWinien = DajWartoscKolumnyZOiS(daneObrotuISalda, 1) ?? decimal.Zero;
                    zo.BilansOtwarciaMa = DajWartoscKolumnyZOiS(daneObrotuISalda, 2) ?? decimal.Zero;
                    zo.ObrotyWinien = DajWartoscKolumnyZOiS(daneObrotuISalda, 3) ?? decimal.Zero;
                    zo.ObrotyMa = DajWartoscKolumnyZOiS(daneObrotuISalda, 4) ?? decimal.Zero;
                    zo.ObrotyWinienNarast = DajWartoscKolumnyZOiS(daneObrotuISalda, 5) ?? decimal.Zero;
                    zo.ObrotyMaNarast = DajWartoscKolumnyZOiS(daneObrotuISalda, 6) ?? decimal.Zero;
                    zo.SaldoWinien = DajWartoscKolumnyZOiS(daneObrotuISalda, 7) ?? decimal.Zero;
                    zo.SaldoMa = DajWartoscKolumnyZOiS(daneObrotuISalda, 8) ?? decimal.Zero;

                }
            }

            return zos.ToArray();
        }

        private decimal? DajWartoscKolumnyZOiS(KontaDoZestObrotySalda konto, Int32 nrKolumny)
        {
            decimal? ret = null;

            // Takes the first amount whose column number matches and returns its KwotaZest1, or
            // null when the account has none for that column.
            KwotyDoZestObrotySalda kwota = konto.Kwoty.FirstOrDefault(k => k.NrKolWiersza == nrKolumny);
            if (kwota != null)
            {
                ret = kwota.KwotaZest1;
            }

            return ret;
        }

        private void StworzWzorzecTymczasowyDlaObrotowki(
            out FKObrotySaldaWzorce wzorzec,
            out FKObrotySaldaWzorceSzablony[] kolumnyWzorca,
            out FKWartDomObrotyOkresy[] okresyKolumn
            )
        {
            // The pattern gets the first 30 of the 32 hex digits of a new GUID as its symbol, so
            // each call stores a distinct pattern; its eight column templates are numbered 1–8,
            // and WypelnijZOiS reads the amounts back by those numbers.
            CntrlZarzadzanieRaportami cntrlZarzRap = new CntrlZarzadzanieRaportami(this.upr, this.okres);

            #region //-- przygotowanie wzorca kolumn dla obrotow

            //-- wzorzec
            wzorzec = new FKObrotySaldaWzorce(this.okres.okresO, this.upr.Login, Guid.NewGuid().ToString().Replace("-", "").Substring(0, 30),
                'K',    // kolumny
                RodzajRaportuEnumRozszerzenia.DajKod(RodzajRaportuEnum.Kolumny)[0],
                OkresRaportuEnumRozszerzenia.DajKod(OkresRaportuEnum.DlaKolumnyWiersza)[0],
                "Obroty dla JPK",
                "Tymczasowa definicja",
                false,
                this.upr.Login, DateTime.Now, this.upr.Login, DateTime.Now);
            //-- szablony kolumn
            kolumnyWzorca = new FKObrotySaldaWzorceSzablony[]
            {
                new FKObrotySaldaWzorceSzablony(wzorzec.okresO, wzorzec.operator_, wzorzec.wzrObrSaldaSymb, 1,"BOObrotyWN", this.upr.Login, DateTime.Now, this.upr.Login, DateTime.Now),
                new FKObrotySaldaWzorceSzablony(wzorzec.okresO, wzorzec.operator_, wzorzec.wzrObrSaldaSymb, 2,"BOObrotyMA", this.upr.Login, DateTime.Now, this.upr.Login, DateTime.Now),
                new FKObrotySaldaWzorceSzablony(wzorzec.okresO, wzorzec.operator_, wzorzec.wzrObrSaldaSymb, 3,"ObrotyWNOkr", this.upr.Login, DateTime.Now, this.upr.Login, DateTime.Now),
                new FKObrotySaldaWzorceSzablony(wzorzec.okresO, wzorzec.operator_, wzorzec.wzrObrSaldaSymb, 4,"ObrotyMAOkr", this.upr.Login, DateTime.Now, this.upr.Login, DateTime.Now),
                new FKObrotySaldaWzorceSzablony(wzorzec.okresO, wzorzec.operator_, wzorzec.wzrObrSaldaSymb, 5,"ObrotyNarastWNzBO", this.upr.Login, DateTime.Now, this.upr.Login, DateTime.Now),
                new FKObrotySaldaWzorceSzablony(wzorzec.okresO, wzorzec.operator_, wzorzec.wzrObrSaldaSymb, 6,"ObrotyNarastMAzBO", this.upr.Login, DateTime.Now, this.upr.Login, DateTime.Now),
                new FKObrotySaldaWzorceSzablony(wzorzec.okresO, wzorzec.operator_, wzorzec.wzrObrSaldaSymb, 7,"SaldoNarastWNzBO", this.upr.Login, DateTime.Now, this.upr.Login, DateTime.Now),
                new FKObrotySaldaWzorceSzablony(wzorzec.okresO, wzorzec.operator_, wzorzec.wzrObrSaldaSymb, 8,"SaldoNarastMAzBO", this.upr.Login, DateTime.Now, this.upr.Login, DateTime.Now)
            };

            //-- dopisanie wzorca do bazy
            cntrlZarzRap.DopiszWzorzecWydrukow(wzorzec, kolumnyWzorca);

            //-- dla różnych kolumn przygotowanie okresu definiowanego co domyślnie jest dat !
            okresyKolumn = new FKWartDomObrotyOkresy[kolumnyWzorca.Length];

            // One period per column, in the same order as the templates.
            for (Int32 i = 0; i < kolumnyWzorca.Length; i++)
            {
                okresyKolumn[i] = DajOkresDlaKolumny(kolumnyWzorca[i]);
            }

            #endregion
        }

        private FKWartDomObrotyOkresy DajOkresDlaKolumny(FKObrotySaldaWzorceSzablony kolumna)
        {
            // Starts with zero years and months and no dates; the branch below fills the fields
            // for the active mode.
            FKWartDomObrotyOkresy okresObrotu = new FKWartDomObrotyOkresy(
                kolumna.okresO,
                kolumna.operator_,
                kolumna.wzrObrSaldaSymb,
                kolumna.wzrObrSaldaNrKolWiersza,
                kolumna.funObrSaldaSymb,
                0, 0, 0, 0, null, null, this.upr.Login, DateTime.Now, this.upr.Login, DateTime.Now);

            if (rodzajDat == RodzajDatRozrEnum.RokMiesiac)
            {
                // When both bounds have month 0, both ends get the fixed year 1800 and month 1
                // instead of a mapped month.
                if (rokMiesiacOd.Value.Miesiac == 0 && rokMiesiacDo.Value.Miesiac == 0)
                {
                    okresObrotu.wzrObrSaldaOkresDomRokOd = 1800;
                    okresObrotu.wzrObrSaldaOkresDomMcOd = 1;
                    okresObrotu.wzrObrSaldaOkresDomRokDo = 1800;
                    okresObrotu.wzrObrSaldaOkresDomMcDo = 1;
                }
                else
                {
                    // Otherwise month 0 or below becomes the earliest real reporting month, while
                    // months above 12 pass through unchanged; each helper call repeats the same
                    // query.
                    okresObrotu.wzrObrSaldaOkresDomRokOd = DajMiesiacKalendarzowyBezBO(rokMiesiacOd.Value).Rok;
                    okresObrotu.wzrObrSaldaOkresDomMcOd = DajMiesiacKalendarzowyBezBO(rokMiesiacOd.Value).Miesiac;
                    okresObrotu.wzrObrSaldaOkresDomRokDo = DajMiesiacKalendarzowyBezBO(rokMiesiacDo.Value).Rok;
                    okresObrotu.wzrObrSaldaOkresDomMcDo = DajMiesiacKalendarzowyBezBO(rokMiesiacDo.Value).Miesiac;
                }
            }
            else
            {
                // In day-range mode the columns take the given dates directly.
                okresObrotu.wzrObrSaldaDomDataOd = okresOd.Value;
                okresObrotu.wzrObrSaldaDomDataDo = okresDo.Value;
            }

            return okresObrotu;
        }

        private string LimitString(string s, int maxDlugosc)
        {
            // Null or empty input is returned unchanged; a 300-character string gives its first
            // 256.
            if (!string.IsNullOrEmpty(s) && s.Length > maxDlugosc)
            {
                return s.Substring(0, maxDlugosc);
            }
            else
            {
                return s;
            }
        }

        private KontaDoZestObrotySalda ZnajdzKonto(string konto, KontaDoZestObrotySalda[] daneObrotyISalda)
        {
            // A search key carrying only the account code, compared by kontaComparer.
            KontaDoZestObrotySalda k = new KontaDoZestObrotySalda();
            k.DaneKonta = new XTPKOpisSkrot();
            k.DaneKonta.Konto = konto;
            // The array must be ordered by kontaComparer and must contain the code for the index
            // to point at a real element.
            var znajdz = Array.BinarySearch(daneObrotyISalda, k, kontaComparer);
            return daneObrotyISalda[znajdz];
        }

        private JPKDziennik[] WypelnijDziennik(DSDzienniki ds, List<string> bledyIUwagi)
        {
            List<JPKDziennik> dzienniki = new List<JPKDziennik>();

            // mają być dowody zaksięgowane oraz zaksięgowane do zamkniętego miesiąca
            // muszą być wg jakiegoś okresu, ale w deklaracji podajemy ramy czasowe, więc więc będziemy pobierać dane wszystkie
            //  a wartość daty wpadającej w zakres będziemy przyjmowali do zapisu - jeśli nie zawiera sie to pomijamy

            PrzedzialCzasu przedzialCzasu = null;
            if (rodzajDat != RodzajDatRozrEnum.RokMiesiac)
            {
                przedzialCzasu = new PrzedzialCzasu(okresOd.Value, okresDo.Value);
            }

            for (int i = 0; i < ds.FKDekrety.Count; i++)
            {
                var dekret = ds.FKDekrety[i];
                var dowod = dekret.FKDowNagRowParent;

                // Register and register-kind lookups run for every row, before the date filter; a
                // proof whose register is not in the loaded datasets makes the next line throw.
                DSFKRejestry.FKRejestryRow rejestr = dsRejestry.FKRejestry.FindByOkresOSyRejestru(dowod.OkresO, dowod.SyRejestru);
                DSFKRejestryRodzaje.FKRejestryRodzajeRow rejestrSlo = dsRejestryRodzaje.FKRejestryRodzaje.FindByOkresORdRejestru(dowod.OkresO, rejestr.RdRejestru);

                // sprawdzenie czy dekret wchodzi w zakres dat deklaracji
                if (this.rodzajDat == RodzajDatRozrEnum.RokMiesiac)
                {
                    RokMiesiac aktualnyRokMiesiac = new RokMiesiac(dekret.Rok, dekret.Mies);
                    if (aktualnyRokMiesiac < rokMiesiacOd.Value || aktualnyRokMiesiac > rokMiesiacDo.Value) continue;
                }
                else
                {
                    if (!przedzialCzasu.Zawiera(dowod.DowodDtSporzadzenia)) continue;
                }

                JPKDziennik wiersz = new JPKDziennik();
                dzienniki.Add(wiersz);

                // 1-based position among the kept rows; it matches LpZapisu of the account entry
                // from the same posting line.
                wiersz.LpZapisuDziennika = dzienniki.Count.ToString();

                if (!dekret.IsDekretLpDzNull())
                {
                    wiersz.NrZapisuDziennika = DajNrZapisuDziennika(dekret);
                }
                else
                {
                    DopiszBladUwage("Nie wypełniony numer zapisu dziennika (DekretLpDz)", dekret, bledyIUwagi);
                }


                // The journal description is the register kind's name.
                wiersz.OpisDziennika = rejestrSlo.NzRodzRej;

                // Proof "FV/1" with source document "ABC" gives "FV/1 (ABC)"; an empty source
                // number, or one equal after trimming and ignoring case, gives "FV/1".
                Boolean czyNrDowoduKsiegTakiSamJakNrDokZrodl = string.IsNullOrEmpty(dekret.DekretDokNr) ||
                    string.Equals(dekret.DowodNr.Trim(), dekret.DekretDokNr.Trim(), StringComparison.OrdinalIgnoreCase);
                wiersz.NrDowoduKsiegowego = czyNrDowoduKsiegTakiSamJakNrDokZrodl ? dekret.DowodNr.Trim() : dekret.DowodNr.Trim() + " (" + dekret.DekretDokNr.Trim() + ")";

                // The document kind's name is used when the proof has one, otherwise the
                // register's name.
                if (!dowod.IsSyDokumentuNull())
                {
                    DSFKDokumenty.FKDokumentyRow dokument = dsDokumenty.FKDokumenty.FindByOkresOSyDokumentu(dowod.OkresO, dowod.SyDokumentu);

                    wiersz.RodzajDowodu = dokument.NzDokumentu;
                }
                else
                {
                    wiersz.RodzajDowodu = rejestr.NzRejestru;
                }

                wiersz.DataOperacji = dowod.DowodDtOperacji;
                wiersz.DataDowodu = dowod.DowodDtSporzadzenia;
                if (!dowod.IsDowodDtKsiegowaniaNull())
                {
                    // Without the cap the stored posting date is written as is.
                    if (!dataKsiegowaniaOgraniczonaDoMiesiaca)
                    {
                        wiersz.DataKsiegowania = dowod.DowodDtKsiegowania;
                    }
                    else
                    {
                        RokMiesiac miesiacOkresuKsiegowego;
                        // Months 1–12 are used directly; a month below 1 falls back to the
                        // period's start month and one above 12 to its end month.
                        if (dowod.Mies >= 1 && dowod.Mies <= 12)
                        {
                            miesiacOkresuKsiegowego = new RokMiesiac(dowod.Rok, dowod.Mies);
                        }
                        else if (dowod.Mies < 1)
                        {
                            miesiacOkresuKsiegowego = new RokMiesiac(okres.dataOd);
                        }
                        else
                        {
                            miesiacOkresuKsiegowego = new RokMiesiac(okres.dataDo);
                        }

                        // A posting date before the first day of the following month is kept;
                        // anything later becomes the last day of that accounting month.
                        DateTime dataKsieg = dowod.DowodDtKsiegowania < miesiacOkresuKsiegowego.KoniecMiesiaca.AddDays(1)
                            ? dowod.DowodDtKsiegowania
                            : miesiacOkresuKsiegowego.KoniecMiesiaca;

                        // ów data księgowania ograniczona dodatkowo do daty do przedziału czasu
                        wiersz.DataKsiegowania = przedzialCzasu != null
                            ? Math2.Min(dataKsieg, przedzialCzasu.DataDo.Value.Date)
                            : dataKsieg;
                    }
                }
                else
                {
                    if (dowod.SyDanych == "FKM")
                    {
                        // jeśli nie ma daty ksiegowania a jest z modulu fkm to brana jest większa z daty dokumentu lub operacji
                        wiersz.DataKsiegowania = Math2.Max(dowod.DowodDtOperacji, dowod.DowodDtSporzadzenia);
                    }
                    else
                    {
                        // Proofs from other sources get no posting date and a message naming the
                        // proof.
                        DopiszBladUwage("Nie wypełniona data księgowania", dowod, bledyIUwagi);
                    }
                }

                // Operator code and operation text come from the proof and the posting line.
                wiersz.KodOperatora = dowod.Oper;
                wiersz.OpisOperacji = dekret.TrescDekretuLubNrDowodu();

                if(!dekret.IsKontoWNNull() && !dekret.IsKontoMANull())
                {
                    // When both sides have an account, the operation amount is taken once, from
                    // the debit side.
                    wiersz.DziennikKwotaOperacji = dekret.DekretKwotaWN;
                }
                else if (!dekret.IsKontoWNNull())
                {
                    // A line with only a debit account reports its debit amount.
                    wiersz.DziennikKwotaOperacji = dekret.DekretKwotaWN;
                }
                else
                {
                    // Every other line, with only a credit account or with neither, reports its
                    // credit amount.
                    wiersz.DziennikKwotaOperacji = dekret.DekretKwotaMA;
                }
            }

            return dzienniki.ToArray();
        }

        private string DajNrZapisuDziennika(DSDzienniki.FKDekretyRow dekretRow)
        {
            // Monthly numbering gives "Rok/Mies/Lp", e.g. year R, month 3, number 17 give
            // "R/3/17"; otherwise just "17".
            if (lpDziennikaMiesieczne)
            {
                return string.Format("{0}/{1}/{2}", dekretRow.Rok, dekretRow.Mies, dekretRow.DekretLpDz);
            }
            else
            {
                return dekretRow.DekretLpDz.ToString();
            }
        }

        private void DopiszBladUwage(string trescBleduUwagi, DSDzienniki.FKDekretyRow dekret, List<string> bledyIUwagi)
        {
            // Identifies the posting line by year, month, proof number, item number and line
            // number, so repeated messages for different lines stay distinct.
            bledyIUwagi.Add(string.Format("{0} dla dekretu: {1}/{2}/{3}/{4}/{5}", trescBleduUwagi, dekret.Rok, dekret.Mies, dekret.DowodNr, dekret.NrPozycjiKs, dekret.NrDekretu));
        }

        private void DopiszBladUwage(string trescBleduUwagi, DSDzienniki.FKDowNagRow dowod, List<string> bledyIUwagi)
        {
            // Identifies the proof by year, month and proof number.
            bledyIUwagi.Add(string.Format("{0} dla dowodu: {1}/{2}/{3}", trescBleduUwagi, dowod.Rok, dowod.Mies, dowod.DowodNr));
        }


        /// <summary>
        /// Zwraca atrybut konstruktora deklaracji, określający rodzaj i odmianę
        /// </summary>
        /// <returns></returns>
        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji()
        {
            KonstruktorFormularzaAttr ret = null;

            // Inherited attributes are ignored; exactly one match is returned, and none or several
            // give null.
            object[] attrs = this.GetType().GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);
            if (attrs.Length == 1) ret = (KonstruktorFormularzaAttr)attrs[0];

            return ret;
        }

        private string DajNazwePelnaFirmy(params string[] czlonyNazwy)
        {
            // Stops at the first blank part: ("A", "B", "", "D") gives "A B", and a blank first
            // part gives an empty string.
            return string.Join(" ", czlonyNazwy.TakeWhile(c => !string.IsNullOrWhiteSpace(c)));
        }

        private RokMiesiac DajMiesiacKalendarzowyBezBO(RokMiesiac rokMiesiac)
        {
            // A positive month is returned as is; otherwise the earliest period with a positive
            // month, ordered by year then month, and First throws when there is none.
            if (rokMiesiac.Miesiac > 0) return rokMiesiac;

            return dsWartosciDomyslne.FKOkresySprawozdawcze
                .Where(o => o.Mies > 0)
                .OrderBy(o => o.Rok)
                .ThenBy(o => o.Mies)
                .Select(o => new RokMiesiac(o.Rok, o.Mies))
                .First();
        }

        private RokMiesiac DajMiesiacKalendarzowyUwzgledniajacMiesiaceTechniczne(RokMiesiac rokMiesiac)
        {
            // Months 1–12 are returned as they are. A month below 1 maps to the earliest real
            // month. A month above 12 maps to the period with month at most 12 that sorts first:
            // the latest year, and within it the highest month.
            if (rokMiesiac.Miesiac >= 1 && rokMiesiac.Miesiac <= 12) return rokMiesiac;
            if (rokMiesiac.Miesiac < 1) return DajMiesiacKalendarzowyBezBO(rokMiesiac);

            // First throws when no period has a month of 12 or less; the exception ends the build
            // and is recorded by TworzFormularz.
            return dsWartosciDomyslne.FKOkresySprawozdawcze
                .Where(o => o.Mies <= 12)
                .OrderByDescending(o => o.Rok)
                .ThenByDescending(o => o.Mies)
                .Select(o => new RokMiesiac(o.Rok, o.Mies))
                .First();
        }
        #endregion
    }
}
