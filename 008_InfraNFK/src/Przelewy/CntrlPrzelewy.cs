/*
 * Manages bank transfer orders from three source systems, tagged NHB, NFK and NKP. It loads unsent
 * orders into a dataset for the dispatch form, fills in payee data, creates orders (also from
 * ledger settlement entries, optionally split by budget classification), and edits, deletes and
 * restores them. It writes ticked orders to bank import files in one of six formats. OdswiezDS
 * must run before any parameter is read, because the parameter dictionary is built from the
 * HBParGlob table that only OdswiezDS loads into the shared ds field. EksportujHB reserves a
 * dispatch number, optionally merges ticked orders per payee account, and calls the writer chosen
 * by the account's program code. It then marks the exported orders and their linked ledger entries
 * as sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using fd = System.Globalization.CultureInfo;
using System.IO;
using System.Data;

using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Infra.Typy; 
using Infra.Standardy; 
using Infra.XInfra.Refleksja;

using Infra.Formy;
using Infra.Konwersje;
using System.Text;
using Infra.XInfra.Wspolne;
using XKP = Infra.XInfra.XKP;

namespace Infra.NFK.Przelewy
{
    /// <summary>
    /// Each instance carries the user's rights, the accounting period, the firm's entity symbol and
    /// the current dispatch dataset. DajUchwyt and the constructor always build a new instance, so
    /// nothing is shared between handles.
    /// </summary>
    [InfraExecutable("HB", "Dysponowanie przelewów")]
    [DbVersion(3, 21)]
    public class CntrlPrzelewy
    {
        // pomocnicza klasa do klasyfikacji
        public class KlasyfikacjaBudzetowa
        {
            /// <summary>
            /// Rozdzial and Paragraf are read-only from outside; their setters do nothing, and the
            /// values change only through the private fields inside this nested class.
            /// </summary>
            public string Rozdzial {
                get
                {
                    return this.rozdzial;
                }
                private set { }
            }
            public string Paragraf
            {
                get
                {
                    return this.paragraf;
                }
                private set
                {}
            }
            /// <summary>
            /// PustyString gives one constant grouping key, so grouping on it puts every entry into
            /// a single group when no summing by chapter or paragraph is chosen.
            /// </summary>
            public string PustyString
            {
                get { return string.Empty; }
            }
            /// <summary>
            /// StringDoBazy is the stored form "chapter|paragraph", or an empty string if either
            /// part is empty, via DajStrDoBazy.
            /// </summary>
            public string StringDoBazy
            {
                get { return DajStrDoBazy(this.rozdzial, this.paragraf); }
            }

            /// <summary>
            /// Both parts start empty, so an instance built from a null or unparsable string
            /// compares as "no classification" everywhere downstream.
            /// </summary>
            private string rozdzial = string.Empty;
            private string paragraf = string.Empty;

            private KlasyfikacjaBudzetowa()
            { }

            /// <summary>
            /// Parses the stored "chapter|paragraph" form. For example "75011|4300" gives chapter
            /// 75011 and paragraph 4300. If there is only one part, the chapter is already assigned
            /// when reading the second index throws, so the catch leaves the chapter set and the
            /// paragraph empty.
            /// </summary>
            public KlasyfikacjaBudzetowa(string klasyfikacja)
            {
                if (!string.IsNullOrEmpty(klasyfikacja))
                {
                    try
                    {
                        // RemoveEmptyEntries means a leading bar, as in "|4300", yields one entry,
                        // which then lands in the chapter rather than the paragraph.
                        string[] wynik = klasyfikacja.Split(new char[] { '|' }
                           , StringSplitOptions.RemoveEmptyEntries);
                        this.rozdzial = wynik[0];
                        this.paragraf = wynik[1];
                    }
                    catch
                    { /* noop*/ }
                }
            }


            /// <summary>
            /// Builds the stored form by trimming both parts and joining them with a bar. If either
            /// part is null or empty the result is empty, so a half-known classification is never
            /// written.
            /// </summary>
            internal static string DajStrDoBazy(string rozdz, string parag)
            {
                if (string.IsNullOrEmpty(rozdz) || string.IsNullOrEmpty(parag)) { return string.Empty; }
                return rozdz.Trim() + "|" + parag.Trim();
            }


            /// <summary>
            /// Picks the chapter and the paragraph for one ledger entry. A flag of 1 takes the
            /// fixed value. A flag of 0 searches the entry's account and its parents for a
            /// dictionary symbol and falls back to the fixed value if none is found. Any other flag
            /// value leaves that part empty.
            /// </summary>
            internal static KlasyfikacjaBudzetowa UstalKlasyfikacje(FKRDekrety fkRDek,
                    int rozdzial_StalyCzySlownik,
                    string rozdzial_Slownik,
                    string rozdzial_Staly,
                    int paragraf_StalyCzySlownik,
                    string paragraf_Slownik,
                    string paragraf_Staly)
            {
                // okresO is read with .Value, so the entry must have its period set.
                int okresOFK = fkRDek.okresO.Value;
                KlasyfikacjaBudzetowa klasyfikacja = new KlasyfikacjaBudzetowa();
                if (rozdzial_StalyCzySlownik == 1) { klasyfikacja.rozdzial = rozdzial_Staly; }
                if (paragraf_StalyCzySlownik == 1) { klasyfikacja.paragraf = paragraf_Staly; }

                // The search starts at the entry's last account and climbs one parent per step.
                // With poziom 3 it checks the starting description, then up to three parents, and
                // stops at the first one whose dictionary symbol matches.
                if (rozdzial_StalyCzySlownik == 0)
                {
                    XTPKOpis tpkO = XTPKOpis.DajObiekt(okresOFK, fkRDek.ostatnieKonto);
                    //typoweKonto pierwsze od góry idzie postępująco w górę klasyfikacji
                    int CzyJuzMaSlowny = tpkO.poziom;
                    if (!string.IsNullOrEmpty(rozdzial_Slownik))
                    {
                        for (int i = CzyJuzMaSlowny; i >= 0; --i)
                        {
                            // The first pass uses the description already loaded; only later
                            // passes fetch the parent, so no account is read twice.
                            if (i != CzyJuzMaSlowny) { tpkO = XTPKOpis.DajObiekt(okresOFK, tpkO.kontoParent); }
                            if (tpkO.sySlow == rozdzial_Slownik)
                            {
                                klasyfikacja.rozdzial = tpkO.Analityka;
                                break;
                            }
                        }
                    }
                    // If no level in the chain carries the wanted dictionary, or no dictionary
                    // symbol is configured, the fixed chapter is used instead.
                    if (string.IsNullOrEmpty(klasyfikacja.rozdzial)) { klasyfikacja.rozdzial = rozdzial_Staly; }
                }

                // The paragraph is found exactly as the chapter, but with its own dictionary
                // symbol and fixed value.
                if (paragraf_StalyCzySlownik == 0)
                {
                    XTPKOpis tpkO = XTPKOpis.DajObiekt(okresOFK, fkRDek.ostatnieKonto);
                    //typoweKonto pierwsze od góry idzie postępująco w górę klasyfikacji
                    int CzyJuzMaSlowny = tpkO.poziom;
                    if (!string.IsNullOrEmpty(paragraf_Slownik))
                    {
                        for (int i = CzyJuzMaSlowny; i >= 0; --i)
                        {
                            if (i != CzyJuzMaSlowny) { tpkO = XTPKOpis.DajObiekt(okresOFK, tpkO.kontoParent); }
                            if (tpkO.sySlow == paragraf_Slownik)
                            {
                                klasyfikacja.paragraf = tpkO.Analityka;
                                break;
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(klasyfikacja.paragraf)) { klasyfikacja.paragraf = paragraf_Staly; }
                }
                return klasyfikacja;
            }


            /// <summary>
            /// Maps each ledger entry of one order to its classification. The class has no equality
            /// override, so every key is a distinct instance. Add therefore never meets a duplicate
            /// key, even when two entries share the same chapter and paragraph; the grouping later
            /// works on the string properties instead.
            /// </summary>
            internal static Dictionary<KlasyfikacjaBudzetowa, FKRDekrety>
                    DajDic(List<FKRDekrety>lstRd,
                    int rozdzial_StalyCzySlownik,
                    string rozdzial_Slownik,
                    string rozdzial_Staly,
                    int paragraf_StalyCzySlownik,
                    string paragraf_Slownik,
                    string paragraf_Staly)
            {
                Dictionary<KlasyfikacjaBudzetowa, FKRDekrety> dicRezultat = new Dictionary<KlasyfikacjaBudzetowa, FKRDekrety>();
                
                foreach (FKRDekrety fkrd in lstRd)
                {
                    KlasyfikacjaBudzetowa Klasyfikacja = KlasyfikacjaBudzetowa.UstalKlasyfikacje(fkrd,
                          rozdzial_StalyCzySlownik,
                          rozdzial_Slownik,
                          rozdzial_Staly,
                          paragraf_StalyCzySlownik,
                          paragraf_Slownik,
                          paragraf_Staly);
                    dicRezultat.Add(Klasyfikacja, fkrd);
                }

                return dicRezultat;
            }
        }
        #region prywatne
        /// <summary>
        /// The parent window stays null, so the dispatch form is opened without an owner.
        /// </summary>
        IWin32Window oknoRodzica = null;
        Uprawnienia upr = null;

        /// <summary>
        /// Rights to each source system, read once in the constructor and never changed afterwards.
        /// </summary>
        private bool czyUprawnionyHB= false;
        private bool czyUprawnionyFK= false;
        private bool czyUprawnionyKP = false;
        /// <summary>
        /// Display filters per source system, used by OdswiezDS to drop rows. They start equal to
        /// the rights.
        /// </summary>
        private bool czyWyswietlacHB = false;
        private bool czyWyswietlacFK = false;
        private bool czyWyswietlacKP= false;

        Dictionary<string, HBParGlob> dicParametry = null;
        DSDysponowaniePrzelewow ds = null;
        XOkresy okres = null;

        #region properties
        public bool CzyWyswietlacHB
        {
            get { return czyWyswietlacHB; }
            // The setter ANDs the value with the right, so a user without the NHB right can never
            // switch NHB rows on. The FK and KP setters below follow the same rule.
            set { czyWyswietlacHB = value && czyUprawnionyHB; }
        }

        public bool CzyWyswietlacFK
        {
            get { return czyWyswietlacFK; }
            set { czyWyswietlacFK = value && czyUprawnionyFK; }
        }

        public bool CzyWyswietlacKP
        {
            get { return czyWyswietlacKP; }
            set { czyWyswietlacKP = value && czyUprawnionyKP; }
        }

        public bool CzyUprawnionyHB
        {
            get { return czyUprawnionyHB; }
        }

        public bool CzyUprawnionyFK
        {
            get { return czyUprawnionyFK; }
        }

        public bool CzyUprawnionyKP
        {
            get { return czyUprawnionyKP; }
        }

        /// <summary>
        /// True when the KP module lists at least one dictionary symbol, see CzySaPlaceNieInfra.
        /// </summary>
        internal bool CzyDopisywacPlacowy
        {
            get
            {
                return CzySaPlaceNieInfra();
            }
        }

        /// <summary>
        /// Unlike DajWartoscParametru, this property rebuilds the parameter dictionary from the
        /// current ds on every read, so it reflects the latest OdswiezDS.
        /// </summary>
        internal Dictionary<string, HBParGlob> DicParametry
        {
            get { return DajDicParametry(); }
        }

        #endregion
        /// <summary>
        /// Entity symbol of the firm, used to find the firm's own bank accounts.
        /// </summary>
        string syPodm = "";
        #endregion

        #region konstruktor, interfejsy
        /// <summary>
        /// Reads the active firm record for the period and the three rights. Each right also sets
        /// its display flag, so at first every permitted system is shown.
        /// </summary>
        public CntrlPrzelewy(Uprawnienia upr_, XOkresy okres)
        {
            upr = upr_;
            this.okres = okres;
            XFirmaCechy xfc = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            syPodm = xfc.syPodm;
            czyUprawnionyHB = czyWyswietlacHB = upr.CzyUprawniony("HB", "PRZELEWY", "NHB");
            czyUprawnionyFK = czyWyswietlacFK = upr.CzyUprawniony("HB", "PRZELEWY", "NFK");
            czyUprawnionyKP = czyWyswietlacKP = upr.CzyUprawniony("HB", "PRZELEWY", "NKP");
        }

        /// <summary>
        /// Plain factory: every call makes a new controller with fresh rights and no dataset.
        /// </summary>
        public static CntrlPrzelewy DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
                return new CntrlPrzelewy(upr, okres);
            
        }

        #endregion

        /// <summary>
        /// Needs a default bank account of the firm. Without one, it shows a message and never
        /// opens the form. The form receives this controller, so it can call OdswiezDS, EksportujHB
        /// and the other members while it is open.
        /// </summary>
        [InfraExecutable("HB", "Dysponowanie przelewów")]
        public void DysponowaniePrzelewow()
        {
            new DSDysponowaniePrzelewow();
            // The default account both selects which unsent orders are loaded and becomes the
            // account shown first in the form.
            XKontaBankowe kontoDomyslne = XKontaBankowe.DajKontoDomyslne("XFC", syPodm);
            if (kontoDomyslne == null)
            {
                MessageBox.Show("Brak domyślnego konta w słowniku kont bankowych", "Nieprawidłowe konto", MessageBoxButtons.OK);
                return;
            }
            // The using block disposes the form once OtworzFrmDysponowaniePrzelewow returns.
            using (FrmDysponowaniePrzelewow frm = new FrmDysponowaniePrzelewow(okres))
            {
                frm.DSet = OdswiezDS(kontoDomyslne.nrKonta);
                frm.XKontoB = kontoDomyslne;
                frm.OtworzFrmDysponowaniePrzelewow(oknoRodzica, upr, this);
            }
        }

        /// <summary>
        /// Rebuilds the shared dataset for one of our accounts and returns it. The order of steps
        /// matters: ticks are saved first, then rows are loaded and filtered by the display flags,
        /// then payee data is filled in, then the accounts are flagged and spaced. Last, the bank
        /// accounts and global parameters are loaded; later parameter lookups read them from this
        /// ds.
        /// </summary>
        internal DSDysponowaniePrzelewow OdswiezDS(string kontoNasze)
        {
            int okresO = okres.okresO;
            List<string> lstZaznacz = null;
            // Ticked rows of the previous dataset are remembered by the key "|system|account|order
            // number|", for example "|NFK|<account>|15|". UzupelnijHBDyspozycje rebuilds the same
            // key to tick them again. On the first call ds is null and nothing is remembered.
            if (ds != null)
            {
                lstZaznacz = ds.HBDyspozycjePrzelewu.Where(rw => rw.Zaznaczony).
                    Select(rw => string.Format("|{0}|{1}|{2}|",rw.System, rw.KontoNasze,rw.NrPrzelewu.ToString())).ToList();
            }
            // A new dataset replaces the old one, so any row objects the form still holds from the
            // previous ds no longer belong to it.
            ds = new DSDysponowaniePrzelewow();
            HBDyspozycjePrzelewu.DajNieprzekazane(kontoNasze, ds, lstZaznacz);
            // Rows of systems the user may not or chose not to see are deleted. AcceptChanges then
            // removes them from the table, so later loops and exports never see them.
            if (!czyWyswietlacKP)
            {
                    ds.HBDyspozycjePrzelewu.Where(rw => rw.System == "NKP").ToList().ForEach(rr => { rr.Delete(); });
                    ds.AcceptChanges();
            }
            if (!czyWyswietlacFK)
            {
                ds.HBDyspozycjePrzelewu.Where(rw => rw.System == "NFK").ToList().ForEach(rr => { rr.Delete(); });
                ds.AcceptChanges();
            }
            if (!czyWyswietlacHB)
            {
                ds.HBDyspozycjePrzelewu.Where(rw => rw.System == "NHB").ToList().ForEach(rr => { rr.Delete(); });
                ds.AcceptChanges();
            }


            // uzupełnienie nazwy, NIP, klasyfikacji, miasta; oznaczenie konta niezgodnego
            UzupelnijHBDyspozycje(lstZaznacz);
            // KontoBledne is checked on the raw number, including a number that
            // UzupelnijHBDyspozycje just took from the payee's default account. Only then is the
            // number reformatted into spaced groups for display.
            ds.HBDyspozycjePrzelewu.ToList().ForEach(rw =>
            {
                rw.KontoBledne = !CzyKontoPoprawne(rw.KontoKth);
                rw.KontoKth = DajKontoZeSpacjami(rw.KontoKth);
            });
            // The firm's bank accounts and the HBParGlob parameters are loaded last.
            // DajWartoscParametru and the exporters depend on the HBParGlob table being present
            // here.
            XKontaBankowe.DajWszystkoXFirmaCechy(ds, syPodm);
            HBParGlob.DajWszystko(ds, okresO);

            return ds;
        }

        /// <summary>
        /// Fills display fields for every order row: payee name split into two parts, city, street,
        /// tax number, white-list result, FK document note, classification and split-payment texts.
        /// It also restores ticks. Each row is processed inside its own try block, so a failure
        /// leaves that row partly filled and moves on to the next one. It returns the shared ds
        /// after AcceptChanges.
        /// </summary>
        private DataSet UzupelnijHBDyspozycje( List<string> lstZaznacz)
        {
            // NIP dla nierezydentów trzeba sprawdzić kod kraju (jeżeli nie polska, NIP z KTH wskazany
            XBialeKontaKontoWynik[] dziBialeWyniki = XBialeKontaRaport.DajWynikiDlaDaty(DateTime.Today);
            // Dictionary headers are cached by dictionary symbol. czy1Przebieg is true only on the
            // first row seen for a symbol, which the XKOP branch uses to load its table once for
            // that symbol.
            Dictionary<string, XNagObEw> dicNagEw = new Dictionary<string, XNagObEw>();//cache

            XNagObEw nagOb;
            XSlMiast miasto = null;
            XKontaBankowe xkontoBankowe;
            XKP.XKOPBank oKOPBank;
            bool czy1Przebieg = true;
            string nazwa = ""; string nazwa2 = ""; string miastoNazwa = ""; string ulicaDane = "";
            // The XKOP table is cleared before the loop, so the data loaded on first sight of a
            // symbol is not mixed with a previous refresh.
            if (ds.Tables["XKOP"] != null) { ds.Tables["XKOP"].Clear(); };
            foreach (DSDysponowaniePrzelewow.HBDyspozycjePrzelewuRow rw in ds.HBDyspozycjePrzelewu)
            {
                // The same key format that OdswiezDS used when it saved the ticks.
                string klucz = String.Format("|{0}|{1}|{2}|", rw.System, rw.KontoNasze, rw.NrPrzelewu);
                string syslow = rw.SySlow; string syKth = rw.SyKth;
                nazwa = ""; nazwa2 = ""; miastoNazwa = ""; ulicaDane = "";
                // The header's tabela value decides which branch fills the row: the counterparty
                // dictionary, the employee register, or neither.
                if (dicNagEw.ContainsKey(syslow))
                {
                    nagOb = dicNagEw[syslow];
                    czy1Przebieg = false;
                }
                else { nagOb = XNagObEw.DajXNagObEw(syslow); dicNagEw.Add(syslow, nagOb); czy1Przebieg = true; }
                try
                {
                    // ToUpper makes the branch choice independent of how the table name is cased.
                    switch (nagOb.tabela.ToUpper())
                    {
                        case "XSLKTH":
                            XSlKth slKth = XSlKth.DajObiekt(syslow, syKth);
                            string nazwaPelna = slKth.DajNazwePelna();
                            // The full name is padded to 400 characters and cut into two
                            // 200-character parts. A 250-character name gives 200 characters in
                            // NazwaKTH1 and 50 in NazwaKTH2; anything past 400 characters is
                            // dropped.
                            string nazwaPelnaWyrownana = nazwaPelna.PadRight(400);
                            nazwa = nazwaPelnaWyrownana.Substring(0, 200).Trim();
                            nazwa2 = nazwaPelnaWyrownana.Substring(200, 200).Trim();
                            miasto = XSlMiast.DajObiekt(slKth.idMiejscowosc);
                            if (miasto != null) miastoNazwa = miasto.nMiasta.Trim();
                            if (!string.IsNullOrEmpty(slKth.ulica)) ulicaDane = (slKth.ulica + " " + slKth.nrDomu).Trim();
                            // An order without a payee account takes the payee's default bank
                            // account, if one exists.
                            if (string.IsNullOrEmpty(rw.KontoKth))
                            {
                                xkontoBankowe = XKontaBankowe.DajKontoDomyslne(rw.SySlow, rw.SyKth);
                                if (xkontoBankowe != null) { rw.KontoKth = xkontoBankowe.nrKonta; }
                            }
                            string wartoscWRazieBrak = "(brak)";
                            // The tax number prefers nIP over nIPKlucz and goes through
                            // DajNumerNIP with the payee's country and EU number. The text
                            // "(brak)" is what the row shows when no number results.
                            string nip = Strings.DajNumerNIP(Strings.PierwszaNiepusta(slKth.nIP, slKth.nIPKlucz), slKth.nIPUE, slKth.syKraj, true, true, wartoscWRazieBrak);
                            rw.CustNIP = nip;
                            // The white-list result is looked up only for Polish or country-less
                            // payees, by exact match of tax number and unspaced account among
                            // today's results. No match gives brak; foreign payees get NieDotyczy.
                            if ((slKth.syKraj == "PL") || string.IsNullOrEmpty(slKth.syKraj))
                            {
                                string konto = DajKontoBezSpacji(rw.KontoKth);
                                XBialeKontaKontoWynik oWynik = dziBialeWyniki.FirstOrDefault(k => k.Nip == nip && k.KontoBankowe == konto);
                                if (oWynik != null) { rw.CustKontoBialeKod = oWynik.WynikSprawdzenia; }
                                else { rw.CustKontoBialeKod = XBialeKontaRaportKodEnum.brak.ToString(); }
                            }
                            else { rw.CustKontoBialeKod = XBialeKontaRaportKodEnum.NieDotyczy.ToString(); }
                            break;
                        // Employee payees are read from the XKOP table in ds, matched by
                        // dictionary symbol and by record number compared as integers. A
                        // non-numeric syKth makes int.Parse throw, which ends up in the row's
                        // catch.
                        case "XKOP":
                            //wypełnić potrzebne dane
                            if (czy1Przebieg) { XKP.XKOPBase.DajWszystko(ds); };
                            // FirstOrDefault yields null when no employee matches. The next line
                            // then throws, and the row keeps only what was set before that point.
                            DataRow r = ds.Tables["XKOP"].AsEnumerable().Where(r_ => r_["SySlow"].ToString() == syslow && int.Parse(r_["NrEwid"].ToString()) == int.Parse(syKth)).FirstOrDefault();
                            nazwa = r["nazwisko"].ToString() + " " + r["imie1"].ToString();
                             miasto = null;
                             // The city number is parsed inside its own try, so an empty or
                             // non-numeric value just leaves the city null and the city name
                             // empty.
                             try { miasto = XSlMiast.DajObiekt(int.Parse(r["adStNrMiasta"].ToString())); }//base z pustego trafia do nulla
                            catch { };
                            if (miasto != null) miastoNazwa = miasto.nMiasta.Trim();

                            try
                            {
                                ulicaDane = r["adStUlica"].ToString().Trim() + " " + r["adStNrDomu"].ToString();
                            }
                            catch { };
                            // The employee symbol is left-padded with zeros to the dictionary's
                            // symbol length. For example "42" with length 6 becomes "000042", and
                            // the row is updated to match.
                            syKth = syKth.Trim().PadLeft(nagOb.dlSymbUzyt.Value, '0');
                            rw.SyKth = syKth;

                            // The employee's bank record is looked up by number, dictionary and
                            // the order's account with white space removed.
                            oKOPBank = XKP.XKOPBank.DajObiektBezSpacji(int.Parse(syKth), syslow, rw.KontoKth.RemoveWhiteSpace());
                            // When the account holder name on the bank record differs from
                            // "surname first-name" (ignoring case and outer spaces), the holder
                            // name is used instead.
                            if (StringComparer.OrdinalIgnoreCase.Compare(oKOPBank.nazwaRach.Trim(), nazwa) != 0) { nazwa = oKOPBank.nazwaRach; }
                            

                            // Employees get a tax number only if their register row has one; the
                            // white-list check never applies to them.
                            if (!r.IsNull("NIP")) { rw.CustNIP = (string)r["NIP"]; }
                            rw.CustKontoBialeKod = XBialeKontaRaportKodEnum.NieDotyczy.ToString();
                            break;
                        // Any other table gives an empty name and the code brak, so the row still
                        // gets all the common fields below.
                        default:
                            nazwa = "";
                            rw.CustKontoBialeKod = XBialeKontaRaportKodEnum.brak.ToString();
                            break;
                    }
                    // Double quotes are removed from names and addresses because several export
                    // formats wrap fields in quotes.
                    rw.NazwaKTH1 = nazwa.Replace("\"", "");
                    rw.NazwaKTH2 = nazwa2.Replace("\"", "");
                    // The full name keeps both parts joined by a space; with an empty second part
                    // it ends with a trailing space.
                    rw.CustNazwaPelna = String.Join(" ", nazwa, nazwa2);

                    rw.AdresKTH1 = miastoNazwa.Replace("\"", "");
                    rw.AdresKTH2 = ulicaDane.Replace("\"", "");
                    // Ticks are restored only when the previous dataset had at least one ticked
                    // row. Otherwise the Zaznaczony value from loading is left as it is.
                    if (lstZaznacz != null && lstZaznacz.Count > 0) { rw.Zaznaczony = lstZaznacz.Any(m => m == klucz); };//pomocnicze zaznaczenie
                    // For FK orders the note reports how many ledger positions are linked: none,
                    // several (with their count), or the document number of the single one. A
                    // failed lookup leaves the note unset.
                    if (rw.System == "NFK")
                    {
                        try
                        {
                            List<HBPozycjePrzelewu> Lsthbpp = HBPozycjePrzelewu.DajPozycjeSystemNrPrzelewu(rw.System,
                                  (int)rw.OkresO,
                                  rw.NrPrzelewu);
                            if (Lsthbpp == null || Lsthbpp.Count==0) { rw.CustNrDowodu="Brak w FK"; }
                            else
                            {
                                if (Lsthbpp.Count > 1) { rw.CustNrDowodu = "Dotyczy " + Lsthbpp.Count.ToString() + " poz. w FK"; }
                                else
                                {
                                    rw.CustNrDowodu = "Dowód: " + Lsthbpp.First().dowodNr;
                                }
                            }                            
                         }
                        catch { }
                    }
                    else if (rw.System == "NKP")
                    {
                        rw.CustOpis = rw.NrDokumentu;
                    }

                    // The stored "chapter|paragraph" is shown with a space in place of the bar,
                    // for example "75011 4300".
                    if (!string.IsNullOrEmpty(rw.KlasyfikBudzet)) 
                    { rw.CustKlasyfikacja = "Klasyfikacja budżetowa: " + string.Join(" ", rw.KlasyfikBudzet.Split(new char[] { '|' }));}
                    // Split-payment rows show net and VAT amounts with two decimals, in the
                    // current culture's format.
                    if( rw.WskSP) { rw.CustSP = "Split Payment Netto: " + rw.KwotaNetto.ToString("F2") + " VAT: " + rw.KwotaVAT.ToString("F2"); }
                }
                catch { /* noop*/ }
            }
            // AcceptChanges makes the filled-in values the table's unchanged state, so they do not
            // count as user edits.
            ds.AcceptChanges();

            return ds;
        }

        /// <summary>
        /// Sets one payment date on every given order and saves each at once. An empty or null
        /// array does nothing. A cancel from the progress reporter stops the loop, but orders
        /// already saved keep the new date; only the reporter's cancel-processed flag is set.
        /// </summary>
        public void ZmienTerminZaplatyPrzelewow(Infra.XInfra.HBDyspozycjePrzelewu[] przelewy, DateTime termin, IRaportPostepu reporter)
        {
            if (przelewy == null || przelewy.Length == 0) { return; }
            try
            {
                // Progress is set up with the array length and advanced by one per saved order.
                RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, przelewy.Length);
                foreach (Infra.XInfra.HBDyspozycjePrzelewu prz in przelewy)
                {
                    prz.terminZaplaty = termin;
                    ModyfikujHBDyspozycjePrzelewu(prz);
                    RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
                }
                RaportPostepuRozszerzenia.RaportKoniecPracyEx(reporter);
            }
            catch (AnulujException)
            {
                // Only AnulujException is caught here; any other failure propagates to the caller.
                reporter.AnulowaniePrzetworzone = true;
            }
        }

        /// <summary>
        /// Reloads the firm's accounts for statements into the given dataset and builds a two-line
        /// caption per account: account title, a new line, then the short bank name. A null part
        /// becomes empty.
        /// </summary>
        public void DajKontaBankowe(DSDysponowaniePrzelewow ds)
        {
            ds.XKontaBankowe.Clear();
            XKontaBankowe.DajWszystkoXFirmaCechyDoWyciagow(ds, syPodm);
            // The wbFormat column is removed right after loading, so it is not part of the table
            // the caller sees.
            ds.XKontaBankowe.Columns.Remove("wbFormat");

            foreach (DSDysponowaniePrzelewow.XKontaBankoweRow rw in ds.XKontaBankowe)
            {
                string pm1 = rw.IsXTytulKontaOpisNull() ? "" : rw.XTytulKontaOpis;
                string pm2 = rw.IsXSlBankNazwaSkrNull() ? "" : rw.XSlBankNazwaSkr;
                rw.CustTytulKontaNazwaBanku = pm1 + Environment.NewLine + pm2;
            }
        }

        /// <summary>
        /// Writes orders built from ledger settlement entries. With budget classification off, or
        /// for dictionary KC, each order is written once with all its entries. Otherwise the
        /// entries are classified and grouped by the configured sum mode, and each group becomes
        /// its own order. The total amount and the title come from the group, and the
        /// classification is taken from the group's entry with the largest balance.
        /// </summary>
        internal void DopiszPrzelewyGenerowaneZFK(List<Dictionary<Infra.XInfra.HBDyspozycjePrzelewu, List<FKRDekrety>>> lstRet)
        {
            #region flagi z parametrów dla klasyfikacji budżetowej
            // These parameter values come from the dataset loaded by OdswiezDS, so that must have
            // run first.
            bool czyKlasyfikBudzet = DajWartoscParametruBool("001CzyKlasyfBudz");
            string rozdzial_Slownik = string.Empty;
            string rozdzial_Staly = string.Empty;
            string paragraf_Slownik = string.Empty;
            string paragraf_Staly = string.Empty;
            int rozdzial_StalyCzySlownik = 0;
            int paragraf_StalyCzySlownik = 0;
            int rozdzialDoPodsumowania = 0;
            int paragrafDoPodsumowania = 0;
            if (czyKlasyfikBudzet)
            {
                // When classification is on, the flag and summing parameters must hold integer
                // text. An empty value from a missing parameter makes int.Parse throw and stops
                // the whole run before any order is written.
                rozdzial_StalyCzySlownik = int.Parse(DajWartoscParametru("010Rozdzial_StalyCzySlownik"));
                paragraf_StalyCzySlownik = int.Parse(DajWartoscParametru("060Paragraf_StalyCzySlownik"));
                rozdzial_Slownik = DajWartoscParametru("020Rozdzial_Slownik");
                paragraf_Slownik = DajWartoscParametru("070Paragraf_Slownik");
                rozdzial_Staly = DajWartoscParametru("030Rozdzial_Staly");
                paragraf_Staly = DajWartoscParametru("080Paragraf_Staly");
                rozdzialDoPodsumowania = int.Parse(DajWartoscParametru("040Rozdzial_Sumowanie"));
                paragrafDoPodsumowania = int.Parse(DajWartoscParametru("090Paragraf_Sumowanie"));
            }
            #endregion
            foreach (Dictionary<Infra.XInfra.HBDyspozycjePrzelewu, List<FKRDekrety>> dic in lstRet)
            {
                foreach (KeyValuePair<Infra.XInfra.HBDyspozycjePrzelewu, List<FKRDekrety>> kp in dic)
                {
                    Infra.XInfra.HBDyspozycjePrzelewu hbdOryginalny = kp.Key;
                    List<FKRDekrety> lstFKRD = kp.Value;
                    // Dictionary KC always goes the plain way, whatever the classification
                    // setting.
                    if (!czyKlasyfikBudzet || hbdOryginalny.sySlow=="KC")
                    {
#region normalny przelew po jednym z faktur                     
                        UzupelnijIDopiszHB(hbdOryginalny, lstFKRD);
                        #endregion
                    }
                    else
                    {
                        // zebrać wszystkie klasyfikacje bez powtórzeń, 
                        // -jeżeli jest jedna klasyfikacja na fakturę to OK,
                        // chyba że podsumowanie po rozd/par będzie zaznaczone, wtedy podsumuj 
                      
                        Dictionary<KlasyfikacjaBudzetowa, FKRDekrety> dicKlasyfikacja = KlasyfikacjaBudzetowa.DajDic(lstFKRD,
                                  rozdzial_StalyCzySlownik
                                 , rozdzial_Slownik
                                 , rozdzial_Staly
                                 , paragraf_StalyCzySlownik
                                 , paragraf_Slownik
                                 , paragraf_Staly);
                        // The grouping key is chosen in this order: the full "chapter|paragraph"
                        // string when both sums are on, else the chapter alone, else the paragraph
                        // alone, else the constant empty string. With no sum mode, then, all
                        // entries of the order form one group.
                        IEnumerable<IGrouping<string, KeyValuePair<KlasyfikacjaBudzetowa, FKRDekrety>>> lstWPodsumowaniu = null;
                        if (rozdzialDoPodsumowania == 1 && paragrafDoPodsumowania == 1)
                        {
                            lstWPodsumowaniu = dicKlasyfikacja.GroupBy(d => d.Key.StringDoBazy);
                        }
                        if (rozdzialDoPodsumowania == 1 && lstWPodsumowaniu == null)
                        {
                            lstWPodsumowaniu = dicKlasyfikacja.GroupBy(d => d.Key.Rozdzial);
                        }
                        if (paragrafDoPodsumowania == 1 && lstWPodsumowaniu == null)
                        {
                            lstWPodsumowaniu = dicKlasyfikacja.GroupBy(d => d.Key.Paragraf);
                        }
                        // Grouping with the empty key keeps one order per invoice set, with only
                        // the dominant classification attached.
                        if (lstWPodsumowaniu == null)
                        {
                            lstWPodsumowaniu = dicKlasyfikacja.GroupBy(d => d.Key.PustyString);
                        }
                        foreach (IGrouping<string, KeyValuePair<KlasyfikacjaBudzetowa, FKRDekrety>> grupa in lstWPodsumowaniu)
                        {
                            Infra.XInfra.HBDyspozycjePrzelewu hbdWykonywany;
                            // With one group the original order object is written. With several,
                            // each group gets a clone, so the groups do not overwrite each other's
                            // amount, title and classification.
                            if (lstWPodsumowaniu.Count() == 1)
                            { hbdWykonywany = hbdOryginalny; }
                            else 
                            { 
                                hbdWykonywany = Infra.XInfra.HBDyspozycjePrzelewu.Klonuj(hbdOryginalny);
                            }
          
                            IEnumerable<KeyValuePair<KlasyfikacjaBudzetowa, FKRDekrety>> lstgr = grupa.Select(p=>p);//nowa lista aby bez wpływu na pętlę zewnętrzną
                            Decimal saldoRozlInMAMax;
                            saldoRozlInMAMax = 0;
                            Decimal saldoKwota;
                            saldoKwota = 0;
                            string klasyfRozdz; klasyfRozdz = "";
                            string klasyfPar;  klasyfPar = "";
                            //dodatkowo ustalić termin -jaki maksymalny z rozliczanych faktur
                            DateTime? terminMaks = DateTime.Now;
                            List<string> lstFaktury = new List<string>();
                            // Example with chapter grouping: entries of 100 under R1|P1, 300 under
                            // R1|P2 and 50 under R2|P1. This gives an order for R1 of 400 with
                            // classification R1|P2, and one for R2 of 50 with classification
                            // R2|P1.
                            foreach (KeyValuePair<KlasyfikacjaBudzetowa, FKRDekrety> rdlst in lstgr)
                            {
                                saldoKwota += (Decimal)rdlst.Value.saldoRozlMA;
                                // A strictly greater test keeps the first entry on ties. If no
                                // balance is above zero the classification stays empty, and
                                // DajStrDoBazy then stores an empty string.
                                if (rdlst.Value.saldoRozlMA > saldoRozlInMAMax)
                                {
                                    saldoRozlInMAMax = (Decimal)rdlst.Value.saldoRozlMA;
                                    klasyfRozdz = rdlst.Key.Rozdzial;
                                    klasyfPar = rdlst.Key.Paragraf;
                                }
                                if (rdlst.Value.dekretTermZapl.HasValue
                                     && rdlst.Value.dekretTermZapl.Value > terminMaks.Value)
                                {
                                    terminMaks = rdlst.Value.dekretTermZapl.Value;
                                }
                                // Pair numbers are collected here, and duplicates are removed when
                                // the title is built below.
                                lstFaktury.Add(rdlst.Value.nrPary);
                            }

                            hbdWykonywany.kwota = saldoKwota;
                            hbdWykonywany.kwotaReal = saldoKwota;
                            // The payment date stays the original order's date for every group.
                            hbdWykonywany.terminZaplaty = hbdOryginalny.terminZaplaty;
                            hbdWykonywany.tytulem = String.Join(", ", lstFaktury.Distinct());
                            hbdWykonywany.klasyfikBudzet = KlasyfikacjaBudzetowa.DajStrDoBazy(klasyfRozdz, klasyfPar);
                            // The order for the group is linked to that group's entries only.
                            UzupelnijIDopiszHB(hbdWykonywany, lstgr.Select(p => p.Value).ToList());
                        }

                    }                    
                }
            }            
        }
        /// <summary>
        /// Inserts the order and, only if that gives a number, links every ledger entry to it. A
        /// result of -1 (zero amount or failed insert) returns at once, so no entry is changed.
        /// </summary>
        private void UzupelnijIDopiszHB(HBDyspozycjePrzelewu hbd, List<FKRDekrety> fkrd)
        {
            int nrHBD = DopiszHBDyspozycjePrzelewu(hbd);
            if (nrHBD < 0) { return; }
            FKRDekrety fkRDek;
            foreach (FKRDekrety fkr in fkrd)
            {
                // Each entry is read again from the database by its full key before it is changed,
                // so the saved entry is the stored one and not the passed object.
                fkRDek = FKRDekrety.DajObiekt(fkr.okresO.Value,
                    fkr.rok.Value,
                    fkr.mies.Value,
                    fkr.dowodNr,
                    fkr.nrPozycjiKs.Value,
                    fkr.nrDekretu.Value,
                    fkr.zStrony,
                    fkr.nrPozycjiRozr.Value);
                // nrPrzelewu must be set before DopiszHBPozycjePrzelewu, which reads the order
                // number from the entry when it builds the link row.
                fkRDek.nrPrzelewu = nrHBD.ToString();
                fkRDek.Modyfikuj();
                DopiszHBPozycjePrzelewu(hbd, fkRDek);
            }
        }

        /// <summary>
        /// True when the KP module returns a non-null list with at least one dictionary symbol.
        /// </summary>
        private bool CzySaPlaceNieInfra()
        {
            List<string> lstSySlow = XKP.XKOP.DajLstSyslow();
            return lstSySlow != null && lstSySlow.Count > 0;
        }

        /// <summary>
        /// Checks a 26-digit account number with the IBAN mod-97 rule, after hyphens and spaces are
        /// stripped; any other length is false. The string must not be null, because the stripping
        /// runs outside the try. A non-digit character makes decimal.Parse throw, which the catch
        /// turns into false.
        /// </summary>
        internal bool CzyKontoPoprawne(String nrkontaPL)
        {
            bool czyPoprawny = true;
            nrkontaPL = nrkontaPL.Replace("-", "").Replace(" ", "");
            if (nrkontaPL.Length != 26) { return false; }
            try
            {

                // The 24 digits after the check digits come first, then the fixed block 2521, then
                // the two check digits, giving a 30-digit number.
                string bban = nrkontaPL.Substring(2) + "2521" + nrkontaPL.Substring(0, 2);
                string pierw = bban.Substring(0, 15);
                string drug = bban.Substring(15);
                // A 30-digit number can exceed decimal's range, so the remainder is taken in two
                // steps. The first 15 digits are taken mod 97 and padded to two digits. That
                // remainder is put in front of the last 15 digits and taken mod 97 again. The
                // account is valid when the final remainder is 1.
                czyPoprawny = ((decimal.Parse(((decimal.Parse(pierw) % 97).ToString().PadLeft(2, '0') + drug)) % 97) == 1);
            }
            catch
            {
                czyPoprawny = false;
            }
            return czyPoprawny;
        }

        /// <summary>
        /// Strips hyphens and spaces. A 26-digit number is shown as 2 digits followed by six groups
        /// of 4, for example "12345678901234567890123456" becomes "12 3456 7890 1234 5678 9012
        /// 3456". Any other length is returned stripped but ungrouped.
        /// </summary>
        internal string DajKontoZeSpacjami(String nrkontaPL)
        {
            nrkontaPL = nrkontaPL.Replace("-", "").Replace(" ", "");
            if (nrkontaPL.Length == 26)
            {
               nrkontaPL=string.Format("{0} {1} {2} {3} {4} {5} {6}",
                   nrkontaPL.Substring(0, 2),
                   nrkontaPL.Substring(2,4),
                   nrkontaPL.Substring(6,4),
                   nrkontaPL.Substring(10, 4),
                   nrkontaPL.Substring(14, 4),
                   nrkontaPL.Substring(18,4),
                   nrkontaPL.Substring(22,4)); 
            }
            return nrkontaPL;
        }

        internal string DajKontoBezSpacji(String nrkontaPL)
        {
           nrkontaPL= nrkontaPL.Replace("-", "").Replace(" ", "");
           return nrkontaPL;
        }

        /// <summary>
        /// Returns digits 3 to 10 of a 26-digit account, the bank's 8-digit settlement number. Any
        /// other length gives an empty string.
        /// </summary>
        internal string DajNrBanku(String nrkontaPL)
        {
            nrkontaPL = nrkontaPL.Replace("-", "").Replace(" ", "");
            if (nrkontaPL.Length != 26) { return String.Empty; }
            return nrkontaPL.Substring(2, 8);
        }


        /// <summary>
        /// Rebuilds the dictionary from ds.HBParGlob, keyed by parameter symbol, and stores it in
        /// dicParametry. ds must already be loaded; ToDictionary throws if a symbol appears twice.
        /// </summary>
        private Dictionary<string, HBParGlob> DajDicParametry()
        {
               dicParametry  = ds.HBParGlob.AsEnumerable().ToDictionary(
                  rw => rw.SyParam,rw => HBParGlob.DataRow2HBParGlob(rw));
            return dicParametry;
        }

        /// <summary>
        /// Builds the dictionary only on first use. Later calls keep that dictionary even after
        /// OdswiezDS reloads ds, unless the DicParametry property is read in between. A missing
        /// symbol leaves pm null, so reading tekstParam throws and the catch returns an empty
        /// string.
        /// </summary>
        internal string DajWartoscParametru(String syParam)
        {
            if (dicParametry == null) { DajDicParametry(); };
            try
            {
                HBParGlob pm;
                dicParametry.TryGetValue(syParam, out pm);
                return pm.tekstParam;
            }
            catch { return String.Empty;}
        }


        /// <summary>
        /// True only when the parameter text equals "True" in any letter case. A missing or empty
        /// parameter gives false.
        /// </summary>
        internal bool DajWartoscParametruBool(String syParam)
        {
            try
            {
                return DajWartoscParametru(syParam).
                    Equals(Boolean.TrueString, StringComparison.InvariantCultureIgnoreCase);
               
            }
            catch { return false; }
        }


        /// <summary>
        /// Builds an order from plain values and inserts it. A zero amount returns -1 and writes
        /// nothing. Otherwise it returns the new order number, or -1 if the insert fails.
        /// </summary>
        public int DopiszHBDyspozycjePrzelewu(string system, string sySlow, string syKth, string kontoNasze,
            string bankNasz, string kontoKth, string kthBank, decimal kwota, DateTime terminZapl, string tytulem, string kodProgWys,
            string klasyfikacjaBudzetowa, string dokument="")
        {
            // Only exactly zero is refused here; negative amounts are passed on.
            if (kwota == 0) { return -1; }
            Infra.XInfra.HBDyspozycjePrzelewu hbd = new Infra.XInfra.HBDyspozycjePrzelewu();
            hbd.okresO = okres.okresO;
            hbd.system = system;
            hbd.sySlow = sySlow;
            hbd.syKth = syKth;
            hbd.kontoNasze = kontoNasze;
            hbd.bankNasz = bankNasz;
            hbd.kontoKth = kontoKth;
            hbd.kthBank = kthBank;
            hbd.kwota = hbd.kwotaReal = kwota;
            hbd.terminZaplaty = terminZapl;
            hbd.tytulem = tytulem;
            hbd.kodProgWys = kodProgWys;
            hbd.klasyfikBudzet = klasyfikacjaBudzetowa;
            hbd.nrDokumentu = dokument;
            return DopiszHBDyspozycjePrzelewu(hbd);//funkcja poniżej zwraca Nr przelewu
        }

        /// <summary>
        /// Completes and inserts an order. It takes the next order number for the period and
        /// system, and marks the order unsent and not exported. It pads the payee symbol to the
        /// dictionary's length, flags a wrong account and stamps the operator and time. It also
        /// shortens the bank names and fills unset optional fields with defaults. It returns the
        /// new order number.
        /// </summary>
        internal int DopiszHBDyspozycjePrzelewu(Infra.XInfra.HBDyspozycjePrzelewu hbd)
        {
            //najpierw ustalenie kolejnego nr przelewu
            hbd.nrPrzelewu = Infra.XInfra.HBDyspozycjePrzelewu.DajNrKolejnyPrzelewu(hbd.okresO.Value, hbd.system);
            // status false keeps the order among the unsent ones, which is what DajNieprzekazane
            // loads for the dispatch form.
            hbd.status = false;
            XNagObEw nOb = XNagObEw.DajXNagObEw(hbd.sySlow);
            // Pads the payee symbol with zeros to the dictionary's symbol length, as the employee
            // branch of UzupelnijHBDyspozycje does for display.
            hbd.syKth = hbd.syKth.Trim().PadLeft(nOb.dlSymbUzyt.Value, '0');
            hbd.nrWysylki = 0;
            hbd.wskFK = false;
            // kontoKth must not be null here, because CzyKontoPoprawne strips it before its try.
            hbd.kontoBledne = !CzyKontoPoprawne(hbd.kontoKth);
            hbd.dataWyst = DateTime.Now;
            hbd.operDysp = upr.Login;
            hbd.dataCzasDysp = DateTime.Now;
            hbd.operWysylki = "";
            // Padding to 31 characters and removing from index 30 keeps the first 30 characters
            // for any length, without Remove throwing on short names.
            hbd.bankNasz = hbd.bankNasz.PadRight(31).Remove(30).Trim();
            hbd.kthBank = hbd.kthBank.PadRight(31).Remove(30).Trim();
            // Unset flags, document number and net and VAT amounts get false, an empty string or
            // zero, so the stored record has no nulls in these fields.
            if (!hbd.skopiowany.HasValue) { hbd.skopiowany = false; }
            if (!hbd.wskSP.HasValue) { hbd.wskSP = false; }
            if (hbd.nrDokumentu == null) { hbd.nrDokumentu = ""; }
            if (!hbd.kwotaNetto.HasValue) { hbd.kwotaNetto = 0; }
            if (!hbd.kwotaVAT.HasValue) { hbd.kwotaVAT = 0; }
            // A failed insert shows a dialog and returns -1, as for an order that was not written.
            try { hbd.Dopisz(); }
            catch (Exception exi) { Infra.Standardy.OknaDialogowe.DodawanieNiePowiodloSie(null, exi); return -1; };
            return hbd.nrPrzelewu.Value;
        }

        /// <summary>
        /// Inserts the link row between the order and one ledger entry. The entry's nrPrzelewu must
        /// already hold the new order number.
        /// </summary>
        internal void DopiszHBPozycjePrzelewu(Infra.XInfra.HBDyspozycjePrzelewu hbd, FKRDekrety fkr)
        {
            new Infra.XInfra.HBPozycjePrzelewu(hbd.system, hbd.okresO, fkr.nrPrzelewu, fkr.okresO, fkr.rok, fkr.mies,
                    fkr.dowodNr, fkr.nrPozycjiKs, fkr.nrDekretu, fkr.zStrony, fkr.nrPozycjiRozr, "", null).Dopisz();
        }
        /// <summary>
        /// Saves changes to an existing order. Its number, status and dispatch fields are kept as
        /// they are. Bank names go through Left(30), and unset optional fields get the same
        /// defaults as on insert.
        /// </summary>
        internal void ModyfikujHBDyspozycjePrzelewu(Infra.XInfra.HBDyspozycjePrzelewu hbd)
        {
            hbd.bankNasz = hbd.bankNasz.Left(30);
            hbd.kthBank = hbd.kthBank.Left(30);
            if (!hbd.skopiowany.HasValue) { hbd.skopiowany = false; };
            if (!hbd.wskSP.HasValue) { hbd.wskSP = false; };
            if (hbd.nrDokumentu == null) { hbd.nrDokumentu = ""; };
            if (!hbd.kwotaNetto.HasValue) { hbd.kwotaNetto = 0; };
            if (!hbd.kwotaVAT.HasValue) { hbd.kwotaVAT = 0; };
            hbd.Modyfikuj();
        }


        public Infra.XInfra.HBDyspozycjePrzelewu DajObiektPrzelewu(int okresO, string system,int nrPrzelewu)
        {
            return Infra.XInfra.HBDyspozycjePrzelewu.DajObiekt(okresO, system, nrPrzelewu);
        }

        /// <summary>
        /// The order's status is true once EksportujHB has marked it as sent.
        /// </summary>
        public bool CzyPrzelewZrealizowany(Infra.XInfra.HBDyspozycjePrzelewu przelew)
        {
            return przelew.status.Value;
        }

        /// <summary>
        /// Deletes one order inside one database transaction. For FK orders, each linked ledger
        /// entry is cleared (order number "0", flag false) and its link row is deleted. For KP
        /// orders, the payroll payouts are withdrawn, but only when the payee symbol is numeric and
        /// a payment date is set. The order itself is deleted last.
        /// </summary>
        public void UsunHBDyspozycjePrzelewu(Infra.XInfra.HBDyspozycjePrzelewu hbd)
        {
            using (Infra.XInfra.Wspolne.ITransakcjaBD trans = new Infra.XInfra.Wspolne.TransakcjaBDDostepBd(upr.DajDostepBd()))
            {
                if (hbd.system == "NFK")
                {
                    List<HBPozycjePrzelewu> LstHbp = HBPozycjePrzelewu.DajPozycjeSystemNrPrzelewu("NFK",
                        hbd.okresO.Value, hbd.nrPrzelewu.Value);
                    if (LstHbp != null && LstHbp.Count > 0)
                    {
                        FKRDekrety fkr;
                        foreach (HBPozycjePrzelewu hbp in LstHbp)
                        {
                            fkr = FKRDekrety.DajObiekt(hbp.okresOFK, hbp.rokFK, hbp.miesFK, hbp.dowodNr, hbp.nrPozycjiKs, hbp.nrDekretu, hbp.zStrony, hbp.nrPozycjiRozr);
                            // A linked entry that no longer exists is skipped, but its link row is
                            // still deleted.
                            if (fkr != null) { fkr.nrPrzelewu = "0"; fkr.wskPrzelewu = false; fkr.Modyfikuj(); };
                            hbp.Usun();
                        }
                    }
                }
                else if (hbd.system == "NKP")
                {
                    int nrPracownika;
                    if (int.TryParse(hbd.syKth, out nrPracownika) && hbd.terminZaplaty.HasValue)
                    {
                        new Infra.XInfra.Refleksja.CntrlRefleksja(upr, okres).WycofajKPWyplatyPrzelewy(hbd.okresO.Value, hbd.nrPrzelewu.Value);
                    }
                }
                // ZatwierdzPrzyDispose is reached only when every step above succeeded; an
                // exception skips it before the transaction is disposed.
                hbd.Usun();
                trans.ZatwierdzPrzyDispose();               
            }
        }

        /// <summary>
        /// Returns the first bank record of the employee, or null when there is none.
        /// </summary>
        internal XKP.XKOPBank SzukajXKOPBank(string sySlow, int nrEwid)
        {
            XKP.XKOPBank rez = null;
            DataTable dt = XKP.XKOPBank.DajZapisyOsoby(sySlow, nrEwid);
            if (dt.Rows.Count > 0)
            {
                rez = XKP.XKOPBank.DataRow2XKOPBank(dt.Rows[0]);
            }
            return rez;
        }

        /// <summary>
        /// True when any bank record of the employee has exactly this account string. Spaces and
        /// formatting must match, because no normalising is done. An empty account or an employee
        /// without records gives false.
        /// </summary>
        internal bool CzyKontoPracownika(string sySlow, int nrEwid, string kontobankowe)
        {
            if (string.IsNullOrEmpty(kontobankowe)) { return false; }
            DataTable dt = XKP.XKOPBank.DajZapisyOsoby(sySlow, nrEwid);
            if (dt.Rows.Count == 0) { return false; }
            IEnumerable<XKP.XKOPBank> dziRachNr = dt.AsEnumerable().Select(rw => XKP.XKOPBank.DataRow2XKOPBank(rw)).ToList().Where(l => l.rachunek == kontobankowe);
            return dziRachNr != null && dziRachNr.Count() > 0;
        }

        /// <summary>
        /// Exports the ticked rows of ds to a file in the format set for our account. It returns
        /// true when at least one order was written, and then marks every still-ticked row as sent.
        /// With no ticked row it returns false at once. On an exception it may restore the previous
        /// dispatch number and then rethrows.
        /// </summary>
        internal bool EksportujHB(XKontaBankowe xkonto, DSDysponowaniePrzelewow ds, string folderExp)
        {
            if (ds.HBDyspozycjePrzelewu.Where(rw => rw.Zaznaczony).Count() <= 0) { return false; }
            bool OdfiltrowanoWszystkie = false;
            int iloscDokumentow = 0;
            // The first ticked row's current dispatch number is kept, so the catch can put it back
            // if the reservation below changed it.
            DSDysponowaniePrzelewow.HBDyspozycjePrzelewuRow pierwszyZaznaczony = ds.HBDyspozycjePrzelewu.Where(rw => rw.Zaznaczony).First();
            int nrWysylki = pierwszyZaznaczony.NrWysylki;
            int nrWysylkiAktual = nrWysylki;
            List<DSDysponowaniePrzelewow.HBDyspozycjePrzelewuRow> lstHbdwys = new List<DSDysponowaniePrzelewow.HBDyspozycjePrzelewuRow>();//lista tych które potwierdzamy dla transakcji
            try
            {
                // The next dispatch number is reserved through the first ticked order, and the
                // writers use it in file names.
                nrWysylkiAktual = Infra.XInfra.HBDyspozycjePrzelewu.DajNrKolejnyWysylkiZRezerwacja(pierwszyZaznaczony.OkresO,
                    pierwszyZaznaczony.System,
                    pierwszyZaznaczony.NrPrzelewu);
                // With cumulation on, one payee account may get one summed transfer per run. With
                // it off, zero-amount ticked rows are just unticked.
                bool czySumowac = DajWartoscParametruBool("75KumulujPrzyWysylce");
                if (czySumowac)
                {
                    // Cumulation groups the ticked rows by payee account. Rows of another
                    // system with the same account are left as they are.
                    List<string> lstKonto = ds.HBDyspozycjePrzelewu.Select(r => r.KontoKth).ToList().Distinct().Select(r => r).ToList();
                    foreach (string konto in lstKonto)
                    {
                        List<DSDysponowaniePrzelewow.HBDyspozycjePrzelewuRow> lstRowsPrzelew = ds.HBDyspozycjePrzelewu.Select(r => r).ToList().Where(r => r.KontoKth == konto && r.Zaznaczony).ToList();
                        if (lstRowsPrzelew.Count() > 1)
                        {
                            List<string> lstTytuly = new List<string>();
                            int cntrIter = 0;
                            foreach (DSDysponowaniePrzelewow.HBDyspozycjePrzelewuRow hw in lstRowsPrzelew)
                            {
                                if (hw.System == lstRowsPrzelew[0].System)
                                {
                                    lstTytuly.Add(hw.Tytulem);
                                    if (cntrIter++ == 0)
                                    {
                                        // The first row gets the total of the ticked rows of
                                        // its own system for this account. The other same-system
                                        // rows are set to 0, so the exporters skip them.
                                        hw.Kwota = lstRowsPrzelew.Where(r => r.System == hw.System).Sum(r => r.Kwota);
                                    }
                                    else
                                    {
                                        hw.Kwota = 0;
                                    }
                                }
                            }
                            lstRowsPrzelew[0].Tytulem = string.Join(" ", lstTytuly);
                        }
                    }
                    ds.HBDyspozycjePrzelewu.AcceptChanges();
                }
                // Without cumulation, a ticked zero-amount row is unticked here, so it is neither
                // exported nor marked as sent.
                if (!czySumowac)
                {
                    foreach (DSDysponowaniePrzelewow.HBDyspozycjePrzelewuRow hw in ds.HBDyspozycjePrzelewu)
                    {
                        if (!hw.IsZaznaczonyNull() && hw.Zaznaczony == true)
                        {
                            if (hw.Kwota == 0) { hw.Zaznaczony = false; };
                        }
                    }
                }

                // The account's program code picks the file format. An unknown code writes
                // nothing, so the count stays 0 and the method returns false.
                string hbpr = xkonto.hBProgram.ToUpper();
                bool czyINFRATytul = DajWartoscParametruBool("010TytulPrzelewu");
                switch (hbpr)
                {
                    case "HBBZWBK":
                        iloscDokumentow = EksportHBProgram_Santander(ds, xkonto, folderExp, nrWysylkiAktual, czyINFRATytul);
                        break;
                    case "HBVIDEOTEL":
                        iloscDokumentow = EksportHBProgram_VIDEOTEL(ds, xkonto, folderExp, nrWysylkiAktual);
                        break;
                    case "HBCITIDIRECT":
                        iloscDokumentow = EksportHBProgram_CITIDIRECT(ds, xkonto, folderExp, nrWysylkiAktual);
                        break;
                    case "HBELIXIROM":
                        iloscDokumentow = EksportHBProgram_ELIXIROM(ds, xkonto, folderExp, nrWysylkiAktual, czyINFRATytul);
                        break;
                    case "HBELIXIROM_BGK":
                        iloscDokumentow = EksportHBProgram_ELIXIROM_BGK(ds, xkonto, folderExp, nrWysylkiAktual, czyINFRATytul);
                        break;
                    case "HBPAIN001":
                        iloscDokumentow = EksportHBProgram_PAIN001(ds, xkonto, folderExp, nrWysylkiAktual, czyINFRATytul);
                        break;
                }
                // The writers return 0 when the user declines to overwrite a file or nothing
                // qualifies, so orders are marked as sent only after a real write.
                OdfiltrowanoWszystkie = (iloscDokumentow > 0);

                if (OdfiltrowanoWszystkie)
                {
                    // Every still-ticked row is marked sent with the reserved dispatch number.
                    // With cumulation on, this includes the rows whose amount was folded into the
                    // first row of their account.
                    var lstRowsHB = ds.HBDyspozycjePrzelewu.Where(rw => rw.Zaznaczony);

                    var okresOFK = lstRowsHB.ElementAt(0).OkresO;
                    foreach (DSDysponowaniePrzelewow.HBDyspozycjePrzelewuRow gRow in lstRowsHB)
                    {
                        Infra.XInfra.HBDyspozycjePrzelewu hbd = Infra.XInfra.HBDyspozycjePrzelewu.DataRow2HBDyspozycjePrzelewu(gRow);
                        hbd.status = true;
                        hbd.operWysylki = upr.Login;
                        hbd.dataCzasWysylki = DateTime.Now;
                        hbd.nrWysylki = nrWysylkiAktual;
                        hbd.Modyfikuj();
                        lstHbdwys.Add(gRow);
                        // For FK orders every linked ledger entry gets its transfer flag set, so
                        // the entry is known to be paid by a sent order.
                        if (hbd.system == "NFK")
                        {
                            FKRDekrety fkr;
                            List<HBPozycjePrzelewu> LstHbp = HBPozycjePrzelewu.DajPozycjeSystemNrPrzelewu("NFK",
                                        hbd.okresO.Value, hbd.nrPrzelewu.Value);
                            if (LstHbp != null && LstHbp.Count > 0)
                            {
                                foreach (HBPozycjePrzelewu hbp in LstHbp)
                                {
                                    fkr = FKRDekrety.DajObiekt(hbp.okresOFK, hbp.rokFK, hbp.miesFK,
                                        hbp.dowodNr, hbp.nrPozycjiKs, hbp.nrDekretu, hbp.zStrony, hbp.nrPozycjiRozr);
                                    if (fkr != null) { fkr.wskPrzelewu = true; fkr.Modyfikuj(); };
                                }
                            }
                        }
                    }
                    MessageBox.Show("Wygenerowano przelewów:  " + iloscDokumentow.ToString(), "Eksport przelewów",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch
            {
                // If the first ticked order was not yet marked as sent and its dispatch number was
                // changed by the reservation, the old number is written back before the exception
                // is rethrown.
                if (!lstHbdwys.Contains(pierwszyZaznaczony))
                {
                    if (nrWysylkiAktual != nrWysylki)
                    {
                        Infra.XInfra.HBDyspozycjePrzelewu.UstawNrWysylki(pierwszyZaznaczony.OkresO, pierwszyZaznaczony.System, pierwszyZaznaczony.NrPrzelewu, nrWysylki);
                    }
                }
                throw;
            }
            return OdfiltrowanoWszystkie;
        }
        /// <summary>
        /// Przygotowanie pliku wymiany z systemem płatności PKO Bank Transfer (Elixirom).
        /// </summary>
        /// <param name="ds">Tabela przelewów, do wyeksportowania.</param>
        /// <param name="folderExp">Ścieżka do wyeksportowanego pliku.</param>
        /// <param name="nrWysylki">The nr wysylki.</param>
        /// <param name="czyINFRA_NRwTresci">Flaga wskazuje, czy identyfikator przelewu jest podawany w tytule przelewu.</param>
        /// <returns>Liczba wyeksportowanych przelewów</returns>
        private int EksportHBProgram_ELIXIROM(DSDysponowaniePrzelewow ds,
            XKontaBankowe xkonto, string folderExp, int nrWysylki,bool czyINFRA_NRwTresci)
        {
            // With parameter 02NazwaPliku true, the file is named from the three-digit dispatch
            // number, today's date and our account, for example dispatch 7 gives a name starting
            // "007_". Otherwise it is just "<account>.TXT", which each dispatch overwrites.
            string lokalizacjaPliku = Path.Combine(folderExp, nrWysylki.ToString("000") + "_" + DateTime.Today.ToStringRRRR_mm_DD() + "_" + xkonto.nrKonta + ".TXT");
            string lokalizacjaPliku2 = Path.Combine(folderExp, xkonto.nrKonta + ".TXT");
            bool czyfolderDomyslny = DajWartoscParametruBool("02NazwaPliku");
            if(!czyfolderDomyslny) { lokalizacjaPliku = lokalizacjaPliku2;}
            StreamWriter tekstPiszacy;
            int iloscDokumentow = 0;
            string konto, jakNazwa, strzero;
            // If the file exists, the user must confirm overwriting it; a refusal returns 0, so
            // EksportujHB marks nothing.
            if (File.Exists(lokalizacjaPliku))
            {
                if (MessageBox.Show("Plik wymiany istnieje, kontynuacja spowoduje usunięcie tych danych. Czy kontynuować?",
                        "Plik istnieje", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    return 0;
                }
            }

            // The splash is created before the try block and closed both on return and in the
            // catch.
            SplashDialog splash = new SplashDialog("Generowanie przelewów", "Trwa generowanie przelewów");

            try
            {

                if (ds.HBDyspozycjePrzelewu.Count > 0)
                {
                    EnumerableRowCollection<DSDysponowaniePrzelewow.HBDyspozycjePrzelewuRow> rwsb;
                    // Only ticked rows are written; the overwrite prompt and the splash are
                    // skipped when none are ticked.
                    rwsb = ds.HBDyspozycjePrzelewu.Where(s => s.Zaznaczony);

                    if (rwsb.Count() > 0)
                    {
                        splash.Show();
                        // The payer's name and address come from the firm record of the first
                        // ticked row's period, and the same values are used for every line.
                        XFirmaCechy xfc = XFirmaCechy.DajObiektAktywny(rwsb.ElementAt(0).OkresO, "XFC");
                        konto = "";
                        jakNazwa = XSlMiast.DajDaneMiejscowosci(xfc.idMiejscowosc.Value).NazwaMiasta;

                        // The file is rewritten from scratch, in the system's default code page.
                        using (tekstPiszacy = new System.IO.StreamWriter(lokalizacjaPliku, false, Encoding.Default))
                        {
                            Infra.XInfra.HBDyspozycjePrzelewu hbd;
                            foreach (DataRow rw in rwsb)
                            {
                                hbd = Infra.XInfra.HBDyspozycjePrzelewu.DataRow2HBDyspozycjePrzelewu(rw);
                                // Zero-amount rows are the ones emptied by cumulation; they are
                                // skipped and not counted.
                                if (hbd.kwota == 0) { continue; }
                                {
                                    iloscDokumentow++;
                                    //Each Cover Transfer order contains fields below in following order:
                                    // 110,<Date of order execution (YYYYMMDD)>,<Amount of the order in cents>,
                                    // <Debit SubAccount (which in fact means the first 8 digits of the account number)>,
                                    // <Debit AccountNumber (all 26 digits of the account number)>,
                                    // "<Credit AccountNumber (all 26 digits of the account number)>,
                                    // "<Description of the payer (max. 35 characters in each line)>,
                                    // "<Description of the payee (max. 35 characters in each line)>"
                                    StringBuilder rstr = new StringBuilder();
                                    rstr.Clear();
                                    rstr.Append("110,");
                                    // The execution date is the later of today and the payment
                                    // date. If that falls on a Saturday or Sunday, it becomes
                                    // today instead. For example, a payment date on a coming
                                    // Saturday is sent as today.
                                    DateTime dtHbDyspozycja = DateTime.Today;
                                    if (hbd.terminZaplaty.HasValue && hbd.terminZaplaty.Value > dtHbDyspozycja)
                                    { dtHbDyspozycja = hbd.terminZaplaty.Value; };
                                    if ((int)dtHbDyspozycja.DayOfWeek == 0 || dtHbDyspozycja.DayOfWeek == DayOfWeek.Saturday) { dtHbDyspozycja = DateTime.Today; }
                                    rstr.AppendFormat("{0}{1}{2},",
                                         dtHbDyspozycja.Year, dtHbDyspozycja.Month.ToString().PadLeft(2, '0'),
                                         dtHbDyspozycja.Day.ToString().PadLeft(2, '0'));

                                    // The amount is written in cents by removing the decimal
                                    // separator, for example 123.45 becomes 12345.
                                    rstr.AppendFormat("{0},", hbd.kwota.Value.ToString().Replace(",", "").Replace(".", ""));
                                    // Characters 3 to 10 of our unspaced account are the bank
                                    // number field, followed by a fixed 0.
                                    rstr.AppendFormat("{0},0,", hbd.kontoNasze.Replace(" ", "").Substring(2, 8));
                                    rstr.AppendFormat("\"{0}\",", hbd.kontoNasze.Replace(" ", ""));
                                    rstr.AppendFormat("\"{0}\",", hbd.kontoKth.Replace(" ", ""));
                                    // The payer block joins both firm name lines, street with
                                    // house number, and postcode with city, using bars, with
                                    // quotes removed from the names.
                                    rstr.AppendFormat("\"{0}|{1}|{2} {3}|{4} {5}\",", xfc.naFirmy1.Replace("\"", ""),
                                                    xfc.naFirmy2.Replace("\"", ""), xfc.ulica, xfc.nrDomu, xfc.kodPoczt, jakNazwa);

                                    // Only the second name part is padded to 70, so the joined
                                    // text is always at least 70 characters and both 35-character
                                    // cuts are safe. For example "ABC" plus an empty second part
                                    // gives "ABC" and an empty second line.
                                    konto = rw["NazwaKTH1"].ToString().Trim() + rw["NazwaKTH2"].ToString().Trim().PadRight(70);
                                    rstr.AppendFormat("\"{0}|{1}|", konto.Substring(0, 35).Trim(), konto.Substring(35, 35).Trim());
                                    // Each address part is padded to 50 so the 35-character cut
                                    // cannot fail, and longer addresses are cut at 35.
                                    konto = rw["AdresKTH1"].ToString().PadRight(50).Substring(0, 35).Trim();
                                    rstr.AppendFormat("{0}|", konto);

                                    konto = rw["AdresKTH2"].ToString().PadRight(50).Substring(0, 35).Trim();
                                    rstr.AppendFormat("{0}\",0,",konto);
                                    rstr.AppendFormat("{0},",hbd.kontoKth.Replace(" ", "").Substring(2, 8));
                                    // The title is padded to 105 and written as three 35-character
                                    // lines; anything past 105 characters is dropped.
                                    konto = hbd.tytulem.PadRight(105);
                                    strzero = "";
                                    // The payee's tax number is read from the counterparty
                                    // dictionary for every system except NKP, with hyphens and
                                    // spaces removed.
                                    if (hbd.system != "NKP")
                                    {
                                      strzero = XSlKth.DajObiekt(hbd.sySlow, hbd.syKth).nIP;
                                      strzero=strzero.Replace("-", "").Replace(" ", "");
                                    }
                                    // A normal transfer gets the three title lines, the optional
                                    // INFRA marker with system, order number, dictionary and payee
                                    // symbols, and type code 51. A split payment gets the VAT, tax
                                    // number, invoice and text fields and type code 53.
                                    if (!hbd.wskSP.GetValueOrDefault(false))
                                    {
                                        rstr.AppendFormat("\"{0}|{1}|{2}|", konto.Substring(0, 35).Trim(), konto.Substring(35, 35).Trim(), konto.Substring(70, 35).Trim());
                                        if (czyINFRA_NRwTresci) 
                                        { rstr.AppendFormat(":INFRA::{0}::{1}::{2}::{3}\",\"\",\"\",\"{4}\"", hbd.system, hbd.nrPrzelewu.ToString(), hbd.sySlow, hbd.syKth, "51"); }
                                        else { rstr.Append("\",\"\",\"\",\"51\""); }
                                        //51 kod dla zwykłego przelewu
                                    }
                                    else {
                                        rstr.AppendFormat("\"/VAT/{0}|/IDC/{1}|/INV/{2}|/TXT/{3}", hbd.kwotaVAT.Value.ToString("F2").Replace(".", ","), strzero, hbd.nrDokumentu, konto.Left(33).Trim());
                                        rstr.Append("\",\"\",\"\",\"53\"");
                                    }
                                    // A non-empty tax number is appended as one more quoted field,
                                    // cut to 16 characters.
                                    if (strzero != "") { rstr.Append(",\"" + strzero.Left(16) + "\""); }                                     
                                    tekstPiszacy.WriteLine(rstr.ToString());
                                }
                            }
                            tekstPiszacy.Close();
                        }
                        splash.Close();
                        return iloscDokumentow;
                    }
                }
                return 0;
            }
            catch (Exception exi)
            {
                splash.Close();
                try
                {
                    // Any error removes the part-written file, shows the message and rethrows, so
                    // EksportujHB can restore the dispatch number.
                    if (File.Exists(lokalizacjaPliku)) { File.Delete(lokalizacjaPliku); }
                }
                catch { };
                MessageBox.Show(exi.Message.ToString());
                throw ;
            }
        }

        /// <summary>
        /// Przygotowanie pliku wymiany dla rachunku  w Banku Gospodarstwa Krajowego (Elixirom).
        /// </summary>
        /// <param name="ds">Tabela przelewów, do wyeksportowania.</param>
        /// <param name="folderExp">Ścieżka do wyeksportowanego pliku.</param>
        /// <param name="nrWysylki">The nr wysylki.</param>
        /// <param name="czyINFRA_NRwTresci">Flaga wskazuje, czy identyfikator przelewu jest podawany w tytule przelewu.</param>
        /// <returns>Liczba przelewów wygenerowanych z pominięciem przelewów o zerowej kwocie.</returns>
        private int EksportHBProgram_ELIXIROM_BGK(DSDysponowaniePrzelewow ds,
            XKontaBankowe xkonto, string folderExp, int nrWysylki, bool czyINFRA_NRwTresci)
        {
            // Same file naming, overwrite prompt, date rule, amount in cents and field order as
            // EksportHBProgram_ELIXIROM, writing the same .TXT name.
            string lokalizacjaPliku = Path.Combine(folderExp, nrWysylki.ToString("000") + "_" + DateTime.Today.ToStringRRRR_mm_DD() + "_" + xkonto.nrKonta + ".TXT");
            string lokalizacjaPliku2 = Path.Combine(folderExp, xkonto.nrKonta + ".TXT");
            bool czyfolderDomyslny = DajWartoscParametruBool("02NazwaPliku");
            if (!czyfolderDomyslny) { lokalizacjaPliku = lokalizacjaPliku2; }
            StreamWriter tekstPiszacy;
            int iloscDokumentow = 0;
            string konto, jakNazwa, strzero;
            if (File.Exists(lokalizacjaPliku))
            {
                if (MessageBox.Show("Plik wymiany istnieje, kontynuacja spowoduje usunięcie tych danych. Czy kontynuować?",
                        "Plik istnieje", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    return 0;
                }
            }

            SplashDialog splash = new SplashDialog("Generowanie przelewów", "Trwa generowanie przelewów");

            try
            {

                if (ds.HBDyspozycjePrzelewu.Count > 0)
                {
                    EnumerableRowCollection<DSDysponowaniePrzelewow.HBDyspozycjePrzelewuRow> rwsb;
                    rwsb = ds.HBDyspozycjePrzelewu.Where(s => s.Zaznaczony);

                    if (rwsb.Count() > 0)
                    {
                        splash.Show();
                        XFirmaCechy xfc = XFirmaCechy.DajObiektAktywny(rwsb.ElementAt(0).OkresO, "XFC");
                        konto = "";
                        jakNazwa = XSlMiast.DajDaneMiejscowosci(xfc.idMiejscowosc.Value).NazwaMiasta;

                        using (tekstPiszacy = new System.IO.StreamWriter(lokalizacjaPliku, false, Encoding.Default))
                        {
                            Infra.XInfra.HBDyspozycjePrzelewu hbd;
                            foreach (DataRow rw in rwsb)
                            {
                                hbd = Infra.XInfra.HBDyspozycjePrzelewu.DataRow2HBDyspozycjePrzelewu(rw);
                                // As in the other Elixir writer, zero amounts are rows emptied by
                                // cumulation and are not counted.
                                if (hbd.kwota == 0) { continue; }//dla skumulowanych
                                {
                                    iloscDokumentow++;
                                    //Each Cover Transfer order contains fields below in following order:
                                    // 110,<Date of order execution (YYYYMMDD)>,<Amount of the order in cents>,
                                    // <Debit SubAccount (which in fact means the first 8 digits of the account number)>,
                                    // <Debit AccountNumber (all 26 digits of the account number)>,
                                    // "<Credit AccountNumber (all 26 digits of the account number)>,
                                    // "<Description of the payer (max. 35 characters in each line)>,
                                    // "<Description of the payee (max. 35 characters in each line)>"
                                    StringBuilder rstr = new StringBuilder();
                                    rstr.Clear();
                                    rstr.Append("110,");
                                    DateTime dtHbDyspozycja = DateTime.Today;
                                    if (hbd.terminZaplaty.HasValue && hbd.terminZaplaty.Value > dtHbDyspozycja)
                                    { dtHbDyspozycja = hbd.terminZaplaty.Value; };
                                    if ((int)dtHbDyspozycja.DayOfWeek == 0 || dtHbDyspozycja.DayOfWeek == DayOfWeek.Saturday) { dtHbDyspozycja = DateTime.Today; }
                                    rstr.AppendFormat("{0}{1}{2},",
                                         dtHbDyspozycja.Year, dtHbDyspozycja.Month.ToString().PadLeft(2, '0'),
                                         dtHbDyspozycja.Day.ToString().PadLeft(2, '0'));

                                    rstr.AppendFormat("{0},", hbd.kwota.Value.ToString().Replace(",", "").Replace(".", ""));
                                    rstr.AppendFormat("{0},0,", hbd.kontoNasze.Replace(" ", "").Substring(2, 8));
                                    rstr.AppendFormat("\"{0}\",", hbd.kontoNasze.Replace(" ", ""));
                                    rstr.AppendFormat("\"{0}\",", hbd.kontoKth.Replace(" ", ""));
                                    rstr.AppendFormat("\"{0}|{1}|{2} {3}|{4} {5}\",", xfc.naFirmy1.Replace("\"", ""),
                                                    xfc.naFirmy2.Replace("\"", ""), xfc.ulica, xfc.nrDomu, xfc.kodPoczt, jakNazwa);

                                    konto = rw["NazwaKTH1"].ToString().Trim() + rw["NazwaKTH2"].ToString().Trim().PadRight(70);
                                    rstr.AppendFormat("\"{0}|{1}|", konto.Substring(0, 35).Trim(), konto.Substring(35, 35).Trim());
                                    konto = rw["AdresKTH1"].ToString().PadRight(50).Substring(0, 35).Trim();
                                    rstr.AppendFormat("{0}|", konto);

                                    konto = rw["AdresKTH2"].ToString().PadRight(50).Substring(0, 35).Trim();
                                    rstr.AppendFormat("{0}\",0,", konto);
                                    rstr.AppendFormat("{0},", hbd.kontoKth.Replace(" ", "").Substring(2, 8));
                                    konto = hbd.tytulem.PadRight(105);
                                    strzero = "";
                                    if (hbd.system != "NKP")
                                    {
                                        strzero = XSlKth.DajObiekt(hbd.sySlow, hbd.syKth).nIP;
                                        strzero = strzero.Replace("-", "").Replace(" ", "");
                                    }
                                    if (!hbd.wskSP.GetValueOrDefault(false))
                                    {
                                        rstr.AppendFormat("\"{0}|{1}|{2}|", konto.Substring(0, 35).Trim(), konto.Substring(35, 35).Trim(), konto.Substring(70, 35).Trim());
                                        if (czyINFRA_NRwTresci) 
                                        { rstr.AppendFormat(":INFRA::{0}::{1}::{2}::{3}\",\"\",\"\",\"{4}\"", hbd.system, hbd.nrPrzelewu.ToString(), hbd.sySlow, hbd.syKth, "51"); }
                                        else { rstr.Append("\",\"\",\"\",\"51\""); }
                                        //51 kod dla zwykłego przelewu
                                    }
                                    else
                                    {
                                        // The split-payment field has the same parts as in the
                                        // other Elixir writer, but the bars sit after the tax
                                        // number and after the invoice-number tag, so the two
                                        // formats are not interchangeable.
                                        rstr.AppendFormat("\"/VAT/{0}/IDC/{1}/INV/|{2}/TXT/|{3}", hbd.kwotaVAT.Value.ToString("F2").Replace(".", ","), strzero, hbd.nrDokumentu, konto.Left(33).Trim());
                                        rstr.Append("\",\"\",\"\",\"53\"");
                                    }
                                    if (strzero != "") { rstr.Append(",\"" + strzero.Left(16) + "\""); }
                                    tekstPiszacy.WriteLine(rstr.ToString());
                                }
                            }
                            tekstPiszacy.Close();
                        }
                        splash.Close();
                        return iloscDokumentow;
                    }
                }
                return 0;
            }
            catch (Exception exi)
            {
                try
                {
                    if (File.Exists(lokalizacjaPliku)) { File.Delete(lokalizacjaPliku); }
                }
                catch { };
                splash.Close();
                MessageBox.Show(exi.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Writes a bar-separated file: a header line, then one line per non-zero ticked order.
        /// Each line holds the type (1 normal, 6 split payment), both accounts, name, address,
        /// amount, title and payment date.
        /// </summary>
        private int EksportHBProgram_Santander(DSDysponowaniePrzelewow ds, XKontaBankowe xkonto, string folderExp, int nrWysylki, bool czyINFRA_NRwTresci)
        {
            // A trailing backslash is added to a non-empty folder; Path.Combine gives the same
            // path with or without it.
            if (folderExp.Length > 0 && !folderExp.EndsWith(@"\")) { folderExp += @"\"; }
            string lokalizacjaPliku = Path.Combine(folderExp, nrWysylki.ToString("000") + "_" + DateTime.Today.ToStringRRRR_mm_DD() + "_" + xkonto.nrKonta + ".TXT");
            string lokalizacjaPliku2 = Path.Combine(folderExp, xkonto.nrKonta + ".TXT");
            bool czyfolderDomyslny = DajWartoscParametruBool("02NazwaPliku");
            if (!czyfolderDomyslny) { lokalizacjaPliku = lokalizacjaPliku2; }
            StreamWriter tekstPiszacy;
            int iloscDokumentow = 0;
            if (File.Exists(lokalizacjaPliku))
            {
                if (MessageBox.Show("Plik wymiany istnieje, kontynuacja spowoduje usunięcie tych danych. Czy kontynuować?",
                    "Plik istnieje", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    return 0;
                }
            }
             const string numer = "4120414";
            SplashDialog splash = new SplashDialog("Generowanie przelewów", "Trwa generowanie przelewów");

            try
            {

                if (ds.HBDyspozycjePrzelewu.Count > 0)
                {
                    EnumerableRowCollection<DSDysponowaniePrzelewow.HBDyspozycjePrzelewuRow> rwsd;
                    rwsd = ds.HBDyspozycjePrzelewu.Where(s => s.Zaznaczony);
                    if (rwsd.Count() > 0)
                    {
                        splash.Show();
                        using (tekstPiszacy = new System.IO.StreamWriter(lokalizacjaPliku, false, Encoding.Default))
                        {
                            string pozycja = "";
                            string nazwype;
                            string strzero= "";
                                // The header line is written before any order, so even a file
                                // whose orders are all zero has one line.
                                pozycja = numer + "|" + "1";
                                tekstPiszacy.WriteLine(pozycja);
                            foreach (DataRow rw in rwsd)
                            {
                                Infra.XInfra.HBDyspozycjePrzelewu hbd = Infra.XInfra.HBDyspozycjePrzelewu.DataRow2HBDyspozycjePrzelewu(rw);
                                if (hbd.kwota == 0) { continue; }
                                {
                                    iloscDokumentow++;
                                    pozycja = "";
                                    if (!hbd.wskSP.GetValueOrDefault(false))
                                    {
                                        pozycja += "1|";
                                    }
                                    else
                                    {
                                        pozycja += "6|";
                                    }
                                    pozycja += hbd.kontoNasze.Replace(" ", "") + "|";
                                    pozycja += hbd.kontoKth.Replace(" ", "") + "|";
                                    nazwype = rw["NazwaKTH1"].ToString().Trim() + rw["NazwaKTH2"].ToString().Trim() ;
                                    // Name and address are cut to 80 and 60 characters after
                                    // padding, so short values are never cut wrongly.
                                    pozycja += nazwype.PadRight(80).Substring(0, 80).Trim() + "|";
                                    nazwype = rw["AdresKTH1"].ToString() + " " + rw["AdresKTH2"].ToString();
                                    pozycja += nazwype.PadRight(60).Substring(0, 60).Trim();
                                    // The amount uses two decimals with the current culture's
                                    // separator, followed by a fixed field 1.
                                    pozycja += "|" + hbd.kwota.Value.ToString("F2") + "|1|";
                                    if (!hbd.wskSP.GetValueOrDefault())
                                    {
                                        nazwype = hbd.tytulem.Trim();
                                        // The INFRA marker is appended straight after the title
                                        // with no space, and the result is cut to 140 characters,
                                        // so a long title can cut the marker.
                                        if (czyINFRA_NRwTresci) { nazwype += String.Format("INFRA::{0}::{1}::{2}::{3}", hbd.system, hbd.nrPrzelewu.ToString(), hbd.sySlow, hbd.syKth); }
                                        nazwype = nazwype.Left(140);
                                    }
                                    else
                                    {
                                        strzero = "";
                                        if (hbd.system != "NKP")
                                        {
                                            strzero = XSlKth.DajObiekt(hbd.sySlow, hbd.syKth).nIP;
                                        }
                                        strzero = strzero.Replace("-", "").Replace(" ", "");
                                        // For split payment the field carries VAT, the tax number
                                        // (empty for NKP), the invoice number cut to 35 and the
                                        // title cut to 33.
                                        nazwype = String.Format(@"/VAT/{0}/IDC/{1}/INV/{2}/TXT/{3}", hbd.kwotaVAT.Value.ToString("F2"), strzero, hbd.nrDokumentu.Left(35).Trim(), hbd.tytulem.Left(33).Trim());
                                    }

                                    pozycja += nazwype + "|";
                                    // With no payment date the date field stays empty, but its
                                    // closing bar is still written.
                                    if (hbd.terminZaplaty.HasValue)
                                    {
                                        pozycja += hbd.terminZaplaty.Value.ToString("dd-MM-yyyy", fd.InvariantCulture);
                                    }
                                    pozycja += "|";

                                    tekstPiszacy.WriteLine(pozycja);
                                }
                            }
                            tekstPiszacy.Close();
                        }
                        splash.Close();
                        return iloscDokumentow;
                    }
                }
                return 0;
            }
            catch (Exception exi)
            {
                try 
                {
                    if (File.Exists(lokalizacjaPliku)) { File.Delete(lokalizacjaPliku); }
                } catch { };
                splash.Close();
                MessageBox.Show(exi.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Writes one multi-line record per non-zero ticked order. Each field follows its number
        /// line (1, 2, 3 and so on), and the record ends with -1. Unlike the other writers it shows
        /// its own count message, so a successful run shows this and the one from EksportujHB.
        /// </summary>
        private int EksportHBProgram_CITIDIRECT(DSDysponowaniePrzelewow ds, XKontaBankowe xkonto, string folderExp, int nrWysylki)
        {
            string lokalizacjaPliku = Path.Combine(folderExp, nrWysylki.ToString("000") + "_" + DateTime.Today.ToStringRRRR_mm_DD() + "_" + xkonto.nrKonta + ".TXT");
            string lokalizacjaPliku2 = Path.Combine(folderExp, xkonto.nrKonta + ".TXT");
            bool czyfolderDomyslny = DajWartoscParametruBool("02NazwaPliku");
            if (!czyfolderDomyslny) { lokalizacjaPliku = lokalizacjaPliku2; }
            StreamWriter tekstPiszacy;
            int iloscDokumentow = 0;
            if (File.Exists(lokalizacjaPliku))
            {
                if (MessageBox.Show("Plik wymiany istnieje, kontynuacja spowoduje usunięcie tych danych. Czy kontynuować?",
                    "Plik istnieje", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    return 0;
                }
            }
            SplashDialog splash = new SplashDialog("Generowanie przelewów", "Trwa generowanie przelewów");

            try
            {

                if (ds.HBDyspozycjePrzelewu.Count > 0)
                {
                    EnumerableRowCollection<DSDysponowaniePrzelewow.HBDyspozycjePrzelewuRow> rwsd;
                    rwsd = ds.HBDyspozycjePrzelewu.Where(s => s.Zaznaczony);
                    if (rwsd.Count() > 0)
                    {
                        splash.Show();
                        // Here the firm record is read for the controller's period, not the first
                        // row's, and it is not used in the lines written.
                        XFirmaCechy xfc = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
                        string aNazwa = "";

                        using (tekstPiszacy = new System.IO.StreamWriter(lokalizacjaPliku, false, Encoding.Default))
                        {

                            foreach (DataRow rw in rwsd)
                            {
                                Infra.XInfra.HBDyspozycjePrzelewu hbd = Infra.XInfra.HBDyspozycjePrzelewu.DataRow2HBDyspozycjePrzelewu(rw);
                                StringBuilder pozycja;
                                if (hbd.kwota == 0) { continue; }
                                {
                                    iloscDokumentow++;
                                    pozycja = new StringBuilder();
                                    pozycja.AppendLine("0");
                                    pozycja.AppendLine("11");
                                    pozycja.AppendLine("1");

                                    // Field 1 is the order reference "system number", for example
                                    // "NFK 15".
                                    pozycja.AppendFormat("{0} {1}", hbd.system, hbd.nrPrzelewu.ToString());
                                    pozycja.AppendLine();
                                    pozycja.AppendLine("2");
                                    pozycja.AppendLine(DajKontoBezSpacji(hbd.kontoNasze).Right(10));
                                    pozycja.AppendLine("3");
                                    // Field 3 is the payee's bank number from DajNrBanku, which is
                                    // empty for an account that is not 26 digits long.
                                    pozycja.AppendLine(DajNrBanku(hbd.kontoKth));
                                    pozycja.AppendLine("4");
                                    pozycja.AppendLine(hbd.kontoKth);
                                    pozycja.AppendLine("6");
                                    pozycja.AppendLine(rw["NazwaKTH1"].ToString().Left(35).Trim());
                                    pozycja.AppendLine(rw["NazwaKTH2"].ToString().Left(35).Trim());
                                    pozycja.AppendLine((rw["AdresKTH1"].ToString().Trim() + " " + rw["AdresKTH2"].ToString().Trim()).Left(35));
                                    pozycja.AppendLine("7");
                                    // The amount always uses a dot as decimal separator, whatever
                                    // the culture.
                                    pozycja.AppendLine(hbd.kwota.Value.ToString("F2").Replace(",", "."));
                                    pozycja.AppendLine("8");
                                    // The payment date is read with .Value, so every exported
                                    // order must have one; a missing date throws and the file is
                                    // deleted.
                                    pozycja.AppendLine(hbd.terminZaplaty.Value.ToString("dd/MM/yy", fd.InvariantCulture));
                                    pozycja.AppendLine("9");
                                    // The title is padded to 140, with quotes removed, and written
                                    // as four 35-character lines.
                                    aNazwa = hbd.tytulem.PadRight(140).Replace("\"", "");
                                    pozycja.AppendLine(aNazwa.Substring(0, 35).Trim());
                                    pozycja.AppendLine(aNazwa.Substring(35, 35).Trim());
                                    pozycja.AppendLine(aNazwa.Substring(70, 35).Trim());
                                    pozycja.AppendLine(aNazwa.Substring(105, 35).Trim());
                                    pozycja.Append("-1");
                                    tekstPiszacy.WriteLine(pozycja.ToString());
                                }
                            }
                            tekstPiszacy.Close();
                        }
                        splash.Close();
                        MessageBox.Show("Wygenerowano przelewów:  " + iloscDokumentow.ToString(), "Eksport przelewów",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return iloscDokumentow;
                    }
                }
                return 0;
            }
            catch (Exception exi)
            {
                try
                {
                    if (File.Exists(lokalizacjaPliku)) { File.Delete(lokalizacjaPliku); }
                }
                catch { };
                splash.Close();
                MessageBox.Show(exi.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Splits the ticked rows by the split-payment flag into up to two .IMP files, the
        /// split-payment one with suffix "_SP". All existing files are confirmed first, and a
        /// refusal for either returns 0 before anything is written. On an error, both files are
        /// deleted.
        /// </summary>
        private int EksportHBProgram_VIDEOTEL(DSDysponowaniePrzelewow ds, XKontaBankowe xkonto, string folderExp, int nrWysylki)
        {
            // Rows with a null tick or a null split flag count as unticked or as normal transfers.
            var podzial = ds.HBDyspozycjePrzelewu.Where(p => !p.IsZaznaczonyNull() && p.Zaznaczony).GroupBy(p => (!p.IsWskSPNull() && p.WskSP)).Select(grupa => new { czySP = grupa.Key, Wiersze = grupa.ToList() });
            foreach (var kk in podzial)
            {
                string wskCzySP = kk.czySP ? "_SP" : "";
                var lokalizacjaPliku = DajNazwePlikuVideotel(xkonto, folderExp, nrWysylki, wskCzySP);
                if (File.Exists(lokalizacjaPliku))
                {
                    if (MessageBox.Show("Plik wymiany " + lokalizacjaPliku + " istnieje, kontynuacja spowoduje usunięcie tych danych. Czy kontynuować?",
                        "Plik istnieje", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        return 0;
                    }
                }
            }

            int iloscDokumentow = 0;
            SplashDialog splash = new SplashDialog("Generowanie przelewów", "Trwa generowanie przelewów");
            splash.Show();
            
            try
            {
                foreach (var kk in podzial)
                {
                    string wskCzySP = kk.czySP ? "_SP" : "";
                    string lokalizacjaPliku = DajNazwePlikuVideotel(xkonto, folderExp, nrWysylki, wskCzySP);
                    string komEx = "";

                    // Each group has its own file, so normal and split-payment transfers never
                    // share one.
                    using (StreamWriter tekstPiszacy = new StreamWriter(lokalizacjaPliku, false, Encoding.Default))
                    {
                        #region przelewy split payment
                        // A split-payment file starts with a marker line and today's date in
                        // dd/MM/yyyy form.
                        if (kk.czySP)
                        {
                            DateTime today = DateTime.Today;
                            tekstPiszacy.WriteLine("\"MPP\" \"1\"");
                            tekstPiszacy.WriteLine("\"" + today.ToString("dd\\/MM\\/yyyy") + "\"");
                        }
                        #endregion
                        #region xfc
                        XFirmaCechy xfc = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
                        #endregion

                        // Fields are quoted and separated by spaces. Multi-line fields join their
                        // lines with the ??? sequence as written.
                        foreach (DataRow rw in kk.Wiersze)
                        {
                            Infra.XInfra.HBDyspozycjePrzelewu hbd = Infra.XInfra.HBDyspozycjePrzelewu.DataRow2HBDyspozycjePrzelewu(rw);
                            if (hbd.kwota == 0) { continue; }//dla skumulowanych
                            {
                                iloscDokumentow++;
                                StringBuilder pozycja = new StringBuilder();
                                // The payee bank field is the order's kthBank text as stored, not
                                // derived from the account.
                                komEx = hbd.kthBank;
                                pozycja.Append("\"" + komEx + "\" ");
                                komEx = (rw["NazwaKTH1"].ToString().Trim() + rw["NazwaKTH2"].ToString().Trim()).PadRight(50).Substring(0, 35).Trim();
                                // The payee name is cut to 35 characters, and both address lines
                                // are cut to 35 and uppercased.
                                pozycja.Append("\"" + komEx + "???");
                                komEx = rw["AdresKTH1"].ToString();
                                pozycja.Append(komEx.PadRight(40).Substring(0, 35).Trim().ToUpper() + "???");
                                komEx = rw["AdresKTH2"].ToString();
                                pozycja.Append(komEx.PadRight(50).Substring(0, 35).Trim().ToUpper() + "\" ");
                                pozycja.Append("\"" + hbd.kontoKth.Replace(" ", "") + "\" ");
                                pozycja.Append("1 ");
                                pozycja.Append(hbd.kwota.Value.ToString("F2").Replace(",", ".") + " ");
                                pozycja.Append("\"" + hbd.bankNasz + "\" ");   
                                pozycja.Append("\"" + xfc.naFirmy1.Replace("\"", "") + "???" + xfc.naFirmy2.Replace("\"", "").Trim() + "???\" ");
                                pozycja.Append("\"" + hbd.kontoNasze + "\" ");

                                //Rozdziela tytuł płatności po 35 znaków
                                if (!kk.czySP)
                                {
                                    // For a normal transfer, the title and any classification are
                                    // padded to 140 and written as 35-character lines. The fourth
                                    // line is added only when text exists past character 105.
                                    komEx = (hbd.tytulem + (string.IsNullOrEmpty(hbd.klasyfikBudzet) ? "" : " " + hbd.klasyfikBudzet)).Replace("\"", "").PadRight(140);
                                    pozycja.Append("\"" + komEx.Substring(0, 35).Trim() + "???");
                                    pozycja.Append(komEx.Substring(35, 35).Trim() + "???");
                                    pozycja.Append(komEx.Substring(70, 35).Trim());
                                    if (komEx.Substring(105).Trim().Length > 0)
                                    {
                                        pozycja.Append("???" + komEx.Substring(105, 35).Trim());
                                    }
                                    pozycja.Append("\" ");
                                }
                                else
                                {
                                    string strzero = "";
                                    if (hbd.system != "NKP")
                                    {
                                        strzero = XSlKth.DajObiekt(hbd.sySlow, hbd.syKth).nIP;
                                    }
                                    strzero = strzero.Replace("-", "").Replace(" ", "");
                                    // The VAT amount always uses a dot as decimal separator, and a
                                    // missing VAT counts as zero.
                                    string kwotaVat = (hbd.kwotaVAT ?? 0m).ToString("F2",fd.InvariantCulture);
                                    string idc = strzero;
                                    string invoice = hbd.nrDokumentu;
                                    string txt = "";//wymaganie
                                    pozycja.Append("\"" + kwotaVat + "???" + idc + "???" + invoice + "???" + txt + "\" ");
                                }
                                pozycja.Append("\"PLN\" ");
                                // The first 35 characters of the name are written twice, the first
                                // copy with a trailing space.
                                komEx = (rw["NazwaKTH1"].ToString().Trim() + rw["NazwaKTH2"].ToString().Trim()).PadRight(35).Substring(0, 35).Trim();
                                pozycja.Append("\"" + komEx + " \" ");
                                pozycja.Append("\"" + komEx + "\" ");
                                pozycja.Append("\"N\" ");
                                // Every line carries the INFRA marker with system, order number,
                                // dictionary and payee symbols, whatever the title parameter says.
                                pozycja.AppendFormat("\"INFRA::{0}::{1}::{2}::{3}\"",hbd.system,hbd.nrPrzelewu.ToString(), hbd.sySlow, hbd.syKth);
                                if (!string.IsNullOrEmpty(hbd.klasyfikBudzet))
                                {
                                    pozycja.Append(" \"N\" \"\" \"0\" \"");
                                }
                                else
                                {
                                    pozycja.Append("\"N\" \"\" \"0\" \"");
                                }
                                // The classification field is split on the bar into two parts, so
                                // "75011|4300" gives 75011 and 4300. Without a bar, the
                                // 20-character padded value is cut into its first 5 characters and
                                // the rest. An empty classification gives two empty parts.
                                komEx = "".PadRight(20);
                                if (!string.IsNullOrEmpty(hbd.klasyfikBudzet))
                                {
                                    komEx = hbd.klasyfikBudzet.PadRight(20);
                                }
                                if (komEx.Contains("|"))
                                {
                                    var ss = komEx.Trim().Split(new char[] { '|' });
                                    pozycja.AppendFormat("{0}???{1}???\"", ss[0], ss[1]);
                                }
                                else
                                {
                                    pozycja.Append(komEx.Substring(0, 5) + "???" + komEx.Substring(5).Trim() + "???\"");
                                }
                                tekstPiszacy.WriteLine(pozycja.ToString());
                            }
                        }
                        tekstPiszacy.Close();
                    }
                }
            }
            catch (Exception exi)
            {
                try
                {
                    foreach(var kk in podzial)
                    {
                        string wskCzySP = kk.czySP ? "_SP" : "";
                        var lokalizacjaPliku = DajNazwePlikuVideotel(xkonto, folderExp, nrWysylki, wskCzySP);

                        if (File.Exists(lokalizacjaPliku)) { File.Delete(lokalizacjaPliku); }
                    }
                }
                catch { };
                splash.Close();
                MessageBox.Show(exi.Message.ToString());
                throw;
            }
            splash.Close();
            return iloscDokumentow;
        }

        /// <summary>
        /// Builds the .IMP name with the same 02NazwaPliku rule as the other writers, adding the
        /// "_SP" suffix or nothing before the extension.
        /// </summary>
        private string DajNazwePlikuVideotel(XKontaBankowe xkonto, string folderExp, int nrWysylki, string wskCzySP)
        {
            string lokalizacjaPliku = Path.Combine(folderExp, nrWysylki.ToString("000") + "_" + DateTime.Today.ToStringRRRR_mm_DD() + "_" + xkonto.nrKonta + wskCzySP + ".IMP");
                string lokalizacjaPliku2 = Path.Combine(folderExp, xkonto.nrKonta + wskCzySP + ".IMP");
                bool czyfolderDomyslny = DajWartoscParametruBool("02NazwaPliku");
                if (!czyfolderDomyslny) { lokalizacjaPliku = lokalizacjaPliku2; }
                return lokalizacjaPliku;
        }
      
        /// <summary>
        /// Writes an XML payment file through Pain001Eksporter. It builds one order per non-zero
        /// ticked row, with the payer from our account, and uses the returned count. Warnings the
        /// exporter collects are shown after the file is written.
        /// </summary>
        private int EksportHBProgram_PAIN001(DSDysponowaniePrzelewow ds, XKontaBankowe xkonto, string folderExp, int nrWysylki, bool czyINFRA_NRwTresci)
        {
            string lokalizacjaPliku = Path.Combine(folderExp, nrWysylki.ToString("000") + "_" + DateTime.Today.ToStringRRRR_mm_DD() + "_" + xkonto.nrKonta + ".XML");
            string lokalizacjaPliku2 = Path.Combine(folderExp, xkonto.nrKonta + ".XML");
            bool czyfolderDomyslny = DajWartoscParametruBool("02NazwaPliku");
            if (!czyfolderDomyslny) { lokalizacjaPliku = lokalizacjaPliku2; }

            if (File.Exists(lokalizacjaPliku))
            {
                if (MessageBox.Show("Plik wymiany istnieje, kontynuacja spowoduje usunięcie tych danych. Czy kontynuować?", "Plik istnieje", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    return 0;
                }
            }

            // The ticked rows are listed before the splash is created, so an empty selection
            // returns 0 without showing it.
            List<DSDysponowaniePrzelewow.HBDyspozycjePrzelewuRow> wiersze = ds.HBDyspozycjePrzelewu.Where(s => s.Zaznaczony).ToList();
            if (wiersze.Count == 0) { return 0; }

            SplashDialog splash = new SplashDialog("Generowanie przelewów", "Trwa generowanie przelewów");
            try
            {
                splash.Show();
                // One counterparty cache serves the whole export, so each dictionary and payee
                // pair is read from the database at most once.
                Dictionary<string, XSlKth> kartoteka = new Dictionary<string, XSlKth>();
                var zlecenia = new List<Pain001Zlecenie>();
                foreach(var rw in wiersze)
                {                    
                    var hbd = Infra.XInfra.HBDyspozycjePrzelewu.DataRow2HBDyspozycjePrzelewu(rw);
                    if (hbd.kwota == 0) { continue; }
                    zlecenia.Add(this.ZbudujZlecenieISO20022(rw, hbd, xkonto, kartoteka));
                }
                // When every ticked order has a zero amount, no file is written and 0 is returned.
                if (zlecenia.Count == 0)
                {
                    splash.Close();
                    return 0;
                }
                Pain001Zleceniodawca zleceniodawca = new Pain001Zleceniodawca{
                    NrRachunku = xkonto.nrKonta,
                    NrRozliczeniowyBanku = xkonto.nrBanku
                };
                var mozliwosci = new Pain001Eksporter();
                mozliwosci.ZnacznikInfraWTytule = czyINFRA_NRwTresci;
                // The source system is set only when the parameter is non-empty; otherwise the
                // exporter keeps its own value.
                string systemZrodlowy = this.DajWartoscParametru("04SystemZrodlowy");
                if (!string.IsNullOrEmpty(systemZrodlowy))
                {
                    mozliwosci.SystemZrodlowy = systemZrodlowy;
                }
                // The batch id is "INFRA_", today as yyyyMMdd, an underscore and the three-digit
                // dispatch number, for example suffix "_012" for dispatch 12.
                string identyfikatorPaczki = string.Format("INFRA_{0}_{1}", DateTime.Today.ToString("yyyyMMdd"), nrWysylki.ToString("000"));
                int eksportowano = mozliwosci.Zapisz(lokalizacjaPliku, zleceniodawca, zlecenia, identyfikatorPaczki);
                splash.Close();
                this.PokazOstrzezeniaEksportu(mozliwosci.Ostrzezenia);                
                return eksportowano;
            }
            catch (Exception exi)
            {
                splash.Close();
                try
                {
                    if (File.Exists(lokalizacjaPliku)) { File.Delete(lokalizacjaPliku); }
                } catch { };
                MessageBox.Show(exi.Message.ToString());
                
                throw;
            }
        }

        /// <summary>
        /// Maps one order and its dataset row to an export order. The name is both display parts
        /// joined, the currency comes from our account, and the date follows
        /// DajDateWykonaniaPrzelewu. The title adds the classification, and the address parts come
        /// from UzupelnijAdresOdbiorcy.
        /// </summary>
        private Pain001Zlecenie ZbudujZlecenieISO20022(DSDysponowaniePrzelewow.HBDyspozycjePrzelewuRow rw, HBDyspozycjePrzelewu hbd, XKontaBankowe xkonto, Dictionary<string, XSlKth> kartoteka)
        {                    
            Pain001Zlecenie zlecenie = new Pain001Zlecenie();
            zlecenie.System = hbd.system;
            zlecenie.NrPrzelewu = hbd.nrPrzelewu.GetValueOrDefault();
            zlecenie.SySlow = hbd.sySlow;
            zlecenie.SyKth = hbd.syKth;
            zlecenie.NrRachunkuOdbiorcy = hbd.kontoKth;
            // The joined name is trimmed again, so an empty second part leaves no trailing space.
            zlecenie.NazwaOdbiorcy = String.Join(" ", rw["NazwaKTH1"].ToString().Trim(), rw["NazwaKTH2"].ToString().Trim()).Trim();
            zlecenie.Kwota = hbd.kwota.GetValueOrDefault();
            zlecenie.Waluta = xkonto.syWaluty;
            zlecenie.DataWykonania =this.DajDateWykonaniaPrzelewu(hbd.terminZaplaty);
            zlecenie.Tytulem = this.DajTytulPrzelewu(hbd);
            zlecenie.PlatnoscPodzielona = hbd.wskSP.GetValueOrDefault(false);
            zlecenie.KwotaVAT = hbd.kwotaVAT.GetValueOrDefault();
            zlecenie.NrDokumentu = hbd.nrDokumentu;
            UzupelnijAdresOdbiorcy(zlecenie, rw, hbd, kartoteka);
            return zlecenie;
        }

        /// <summary>
        /// Starts from the display city, street and tax number of the row, then prefers the
        /// counterparty card where it has values. Street and tax number come from the card when
        /// present, house number gets "/unit" when a unit exists, and postcode and country come
        /// from the card. The city name comes from the city dictionary. Without a card, only the
        /// row values are used.
        /// </summary>
        private void UzupelnijAdresOdbiorcy(Pain001Zlecenie zlecenie, DSDysponowaniePrzelewow.HBDyspozycjePrzelewuRow rw, HBDyspozycjePrzelewu hbd, Dictionary<string, XSlKth> kartoteka)
        {
            zlecenie.Miasto = rw["AdresKTH1"].ToString().Trim();
            zlecenie.Ulica = rw["AdresKTH2"].ToString().Trim();
            zlecenie.NIP = rw["CustNIP"].ToString().Trim();
            XSlKth kth = this.DajKontrahentaSlownikowego(hbd.sySlow, hbd.syKth, kartoteka);
            if(kth == null) { return; }
            zlecenie.Ulica = Strings.PierwszaNiepusta(kth.ulica, zlecenie.Ulica);
            zlecenie.NrDomu = string.IsNullOrEmpty(kth.nrLokalu) ? kth.nrDomu : kth.nrDomu + "/" + kth.nrLokalu;
            zlecenie.KodPocztowy = kth.kodPoczt;
            zlecenie.Kraj = kth.syKraj;
            zlecenie.NIP = Strings.PierwszaNiepusta(kth.nIP, zlecenie.NIP); 
            try 
            {
                // A failed city lookup is ignored, and the city from the row stays.
                XSlMiast miejscowosc = XSlMiast.DajObiekt(kth.idMiejscowosc);
                if (miejscowosc != null)
                {
                    zlecenie.Miasto = Strings.PierwszaNiepusta(miejscowosc.nMiasta, zlecenie.Miasto);
                }
            } catch { /* noop */ }
        }

        /// <summary>
        /// Caches counterparties by "dictionary|symbol". A failed lookup is cached as null, so it
        /// is not tried again during the same export.
        /// </summary>
        private XSlKth DajKontrahentaSlownikowego(string sySlow, string syKth, Dictionary<string, XSlKth> kartoteka)
        {
            string klucz = sySlow + "|" + syKth;
            XSlKth kth;
            if(kartoteka.TryGetValue(klucz, out kth)) { return kth; }
            try
            {
                kth = XSlKth.DajObiekt(sySlow, syKth);
            }
            catch 
            {
                kth = null;
            }
            kartoteka.Add(klucz, kth);
            return kth;
        }

        /// <summary>
        /// Trims the title and appends the classification with the bar replaced by a space. For
        /// example "Invoice 12" with "75011|4300" becomes "Invoice 12 75011 4300"; a null title
        /// counts as empty.
        /// </summary>
        private string DajTytulPrzelewu(HBDyspozycjePrzelewu hbd)
        {
            string tytul = (hbd.tytulem ?? string.Empty).Trim();
            if (!string.IsNullOrEmpty(hbd.klasyfikBudzet))
            {
                tytul = (tytul + " " + string.Join(" ", hbd.klasyfikBudzet.Split(new char[] { '|' }))).Trim();
            }
            return tytul;
        }

        /// <summary>
        /// Uses the later of today and the payment date (date part only). A Saturday or Sunday
        /// result falls back to today, the same rule as the Elixir writers.
        /// </summary>
        private DateTime DajDateWykonaniaPrzelewu(DateTime? terminZaplaty)
        {
            DateTime dataWykonania = DateTime.Today;
            if (terminZaplaty.HasValue)
            {
                if (terminZaplaty.Value.Date > dataWykonania) { dataWykonania = terminZaplaty.Value.Date; }
            }
            if (dataWykonania.DayOfWeek == DayOfWeek.Saturday || (int)dataWykonania.DayOfWeek == 0) { dataWykonania = DateTime.Today; }
            return dataWykonania;
        }      

        /// <summary>
        /// Shows nothing when there are no warnings. Otherwise it lists the first 15 and counts the
        /// rest, so 20 warnings end with "... oraz 5 innych.".
        /// </summary>
        private void PokazOstrzezeniaEksportu(List<string> ostrzezenia)
        {
            if(ostrzezenia == null || ostrzezenia.Count == 0) { return; }
            StringBuilder komunikat = new StringBuilder();
            komunikat.AppendLine("Plik został wygenerowany, ale w danych wykryto braki:");
            komunikat.AppendLine();
            foreach(var linia in ostrzezenia.Take(15))
            {
                komunikat.AppendLine(linia);
            }
            if (ostrzezenia.Count > 15)
            {
                komunikat.AppendLine("... oraz " + (ostrzezenia.Count - 15).ToString() + " innych.");
            }
            MessageBox.Show(komunikat.ToString(), "Eksport przelewów", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #region przegląd dyspozycji

        /// <summary>
        /// The method checks the right itself, so calling it directly without the attribute
        /// machinery still throws for a user without it.
        /// </summary>
        [InfraExecutable("HB", "Przegląd płatności przekazanych do dyspozycji")]
        [InfraPerm("HB", "PRZELEWY", "PRZEKAZANE")]
        public void PokazPrzegladDyspozycji()
        {
            if (!upr.CzyUprawniony("HB", "PRZELEWY", "PRZEKAZANE")) throw new BrakUprawnienException();

            using (FrmHBPrzegladDyspozycji f = new FrmHBPrzegladDyspozycji(upr, this, okres))
            {
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Reloads all orders of the period into the review dataset and rebuilds the dispatch
        /// headers from them.
        /// </summary>
        public void DajDanePrzegladDyspozycji(DSHBPrzegladDyspozycji ds)
        {
            ds.Clear();
            HBDyspozycjePrzelewu.DajWszystkoPrzegladDyspozycji(okres.okresO, ds);
            this.DopiszNaglowkiWysylekNaPodstawieDyspozycjiPrzegladDyspozycji(ds);
        }

        /// <summary>
        /// Copies the orders that pass the filters into dsFiltr and rebuilds its dispatch headers.
        /// With all three filters empty it copies everything.
        /// </summary>
        public void FiltrujDanePrzegladDyspozycji(string nrKonta, string sySlow, string syKth, DSHBPrzegladDyspozycji dsDane, DSHBPrzegladDyspozycji dsFiltr)
        {
            dsFiltr.Clear();
            if (string.IsNullOrEmpty(nrKonta) && string.IsNullOrEmpty(sySlow) && string.IsNullOrEmpty(syKth))
            {
                dsFiltr.Merge(dsDane);
            }
            else
            {
                IEnumerable<DSHBPrzegladDyspozycji.HBDyspozycjePrzelewuRow> przelewy = dsDane.HBDyspozycjePrzelewu.AsEnumerable().Cast<DSHBPrzegladDyspozycji.HBDyspozycjePrzelewuRow>();
                if (!string.IsNullOrEmpty(nrKonta))
                {
                    // The account filter is an exact string match on our account.
                    przelewy = przelewy.Where(w => w.KontoNasze == nrKonta);
                }
                // The payee filter applies only when both dictionary and payee symbols are given;
                // one of them alone is ignored. It keeps whole dispatches, meaning every order
                // with the same account and dispatch number, if any order in that dispatch is for
                // this payee. For example, a dispatch paying payees A and B stays complete when
                // filtering by A.
                if (!string.IsNullOrEmpty(sySlow) && !string.IsNullOrEmpty(syKth))
                {
                    var dotyczyOds = przelewy.GroupBy(r => new { r.KontoNasze, r.NrWysylki }).Where(grupa => grupa.Any(g => g.SySlow == sySlow && g.SyKth == syKth)).Select(grupa => new Tuple<string, int>(grupa.Key.KontoNasze, grupa.Key.NrWysylki));
                    przelewy = przelewy.Join(dotyczyOds, i => new Tuple<string, int>(i.KontoNasze, i.NrWysylki), o => o, (i, o) => i);
                }
                foreach(var w in przelewy)
                {
                    // ImportRow copies the row with its values into dsFiltr, leaving dsDane as it
                    // is.
                    dsFiltr.HBDyspozycjePrzelewu.ImportRow(w);
                }
            }
            this.DopiszNaglowkiWysylekNaPodstawieDyspozycjiPrzegladDyspozycji(dsFiltr);
        }

        /// <summary>
        /// Rebuilds one header per period, account and dispatch number. The operator and the
        /// dispatch time are taken from the first order in each group; a missing time leaves the
        /// header date unset.
        /// </summary>
        private void DopiszNaglowkiWysylekNaPodstawieDyspozycjiPrzegladDyspozycji(DSHBPrzegladDyspozycji ds)
        {
            ds.HBDyspozycjePrzelewuWysylki.Clear();
            var grupaWysylek = from row in ds.HBDyspozycjePrzelewu
                               group row by new { row.OkresO, row.KontoNasze, row.NrWysylki } into grupa
                               select new { grupa, pierwszy = grupa.FirstOrDefault() }  into a
                               select new
                               {
                                   OkresO = a.grupa.Key.OkresO,
                                   KontoNasze = a.grupa.Key.KontoNasze,
                                   NrWysylki = a.grupa.Key.NrWysylki,
                                   OperWysylki = (a.pierwszy == null) ? null : a.pierwszy.OperWysylki,
                                   DataCzasWysylki = (a.pierwszy == null || a.pierwszy.IsDataCzasWysylkiNull()) ? (DateTime?)null : a.pierwszy.DataCzasWysylki
                               };
            foreach (var w in grupaWysylek)
            {
                var newRow = ds.HBDyspozycjePrzelewuWysylki.NewHBDyspozycjePrzelewuWysylkiRow();
                newRow.OkresO = w.OkresO;
                newRow.KontoNasze = w.KontoNasze;
                newRow.NrWysylki = w.NrWysylki;
                newRow.OperWysylki = w.OperWysylki ?? "";
                if (w.DataCzasWysylki.HasValue) { newRow.DataWysylki = w.DataCzasWysylki.Value; }
                ds.HBDyspozycjePrzelewuWysylki.AddHBDyspozycjePrzelewuWysylkiRow(newRow);
            }
        }

        /// <summary>
        /// Makes a sent order unsent again within one transaction. Linked ledger entries lose their
        /// transfer flag. The order's status, dispatch time and operator are cleared, while its
        /// dispatch number is kept.
        /// </summary>
        public void PrzywrocPlatnoscPrzekazana(Infra.XInfra.HBDyspozycjePrzelewu przelew)
        {
            // The transaction comes from the IoC container rather than the user's database access,
            // as in UsunHBDyspozycjePrzelewu.
            using (var trans = Infra.Testy.IoC.DajObiekt<Infra.XInfra.Wspolne.ITransakcjaBD>())
            {
                 List<HBPozycjePrzelewu> LstHbp = HBPozycjePrzelewu.DajPozycjeSystemNrPrzelewu(przelew.system, przelew.okresO.Value, przelew.nrPrzelewu.Value);
                    if (LstHbp != null)
                    {
                        foreach (HBPozycjePrzelewu hbp in LstHbp)
                        {
                            // Uses the ledger period column for the decree lookup, as the delete
                            // and export paths do.
                            FKRDekrety fkr = FKRDekrety.DajObiekt(hbp.okresOFK, hbp.rokFK, hbp.miesFK, hbp.dowodNr, hbp.nrPozycjiKs, hbp.nrDekretu, hbp.zStrony, hbp.nrPozycjiRozr);
                            // A missing ledger entry is skipped; the order is still restored.
                            if (fkr != null) { fkr.wskPrzelewu = false; fkr.Modyfikuj(); };                            
                        }
                    }
                    // Saving status false puts the order back among the unsent ones that OdswiezDS
                    // loads.
                    przelew.status = false;
                    przelew.dataCzasWysylki = null;
                    przelew.operWysylki = "";
                    przelew.Modyfikuj();
                trans.ZatwierdzPrzyDispose();
            }
        }



        #endregion
    }
}
