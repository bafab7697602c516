/*
 * Loads, edits and interprets the stored settings behind VAT register printouts for the
 * controller's current period (okres.okresO). These settings are print pattern lists,
 * reconciliation patterns with their function and account templates, ordering definitions and
 * default parameter values. Loader methods fill typed DataSets and then compute display columns
 * (Cust...). Picker methods open modal dialogs and return the chosen object or null, and write
 * methods group related inserts in one ITransakcjaBD. Default values are pipe-separated strings
 * keyed by symbols such as 100VAT01: DajParametryEwVAT turns them into a ParametryEwVAT, and
 * DajOpisWartosciDomyslnejEwVATGrid turns the same strings into grid text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;

namespace Infra.NFK.ZarzadzanieRaportami
{
    public partial class CntrlZarzadzanieRaportami
    {
        #region Wzorce wydruków Ev. VAT

        /// <summary>
        /// Fills ds with the print pattern kinds, their patterns and their templates for the
        /// current period. Kinds are limited to those listed in RodzajeWydrukowEwidencjaVAT and,
        /// when wzrVatRodz is non-empty, to that one kind. Each remaining kind row then gets a
        /// readable name.
        /// </summary>
        internal void DajWzorceWydrukowEwVAT(DSWzorceWydrukowEwVAT ds, bool daneOperatora, string wzrVatRodz)
        {
            // An empty operator string selects the global entries; the logged-in user's login
            // selects that operator's own entries.
            string operat = daneOperatora ? upr.Login : string.Empty;
            int okresO = okres.okresO;

            FKVATWzorce.DajWzorceRodzajeVAT(okresO, operat, ds.FKVATWzorceRodzaje);
            
            // ToArray takes a snapshot of the rows to drop, because removing rows while the query
            // still enumerates the table would modify the collection being enumerated. The kind
            // comparison ignores case under the current culture.
            foreach (DSWzorceWydrukowEwVAT.FKVATWzorceRodzajeRow r in ds.FKVATWzorceRodzaje.Where(r => !RodzajeWydrukowEwidencjaVAT.Contains(r.WzrVatRodz, StringComparer.CurrentCultureIgnoreCase)).ToArray())
            {
                ds.FKVATWzorceRodzaje.RemoveFKVATWzorceRodzajeRow(r);
            }

            // A non-empty filter keeps only the kind equal to wzrVatRodz, again ignoring case.
            // With an empty or null filter every allowed kind stays.
            if(!string.IsNullOrEmpty(wzrVatRodz))
            {
                foreach (DSWzorceWydrukowEwVAT.FKVATWzorceRodzajeRow r in ds.FKVATWzorceRodzaje.Where(r => !string.Equals(r.WzrVatRodz, wzrVatRodz, StringComparison.CurrentCultureIgnoreCase)).ToArray())
                {
                    ds.FKVATWzorceRodzaje.RemoveFKVATWzorceRodzajeRow(r);
                }
            }

            // Patterns and templates are read into the same DataSet after the kind rows are
            // pruned. The filter value is passed through unchanged, including when it is empty.
            FKVATWzorce.DajWszystkoOkresO(okresO, operat, wzrVatRodz, ds);
            FKVatWzorceSzablony.DajWszystkoOkresOMod(okresO,operat,wzrVatRodz, ds);

            KodOpis[] rodzajeOpis = DajRodzajeEwVAT();
            foreach (DSWzorceWydrukowEwVAT.FKVATWzorceRodzajeRow rodzajRow in ds.FKVATWzorceRodzaje)
            {
                // The name lookup matches Kod exactly and case-sensitively, unlike the filters
                // above. A kind with no KodOpis entry keeps its own code as the displayed name.
                rodzajRow.CustRodzajNazwa = rodzajeOpis.Where(r => r.Kod == rodzajRow.WzrVatRodz).Select(r => r.Opis).FirstOrDefault() ?? rodzajRow.WzrVatRodz;
            }

        }

        #endregion

        #region Wzorce wydruków Ev. VAT - Uzgadnianie

        /// <summary>
        /// Opens a modal chooser for a reconciliation pattern and returns the chosen FKVATWzorce,
        /// or null when the dialog ends with anything other than OK. The operator branch only
        /// picks; the other branch also enables PozwolNaObsluge besides choosing.
        /// </summary>
        public FKVATWzorce WyszukajWzorzecWydrukowEwVATUzgadnianie(FKVATWzorce wzorzecPoczatkowy, bool uwzlednicWzorceOperatora, string wzrVatRodz, IWin32Window oknoRodzica)
        {
            FKVATWzorce wybranyWzorzec = null;
            //decyzja o wzorcu do uzytkow
            if (uwzlednicWzorceOperatora)
            {
                FrmWzorceWydrukowEwVATUzgadnianieOper frm = new FrmWzorceWydrukowEwVATUzgadnianieOper(this, upr, okres);
                // Here the starting selection is set on the form before the dialog is shown.
                frm.WybranyWzorzec = wzorzecPoczatkowy;
                frm.FiltrRozdajEwVAT = wzrVatRodz;

                frm.PozwolNaWybor = true;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;

                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                {
                    wybranyWzorzec = frm.WybranyWzorzec;
                }
            }
            else
            {
                FrmWzorceWydrukowEwVATUzgadnianie frm = new FrmWzorceWydrukowEwVATUzgadnianie(this, upr, false, okres);
                frm.FiltrRozdajEwVAT = wzrVatRodz;

                frm.PozwolNaObsluge = true;
                frm.PozwolNaWybor = true;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;

                // In this branch the starting pattern is applied from the Shown event, which fires
                // after the form's Load. The selection is therefore made on the displayed form
                // rather than before ShowDialog.
                frm.Shown += (sender, args) =>
                {
                    frm.WybranyWzorzecWydruku = wzorzecPoczatkowy;
                };

                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                {
                    wybranyWzorzec = frm.WybranyWzorzecWydruku;
                }
            }
            return wybranyWzorzec;
        }

        public void DajDefinicjeWzorcaWydrukowEwVATUzgadnianie(int okresO, string operat, string wzrVatSymb, string wzrVatRodz, DSWzorceWydrukowEwVATUzgadnianie ds)
        {
            // Function templates and account templates of one pattern, identified by period,
            // operator, symbol and kind, are both written into the same ds. Account rows therefore
            // sit beside the function rows they belong to.
            FKVatWzorceSzablonyUzgadnianie.DajWszystkoDlaSzablonu(okresO, operat, wzrVatSymb, wzrVatRodz, ds);
            FKVatWzorceSzablonyUzgadnianieKonta.DajWszystkoDlaSzablonu(okresO, operat, wzrVatSymb, wzrVatRodz, ds);
        }

        public void DajEwVATUzgadnianieFunkcje(string wzrVatRodz, DSWzorceWydrukowEwVATUzgadnianie.FKVatFunkcjeDataTable dt)
        {
           // The loader receives the table's owning DataSet, not the table itself, so dt must
           // already belong to a DataSet.
           FKVatFunkcje.DajWszystkoRodzaj(wzrVatRodz, dt.DataSet);
        }

        public bool CzyFunkcjaEwVatUzgadnianieMaStawke(int nrFunkcji)
        {
            // Returns true only for function numbers 165 and 170; every other number, including
            // zero or a negative number, gives false.
            return nrFunkcji == 165 || nrFunkcji == 170;
        }

        public void DopiszWzorzecWydrukowEwVATUzgadnianie(FKVATWzorce wzorzec, FKVatWzorceSzablonyUzgadnianie[] funkcje, FKVatWzorceSzablonyUzgadnianieKonta[] konta)
        {
        // The pattern, then each function template, then each account template are inserted inside
        // one transaction. Empty arrays insert just the pattern.
        using (ITransakcjaBD tr = IoC.DajObiekt<ITransakcjaBD>())
            {
                wzorzec.Dopisz();
                foreach (FKVatWzorceSzablonyUzgadnianie funkcja in funkcje)
                {
                    funkcja.Dopisz();
                }
                foreach (FKVatWzorceSzablonyUzgadnianieKonta konto in konta)
                {
                    konto.Dopisz();
                }

                // This line is reached only when every insert returned without throwing. An
                // exception skips it and leaves the using block to dispose the transaction without
                // this call.
                tr.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Replaces a pattern's whole template set in one transaction: the old account and function
        /// templates are deleted, the pattern row is updated and the given templates are inserted.
        /// The caller must pass the complete new lists, not only the changes.
        /// </summary>
        public void ZmienWzorzecWydrukowEwVATUzgadnianie(FKVATWzorce wzorzec, FKVatWzorceSzablonyUzgadnianie[] funkcje, FKVatWzorceSzablonyUzgadnianieKonta[] konta)
        {
            int okresO = okres.okresO;
            using (ITransakcjaBD tr = IoC.DajObiekt<ITransakcjaBD>())
            {
                // Deletion is keyed by the controller's current period and the pattern's symbol,
                // kind and operator. Account templates are removed before function templates, the
                // reverse of the insert order.
                FKVatWzorceSzablonyUzgadnianieKonta.UsunDlaWzorca(okresO, wzorzec.wzrVatSymb, wzorzec.wzrVatRodz, wzorzec.operat);
                FKVatWzorceSzablonyUzgadnianie.UsunDlaWzorca(okresO, wzorzec.wzrVatSymb, wzorzec.wzrVatRodz, wzorzec.operat);
                wzorzec.Modyfikuj();
                foreach (FKVatWzorceSzablonyUzgadnianie funkcja in funkcje)
                {
                    funkcja.Dopisz();
                }
                foreach (FKVatWzorceSzablonyUzgadnianieKonta konto in konta)
                {
                    konto.Dopisz();
                }

                // As in DopiszWzorzecWydrukowEwVATUzgadnianie, the commit call is reached only if
                // the deletions, the update and every insert completed.
                tr.ZatwierdzPrzyDispose();
            }
        }

        public void UsunWzorzecWydrukowEwVATUzgadnianie(FKVATWzorce wzorzec)
        {
            // Only the pattern's own delete is called, with no transaction and no explicit removal
            // of its function or account templates in this method.
            wzorzec.Usun();
        }

        /// <summary>
        /// Loads reconciliation patterns with their function and account templates for the current
        /// period into ds, then fills each function row's CustKontaStrony text.
        /// </summary>
        internal void DajWzorceWydrukowEwVATUzgadnianie(DSWzorceWydrukowEwVATUzgadnianie ds, bool daneOperatora, string wzrVatRodz)
        {
            string operat = daneOperatora ? upr.Login : string.Empty;
            int okresO = okres.okresO;
            
            List<string> raporty = new List<string>();
            // An empty or null filter loads every kind in RodzajeWydrukowUzgadanienieVAT, with
            // three loads per kind. Otherwise only the given kind is loaded.
            if (string.IsNullOrEmpty(wzrVatRodz))
            {
                raporty.AddRange(RodzajeWydrukowUzgadanienieVAT);
            }
            else
            {
                raporty.Add(wzrVatRodz);
            }

            foreach (string raport in raporty)
            {
                FKVATWzorce.DajWszystkoOkresO(okresO, operat, raport, ds);
                FKVatWzorceSzablonyUzgadnianie.DajWszystkoOkresORodz(okresO, operat, raport, ds);
                FKVatWzorceSzablonyUzgadnianieKonta.DajWszystkoOkresORodz(okresO, operat, raport, ds);
            }

            foreach (var funkcja in ds.FKVatWzorceSzablonyUzgadnianie)
            {
                var rowKonto = funkcja.GetFKVatWzorceSzablonyUzgadnianieKontaRows();
                // Each related account row becomes "Konto ZStrony", one per line, so two account
                // rows give two lines. A function with no account rows gets an empty string. The
                // rows come through the typed dataset's relation, so the account loads above must
                // run first.
                string kontaStrony = string.Join(Environment.NewLine, rowKonto.Select(k => k.Konto + " " + k.ZStrony));
                funkcja.CustKontaStrony = kontaStrony;
            }
        }

        /// <summary>
        /// Reads the current operator's default values for one function of the current period into
        /// a fresh dataset and converts each row into an FKWartDomyslnePar. No rows gives an empty
        /// array.
        /// </summary>
        public FKWartDomyslnePar[] DajWartosciDomyslneEwVATOper(string funkcja)
        {
            DSWartosciDomyslne ds = new DSWartosciDomyslne();
            FKWartDomyslnePar.DajWszystkoOkresOFunkcjaOper(okres.okresO, funkcja, ds);
            FKWartDomyslnePar[] wartosci = new FKWartDomyslnePar[ds.FKWartDomyslnePar.Count];
            for (int i = 0; i < ds.FKWartDomyslnePar.Count; i++)
            {
                wartosci[i] = FKWartDomyslnePar.DataRow2FKWartDomyslnePar(ds.FKWartDomyslnePar[i]);
            }
            return wartosci;
        }

        /// <summary>
        /// Performs the same conversion as DajWartosciDomyslneEwVATOper, but reads the global
        /// defaults instead of the operator's.
        /// </summary>
        public FKWartDomyslnePar[] DajWartosciDomyslneEwVATGlobal(string funkcja)
        {
            DSWartosciDomyslne ds = new DSWartosciDomyslne();
            FKWartDomyslnePar.DajWszystkoOkresOFunkcjaGlobal(okres.okresO, funkcja, ds);
            FKWartDomyslnePar[] wartosci = new FKWartDomyslnePar[ds.FKWartDomyslnePar.Count];
            for (int i = 0; i < ds.FKWartDomyslnePar.Count; i++)
            {
                wartosci[i] = FKWartDomyslnePar.DataRow2FKWartDomyslnePar(ds.FKWartDomyslnePar[i]);
            }
            return wartosci;
        }

        //przeksztalca wartosci domyslne do wewnetrzego formatu dla dokumentu ewidencji VAT
        public ParametryEwVAT DajParametryEwVAT(FKWartDomyslnePar[] parametryZBazy)
        {
            // Parameters that are absent keep these starting values: all three ordering methods
            // are Wprowadzany and receipts are NieUwzgledniaj. An empty array returns just these,
            // and a null array throws when Length is read.
            ParametryEwVAT param = new ParametryEwVAT();
            param.UporzadkowanieFakturyMetoda = UporzadkowanieMetodaEnum.Wprowadzany;
            param.UporzadkowanieRejestryMetoda = UporzadkowanieMetodaEnum.Wprowadzany;
            param.UporzadkowanieRdRejestruMetoda = UporzadkowanieMetodaEnum.Wprowadzany;
            param.FakturyDoParagonu = FakturyDoParagonuEnum.NieUwzgledniaj;

            if (parametryZBazy.Length == 0)
            {
                return param;
            }

            for (int i = 0; i < parametryZBazy.Length; i++)
            {
                FKWartDomyslnePar par = parametryZBazy[i];


                // The function symbol comes from the first parameter whose wDomSymbFun is
                // non-empty and is not overwritten afterwards.
                if (string.IsNullOrEmpty(param.FunkcjaSymbol))
                {
                    param.FunkcjaSymbol = par.wDomSymbFun;
                }

                // Parameter symbols not listed below are ignored. Exceptions that the enum parsers
                // throw for unrecognised stored values are not caught in this method and propagate
                // to the caller.
                switch (par.wDomSymbPar)
                {
                    case "100VAT01":
                    case "110VAT01":
                    case "120VAT01":
                        // The value is either "name" or "P|name". With exactly two parts the
                        // second is the name, and the pattern is private only when the first part
                        // is exactly P: "P|A" gives name A, private, while "X|A" gives name A, not
                        // private. Any other part count uses the first part as the name, not
                        // private.
                        string[] wyniki = par.wDomWartPar.Split('|');
                        bool wzorzecPrywatny = false;
                        string nazwaWzorca;
                        if (wyniki.Length == 2)
                        {
                            if (wyniki[0] == "P")
                            {
                                wzorzecPrywatny = true;
                            }

                            nazwaWzorca = wyniki[1];
                        }
                        else
                        {
                            nazwaWzorca = wyniki[0];
                        }

                        switch (par.wDomSymbPar)
                        {
                            case "100VAT01":
                                param.WzorzecPrezentacjiFaktury = nazwaWzorca;
                                param.WzorzecPrezentacjiFakturyPrywatny = wzorzecPrywatny;         
                                break;
                            case "110VAT01":
                                param.WzorzecPrezentacjiRejestry = nazwaWzorca;
                                param.WzorzecPrezentacjiRejestryPrywatny = wzorzecPrywatny;     
                                break;
                            case "120VAT01":
                                param.WzorzecPrezentacjiRdRejestru = nazwaWzorca;
                                param.WzorzecPrezentacjiRdRejestruPrywatny = wzorzecPrywatny;     
                                break;
                        }
                        break;  

                    case "200VAT01":
                        // Empty parts are dropped, so fewer than two non-empty parts skips this
                        // parameter and leaves the period fields unset. Part 0 is the period kind;
                        // the period numbers start at index 2.
                        string[] okresy = par.wDomWartPar.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        if (okresy.Length < 2)
                        {
                            break;
                        }

                        OkresVATRodzajEnum okresRodzaj = OkresVATRodzajEnumParser.Parse(okresy[0]);

                        OkresVATOkresEnum okresOkres = OkresVATOkresEnum.Miesiac;
                        // Whether a tax period counts as a month or a quarter comes from the
                        // global parameter 01OkPod of the current period, read each time this
                        // symbol is met. A missing or empty value, or one the parser rejects,
                        // leaves Miesiac.
                        FKParGlob okresOkresEwVat = FKParGlob.DajObiekt(okres.okresO, "01OkPod");
                        if (okresOkresEwVat != null && !string.IsNullOrEmpty(okresOkresEwVat.tekstParam))
                        {
                            try
                            {
                                okresOkres = OkresVATOkresEnumParser.Parse(okresOkresEwVat.tekstParam);
                            }
                            catch
                            {
                    
                            }
                        }

                        // Both fields are set even when the period numbers below are missing or
                        // invalid.
                        param.OkresRodzaj = okresRodzaj;
                        param.OkresOkres = okresOkres;

                        int m;
                        int r;

                        // An accounting period needs exactly six parts: the start's month and year
                        // at indexes 2 and 3, the end's at indexes 4 and 5. Each pair is accepted
                        // only with month 1–12 and year 1–9999. A failing pair leaves that
                        // boundary unset while the other one can still be set.
                        if (okresRodzaj == OkresVATRodzajEnum.OkresObrachunkowy && okresy.Length == 6)
                        {
                            if (int.TryParse(okresy[2], out m) && int.TryParse(okresy[3], out r) && r >= 1 && r <= 9999 && m >= 1 && m <= 12)
                            {
                                param.OkresMiesiacOd = new RokMiesiac(r, m);
                            }

                            if (int.TryParse(okresy[4], out m) && int.TryParse(okresy[5], out r) && r >= 1 && r <= 9999 && m >= 1 && m <= 12)
                            {
                                param.OkresMiesiacDo = new RokMiesiac(r, m);
                            }
                        }
                        else if (okresRodzaj == OkresVATRodzajEnum.OkresPodatkowy && okresy.Length == 4)
                        {
                            // A tax period needs exactly four parts: index 2 is the month or
                            // quarter number and index 3 the year. Only a lower bound of 1 is
                            // checked on the number here; for example, 2 becomes month 2 under
                            // Miesiac and quarter 2 otherwise.
                            int mk, rok;
                            if (int.TryParse(okresy[2], out mk) && int.TryParse(okresy[3], out rok) && rok >= 1 && rok <= 9999 && mk >= 1)
                            {
                                if (okresOkres == OkresVATOkresEnum.Miesiac)
                                {
                                    param.OkresMiesiacOd = new RokMiesiac(rok, mk);
                                }
                                else
                                {
                                    param.OkresKwartal = new RokKwartal(rok, mk);
                                }
                            }
                        }

                        break;
                    case "300VAT01":
                        // Every non-empty part is parsed as one status. An empty value gives an
                        // empty array.
                        string[] statusy = par.wDomWartPar.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        param.StatusDokumentow = statusy.Select(wartosc => StatusDokumentowEnumParser.Parse(wartosc)).ToArray();
                        break;
                    case "310VAT01":
                        // An empty value leaves RejestrSprzedazyZakupu unset.
                        if (string.IsNullOrEmpty(par.wDomWartPar))
                        {
                            break;
                        }
                        param.RejestrSprzedazyZakupu = RejestrSZEnumParser.Parse(par.wDomWartPar);
                        break;
                    case "320VAT01":
                        // An empty value falls back to the code of Wprowadzany. Only WgDefinicji
                        // reads further parts: part 1 equal to P marks the definition private and
                        // part 2 is its symbol, so such a value needs at least three parts or the
                        // indexing throws.
                        string wdokDomyslny = string.IsNullOrEmpty(par.wDomWartPar) ? WyborDokumentowMetodaEnumRozszerzenia.DajKod(WyborDokumentowMetodaEnum.Wprowadzany) : par.wDomWartPar;
                        wyniki = wdokDomyslny.Split('|');
                        WyborDokumentowMetodaEnum wyborDokMetoda = WyborDokumentowMetodaEnumParser.Parse(wyniki[0]);
                        param.WyborDokMetoda = wyborDokMetoda;

                        if (wyborDokMetoda != WyborDokumentowMetodaEnum.WgDefinicji)
                        {
                            break;
                        }
                        param.WyborDokSymbolPrywatny = wyniki[1] == "P";
                        param.WyborDokSymbol = wyniki[2];
                        break;
                    case "330VAT01":
                        // An empty value leaves WariantWydruku unset.
                        if (string.IsNullOrEmpty(par.wDomWartPar))
                        {
                            break;
                        }
                        param.WariantWydruku = WariantWydrukuVATEnumParser.Parse(par.wDomWartPar);
                        break;
                    case "400VAT01":
                        // Only exactly "T" turns the sums on; any other value, including an empty
                        // one, turns them off.
                        if (par.wDomWartPar == "T")
                        {
                            param.PrezentacjaSumZbiorczych = true;
                        }
                        else
                        {
                            param.PrezentacjaSumZbiorczych = false;
                        }
                        break;
                    case "700VAT01":
                    case "705VAT01":
                    case "710VAT01":
                        // Split keeps empty parts here. One part means Wprowadzany. Two parts mean
                        // WgDefinicji, with P marking a private definition and the second part as
                        // its number, or -1 if it is not an integer: "P|7" gives private
                        // definition 7 and "X|x" gives -1. Three or more parts stay Wprowadzany,
                        // not private, number 0.
                        string[] sortowanie = par.wDomWartPar.Split(new char[] { '|' });
                        UporzadkowanieMetodaEnum sortowanieMetoda = UporzadkowanieMetodaEnum.Wprowadzany;
                        bool sortowaniePrywatny = false;
                        int sortowanieNumer = 0;
                        if (sortowanie.Length == 1)
                        {
                            sortowanieMetoda = UporzadkowanieMetodaEnum.Wprowadzany;
                        }
                        else if (sortowanie.Length == 2)
                        {
                            sortowanieMetoda = UporzadkowanieMetodaEnum.WgDefinicji;
                            sortowaniePrywatny = sortowanie[0] == "P";

                            int nr;
                            if (int.TryParse(sortowanie[1], out nr))
                            {
                                sortowanieNumer = nr;
                            }
                            else
                            {
                                sortowanieNumer = -1;
                            }
                        }

                        switch (par.wDomSymbPar)
                        {
                            case "700VAT01":    //faktury
                                param.UporzadkowanieFakturyMetoda = sortowanieMetoda;
                                param.UporzadkowanieFakturySymbol = sortowanieNumer;
                                param.UporzadkowanieFakturySymbolPrywatny = sortowaniePrywatny;
                                break;
                            case "705VAT01":    //rejestry
                                param.UporzadkowanieRejestryMetoda = sortowanieMetoda;
                                param.UporzadkowanieRejestrySymbol = sortowanieNumer;
                                param.UporzadkowanieRejestrySymbolPrywatny = sortowaniePrywatny;
                                break;
                            case "710VAT01":    //rozliczenia
                                param.UporzadkowanieRdRejestruMetoda = sortowanieMetoda;
                                param.UporzadkowanieRdRejestruSymbol = sortowanieNumer;
                                param.UporzadkowanieRdRejestruSymbolPrywatny = sortowaniePrywatny;
                                break;
                        }

                        break;
                }
            }

            return param;
        }

        /// <summary>
        /// Maps a print kind to the symbol of its presentation pattern default. Matching is exact
        /// and case-sensitive, and any other kind, including null, throws ArgumentException with
        /// the text rodzajEwVAT as its message.
        /// </summary>
        internal string DajSymbolParametruWzorzecPrezentacjiEwVAT(string rodzajEwVAT)
        {
            switch (rodzajEwVAT)
            {
                case "VatFaktury":
                    return "100VAT01";
                case "VatRej":
                    return "110VAT01";
                case "VatRdRej":
                    return "120VAT01";
                default:
                    throw new ArgumentException("rodzajEwVAT");
            }
        }

        /// <summary>
        /// Uses the same mapping rule for the ordering default symbols and throws the same
        /// exception for unknown kinds.
        /// </summary>
        internal string DajSymbolParametruUporzadkowanieEwVAT(string rodzajEwVAT)
        {
            switch (rodzajEwVAT)
            {
                case "VatFaktury":
                    return "700VAT01";
                case "VatRej":
                    return "705VAT01";
                case "VatRdRej":
                    return "710VAT01";
                default:
                    throw new ArgumentException("rodzajEwVAT");
            }
        }

        #endregion

        #region Wartosci domyslne Ev. VAT

        /// <summary>
        /// Reloads the EWVAT default-value functions and parameters of the current period into ds
        /// and fills each parameter's display text. Both tables are cleared first, so repeated
        /// calls replace rows rather than append them.
        /// </summary>
        internal void DajWartosciDomyslneEwVATGrid(DSWartosciDomyslneEwVAT ds, bool parametryOperatora)
        {
            ds.FKWartDomyslnePar.Clear();
            ds.FKWartDomyslneFun.Clear();

            int okresO = okres.okresO;
            FKWartDomyslneFun.DajWszystkoOkresOGrupaMod(okresO, "EWVAT", ds);

            if (parametryOperatora)
            {
                foreach (var fun in ds.FKWartDomyslneFun)
	            {
                    // In operator mode, a function without operator parameters gets a note that
                    // the global values are used.
                    if (!fun.SaParametryOper)
                    {
                        fun.CustSaParametryOperKomentarz = "Brak indywidualnych wartości domyślnych - wykonanie według parametrow globalnych";
                    }
	            }

                FKWartDomyslnePar.DajWszystkoOkresOGrupaOper(okresO, "EWVAT", ds);
            }
            else
            {
                FKWartDomyslnePar.DajWszystkoOkresOGrupa(okresO, "EWVAT", ds);
            }
            

            // Each parameter's text comes from DajOpisWartosciDomyslnejEwVATGrid, which catches
            // every exception, so a bad stored value shows as BŁĄD instead of breaking the load.
            foreach (var par in ds.FKWartDomyslnePar)
            {
                par.CustWartoscDomyslna = DajOpisWartosciDomyslnejEwVATGrid(par.WDomSymbPar, par.WDomWartPar, par.WDomSymbFun);
            }
        }

        /// <summary>
        /// Builds the reporting periods offered for default values: the month rows of the current
        /// period, followed by one quarter row per run of consecutive months in the same quarter.
        /// </summary>
        internal void DajOkresySprawDlaWartosciDomyslnychEwVAT(DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeDataTable dt)
        {
            dt.Clear();

            FKOkresySprawozdawcze.DajWszystkoOkresOSkrot(okres.okresO, dt);
            // Rows are walked from the end so that deleting a row cannot shift rows not yet
            // visited. Rows whose month is outside 1–12 are deleted; the rest get a month label, a
            // description and the M marker.
            for (int i = dt.Count - 1; i >= 0; i--)
            {
                var row = dt[i];
                if (row.Mies >= 1 && row.Mies <= 12)
                {
                    row.CustRokMies = ObsDokFunkcje.FUNOkresyOperatoraOkres(row.Rok, row.Mies);
                    row.CustOpis = ObsDokFunkcje.FUNOkresyOperatoraOpis(row.Mies);
                    row.CustMiesiacKwartal = "M";
                }
                else
                {
                    row.Delete();
                }
            }
            // AcceptChanges removes the deleted rows, so the loop below sees only month rows.
            dt.AcceptChanges();

            RokKwartal lastKw = RokKwartal.Pusty;
            // The count is taken before quarter rows are appended, so the loop visits only month
            // rows and never its own additions.
            int max = dt.Count;
            for (int i = 0; i < max; i++)
            {
                var row = dt[i];
                // The quarter is (month − 1) / 3 + 1 with integer division: month 5 gives 4 / 3 +
                // 1 = 2, and month 12 gives 11 / 3 + 1 = 4.
                RokKwartal rk = new RokKwartal(row.Rok, (row.Mies - 1) / 3 + 1);
                // A quarter row is added whenever the quarter differs from the previous month
                // row's, so months must arrive grouped by quarter to get one row per quarter. The
                // new row carries the year, the quarter number, a label "quarter/year", a long
                // description and the K marker.
                if (lastKw == RokKwartal.Pusty || lastKw != rk)
                {
                    dt.AddFKOkresySprawozdawczeRow(rk.Rok, rk.Kwartal, "", rk.Kwartal.ToString() + "/" + rk.Rok.ToString(), rk.Kwartal.ToString() + " kwartał " + rk.Rok.ToString() + " roku", "K");
                    lastKw = rk;
                }
            }
            dt.AcceptChanges();

        }

        /// <summary>
        /// Turns one stored default value into the text shown in the grid. The whole switch runs
        /// inside a catch-all, so any exception, such as a parser error or a missing part, yields
        /// BŁĄD, as does an unknown parameter symbol.
        /// </summary>
        internal string DajOpisWartosciDomyslnejEwVATGrid(string symbPar, string wartPar, string symbolFunkcji)
        {
            char sep = '|';
            string[] wyniki = null;
            string opisBledu = "BŁĄD";
            string opis = String.Empty;
            try
            {
                switch (symbPar)
                {
                    case "100VAT01":    //wzorzec prezentacji faktury
                    case "110VAT01":    //wzorzec prezentacji rejestrów
                    case "120VAT01":    //wzorzec prezentacji rozliczeń
                        opis = string.IsNullOrEmpty(wartPar) ? "Niezdefiniowany" : wartPar;
                        break;
                    case "130VAT01":    //wyczyś plik roboczy
                        opis = string.Empty;
                        break;
                    case "200VAT01":    //okresy
                        // No non-empty part gives an empty description, and a single part gives
                        // BŁĄD. Otherwise the result is "kind description: month-or-quarter
                        // description range". The month-or-quarter setting is read from 01OkPod as
                        // in DajParametryEwVAT.
                        wyniki = wartPar.Split(new char[] { sep }, StringSplitOptions.RemoveEmptyEntries);     
                        if (wyniki.Length == 0)
                        {
                            opis = "";
                            break;
                        }
                        if (wyniki.Length < 2)
	                    {
                            opis = opisBledu;
		                    break;
	                    }

                        OkresVATRodzajEnum okresRodzaj = OkresVATRodzajEnumParser.Parse(wyniki[0]);

                        OkresVATOkresEnum okresOkres = OkresVATOkresEnum.Miesiac;
                        FKParGlob okresOkresEwVat = FKParGlob.DajObiekt(okres.okresO, "01OkPod");
                        if (okresOkresEwVat != null && !string.IsNullOrEmpty(okresOkresEwVat.tekstParam))
                        {
                            try
                            {
                                okresOkres = OkresVATOkresEnumParser.Parse(okresOkresEwVat.tekstParam);
                            }
                            catch 
                            {

                            }
                        }
                        
                        string rokMies = "";

                        // Positions match DajParametryEwVAT: index 2 is the start's month and
                        // index 3 its year, and indexes 4 and 5 hold the end's, parsed here into r
                        // and m respectively. A valid end with an invalid start gives text
                        // beginning with " do ".
                        if(okresRodzaj == OkresVATRodzajEnum.OkresObrachunkowy && wyniki.Length == 6)
                        {
                            int m, r;
                            if (int.TryParse(wyniki[2], out r) && int.TryParse(wyniki[3], out m) && m>= 1 && m <= 9999 && r >= 1 && r <= 12)
                            {
                                rokMies = "od " + (new RokMiesiac(m,r)).ToString();
                            }
                            if (int.TryParse(wyniki[4], out r) && int.TryParse(wyniki[5], out m) && m >= 1 && m <= 9999 && r >= 1 && r <= 12)
                            {
                                rokMies = rokMies + " do " + (new RokMiesiac(m, r)).ToString();
                            }
                        }
                        else if (okresRodzaj == OkresVATRodzajEnum.OkresPodatkowy && wyniki.Length == 4)
                        {
                            // A tax period prints as a month or a quarter of the given year,
                            // depending on the 01OkPod setting. Invalid numbers leave the range
                            // text empty.
                            int mk, rok;
                            if (int.TryParse(wyniki[2], out mk) && int.TryParse(wyniki[3], out rok) && rok >= 1 && rok<= 9999 && mk >= 1)
                            {
                                if (okresOkres == OkresVATOkresEnum.Miesiac)
                                {
                                    rokMies = (new RokMiesiac(rok, mk)).ToString();
                                }
                                else
                                {
                                    rokMies = (new RokKwartal(rok, mk)).ToString();
                                }
                            }
                        }

                        opis = OkresVATRodzajEnumRozszerzenia.DajOpis(okresRodzaj) + ": " + OkresVATOkresEnumRozszerzenia.DajOpis(okresOkres) + " " + rokMies;
                        break;
                    case "300VAT01":    //status dokumentów ewidencji
                        wyniki = wartPar.Split(new char[] { sep }, StringSplitOptions.RemoveEmptyEntries);
                        // Each status is parsed and replaced by its description, one per line. An
                        // empty value gives an empty string.
                        wyniki = wyniki.Select(wartosc => StatusDokumentowEnumParser.Parse(wartosc)).Select(st => StatusDokumentowEnumRozszerzenia.DajOpis(st)).ToArray();
                        opis = String.Join(Environment.NewLine, wyniki);
                        break;
                    case "310VAT01":    //rejestry
                        if (string.IsNullOrEmpty(wartPar))
                        {
                            opis = "Niezdefiniowany";
                            break;
                        }

                        opis = RejestrSZEnumRozszerzenia.DajOpis(RejestrSZEnumParser.Parse(wartPar));
                        break;
                    case "320VAT01":    //wybór dokumnetu
                        // As in DajParametryEwVAT, an empty value means Wprowadzany. For
                        // WgDefinicji the raw parts 1 and 2 are appended, so parts P and S give ":
                        // P|S".
                        string wdokDomyslny = string.IsNullOrEmpty(wartPar) ? WyborDokumentowMetodaEnumRozszerzenia.DajKod(WyborDokumentowMetodaEnum.Wprowadzany) : wartPar;
                        wyniki = wdokDomyslny.Split(new char[] { sep });
                        WyborDokumentowMetodaEnum wdok = WyborDokumentowMetodaEnumParser.Parse(wyniki[0]);
                        opis = WyborDokumentowMetodaEnumRozszerzenia.DajOpis(wdok);
                        if (wdok != WyborDokumentowMetodaEnum.WgDefinicji)
                        {
                            break;
                        }
                        opis = opis + ": " + wyniki[1] + "|" + wyniki[2];
                        break;
                    case "330VAT01":    //rodzaj wynku wydruku
                        if (string.IsNullOrEmpty(wartPar))
                        {
                            opis = "Niezdefiniowany";
                            break;
                        }
                        // This case shows the variant's code, not its description as the other
                        // enum cases do.
                        opis = WariantWydrukuVATEnumRozszerzenia.DajKod(WariantWydrukuVATEnumParser.Parse(wartPar));
                        break;
                    case "400VAT01":    //prezentacja sum zbiorczych
                        if (string.IsNullOrEmpty(wartPar))
                        {
                            opis = "Niezdefiniowany";
                        }
                        else if (wartPar == "T")
                        {
                            opis = "Tak";
                        }
                        else if (wartPar == "N")
                        {
                            opis = "Nie";
                        }
                        else
                        {
                            opis = "BŁĄD";
                        }

                        break;
                    case "700VAT01":    //uporzadkowanie faktury
                        if (string.IsNullOrEmpty(wartPar))
                        {
                            opis = "Niezdefiniownay";
                        }
                        else
                        {
                            // The ordering key joins the function symbol and the print kind, so
                            // symbol F gives "F/VatFaktury". 705VAT01 and 710VAT01 use VatRej and
                            // VatRdRej instead.
                            opis = DajOpisWartosciDomyslnejUporzadkowania(wartPar, symbolFunkcji + "/VatFaktury");
                        }
                        break;
                    case "705VAT01":    //uporzadkowanie rejestry
                        if (string.IsNullOrEmpty(wartPar))
                        {
                            opis = "Niezdefiniownay";
                        }
                        else
                        {
                            opis = DajOpisWartosciDomyslnejUporzadkowania(wartPar, symbolFunkcji + "/VatRej");
                        }
                        break;
                    case "710VAT01":    //uporzadkowanie rozliczenia
                        if (string.IsNullOrEmpty(wartPar))
                        {
                            opis = "Niezdefiniownay";
                        }
                        else
                        {
                            opis = DajOpisWartosciDomyslnejUporzadkowania(wartPar, symbolFunkcji + "/VatRdRej");
                        }
                        break;
                    default:
                        opis = opisBledu;
                        break;
                }
            }
            catch
            {
                opis = opisBledu;
            }

            return opis;
        }

        #endregion

        #region Uporzadkowanie Ev. VAT

        /// <summary>
        /// Opens a modal chooser for an ordering definition of one function and returns the choice,
        /// or null unless the dialog ends with OK. It follows the same two-branch pattern as
        /// WyszukajWzorzecWydrukowEwVATUzgadnianie, including setting the starting value through
        /// Shown in the non-operator branch.
        /// </summary>
        public XRaportySort WyszukajUporzadkowanieEwVAT(XRaportySort uporzadkowaniePoczatekowe, bool uwzlednicWzorceOperatora, string funkcja, IWin32Window oknoRodzica)
        {
            XRaportySort wybranyWzorzec = null;
            //decyzja o wzorcu do uzytkow

            if (uwzlednicWzorceOperatora)
            {
                FrmUporzadkowanieEwVATOper frm = new FrmUporzadkowanieEwVATOper(this, upr, okres);
                frm.WybraneUporzadkowanie = uporzadkowaniePoczatekowe;
                frm.Funkcja = funkcja;
                
                frm.PozwolNaWybor = true;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;

                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                {
                    wybranyWzorzec = frm.WybraneUporzadkowanie;
                }
            }
            else
            {
                FrmUporzadkowanieEwVAT frm = new FrmUporzadkowanieEwVAT(this, upr, false, okres);
                frm.Funkcja = funkcja;

                frm.PozwolNaObsluge = true;
                frm.PozwolNaWybor = true;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;

                frm.Shown += (sender, args) =>
                {
                    frm.WybraneUporzadkowanie = uporzadkowaniePoczatekowe;
                };

                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                {
                    wybranyWzorzec = frm.WybraneUporzadkowanie;
                }
            }
            return wybranyWzorzec;
        }

        public void DajEwVATFunkcjeDoUporzadkowania(string wzrVatRodz, DSUporzadkowanieEwVAT.FKVatFunkcjeDataTable dt)
        {
            // The table is cleared before loading, so repeated calls replace its rows with those
            // for the requested kind.
            dt.Clear();
            FKVatFunkcje.DajFunkcjeDoUporzadkowania(wzrVatRodz, dt);
        }
        #endregion
    }


}
