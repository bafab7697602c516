/*
 * Settlement functions of the report-management controller: they fill typed datasets with print
 * templates, sort orders and default parameter values, open the dialogs for choosing a sort order,
 * and turn stored default-parameter rows into a ParametryRozr object. Every loader is scoped by
 * okres.okresO. When a call asks for operator data, it is also scoped by upr.Login; otherwise it
 * passes an empty string. Parameter rows are keyed by symbols such as "100Rozr01" or "700Rozr01".
 * DajParametryRozr decodes those symbols, and the two DajSymbolParametru methods map a settlement
 * kind code onto them. Most loaders clear their target tables first, so repeated calls replace
 * rows instead of piling them up.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami
{
    public partial class CntrlZarzadzanieRaportami
    {
        #region ROZRACHUNKI
        /// <summary>
        /// Fills ds with template kinds, the templates and their schemes, then labels each kind.
        /// wzrRozrRodz works as a filter. When it is null, every kind is kept and the templates are
        /// loaded in one call with a null kind. When it is non-null, only the listed kinds survive
        /// and templates are loaded kind by kind. An empty array therefore removes every kind row
        /// and loads no templates at all.
        /// </summary>
        internal void DajWzorceWydrukowRozr(DSWzorceWydrukowRozr ds, bool daneOperatora, string[] wzrRozrRodz)
        {
            // An empty symbol selects the global templates instead of the ones belonging to the
            // logged-in operator.
            string operatorSymbol = daneOperatora ? upr.Login : string.Empty;
            Int32 okresO = okres.okresO;
            FKRozrachunkiWzorce.DajWzorceRodzajeVAT(okresO, operatorSymbol, ds.FKRozrachunkiWzorceRodzaje);

            if (wzrRozrRodz != null)
            {
                // ToArray takes a snapshot of the rows to drop before any of them is removed.
                // Removing rows from the table while enumerating it directly would break the
                // enumeration.
                foreach (var wzorRodzWiersz in ds.FKRozrachunkiWzorceRodzaje.Where(r => !wzrRozrRodz.Contains(r.WzrRozrRodz)).ToArray())
                {
                    ds.FKRozrachunkiWzorceRodzaje.RemoveFKRozrachunkiWzorceRodzajeRow(wzorRodzWiersz);
                }
            }


            // Each listed kind is loaded with its own pair of calls. With wzrRozrRodz of
            // {"KSIEGOWO","RAPORT"}, both loaders run twice, once per code, and add their rows to
            // the same ds.
            if (wzrRozrRodz != null)
            {
                foreach (string typWzor in wzrRozrRodz)
                {
                    FKRozrachunkiWzorce.DajWszystkoOkresO(okresO, operatorSymbol, typWzor, ds);
                    FKRozrachunkiWzorceSzablony.DajWszystkoOkresOMod(okresO, operatorSymbol, typWzor, ds);
                }
            }
            else
            {
                FKRozrachunkiWzorce.DajWszystkoOkresO(okresO, operatorSymbol, null, ds);
                FKRozrachunkiWzorceSzablony.DajWszystkoOkresOMod(okresO, operatorSymbol, null, ds);
            }

            // The label of a kind is the Opis of the first matching Kod in this list. A kind with
            // no match keeps its raw code as its label, so a code missing from the list still
            // shows something in the grid.
            KodOpis[] rodzDost = DajWszysktieRodzajeRozr();

            foreach (var rodzajRow in ds.FKRozrachunkiWzorceRodzaje)
            {
                rodzajRow.CustRodzajNazwa = rodzDost.Where(r => r.Kod == rodzajRow.WzrRozrRodz).Select(r => r.Opis).FirstOrDefault() ?? rodzajRow.WzrRozrRodz;
            }
        }

        /// <summary>
        /// Opens a modal sort-order picker centred on oknoRodzica and returns the sort order chosen
        /// in it. It returns null whenever the dialog ends with anything other than OK, including a
        /// plain close. uwzlednicWzorceOperatora chooses between the operator-scoped form and the
        /// general form, which also lets the user manage sort orders (PozwolNaObsluge).
        /// </summary>
        public XRaportySort WyszukajUporzadkowanieRozr(XRaportySort uporzadkowaniePoczatekowe, bool uwzlednicWzorceOperatora, String funkcja, IWin32Window oknoRodzica)
        {
            XRaportySort sortAktualnyW = null;

            if (uwzlednicWzorceOperatora)
            {
                FrmUporzadkowanieRozrOper frmUporzadkowanieRozr = new FrmUporzadkowanieRozrOper(this, upr, okres);

                // The operator form receives the starting selection before it is shown.
                frmUporzadkowanieRozr.WybraneUporzadkowanie = uporzadkowaniePoczatekowe;
                frmUporzadkowanieRozr.Funkcja = funkcja;
                frmUporzadkowanieRozr.PozwolNaWybor = true;
                frmUporzadkowanieRozr.ShowInTaskbar = false;
                frmUporzadkowanieRozr.StartPosition = FormStartPosition.CenterParent;
                DialogResult wynik = frmUporzadkowanieRozr.ShowDialog(oknoRodzica);
                if (wynik == DialogResult.OK)
                {
                    sortAktualnyW = frmUporzadkowanieRozr.WybraneUporzadkowanie;
                }
            }
            else
            {
                FrmUporzadkowanieRozr frmUporzadkowanieRozr = new FrmUporzadkowanieRozr(this, upr, false, okres);

                frmUporzadkowanieRozr.Funkcja = funkcja;
                frmUporzadkowanieRozr.PozwolNaObsluge = true;
                frmUporzadkowanieRozr.PozwolNaWybor = true;
                frmUporzadkowanieRozr.ShowInTaskbar = false;
                frmUporzadkowanieRozr.StartPosition = FormStartPosition.CenterParent;
                // Here the starting selection is assigned in the Shown handler, so it takes effect
                // only after the form has been displayed. The operator branch above assigns it
                // before ShowDialog instead.
                frmUporzadkowanieRozr.Shown += (sender, args) =>
                {
                    frmUporzadkowanieRozr.WybraneUporzadkowanie = uporzadkowaniePoczatekowe;
                };
                DialogResult wynik = frmUporzadkowanieRozr.ShowDialog(oknoRodzica);
                if (wynik == DialogResult.OK)
                {
                    sortAktualnyW = frmUporzadkowanieRozr.WybraneUporzadkowanie;
                }
            }

            return sortAktualnyW;
        }

        /// <summary>
        /// Clears dt and refills it with the functions that can be used for ordering the given
        /// settlement kind. Because of the clear, dt holds only the result of the last call.
        /// </summary>
        public void DajRozrFunkcjeDoUporzadkowania(string wzrRozrRodz, DSUporzadkowanieRozr.FKRozrachunkiFunkcjeDataTable dt)
        {
            dt.Clear();
            FKRozrachunkiFunkcje.DajFunkcjeDoUporzadkowania(wzrRozrRodz, dt);
        }

        /// <summary>
        /// Same clear-then-fill pattern, but for the ageing functions that are offered for
        /// aggregation.
        /// </summary>
        public void DajRozrFunkcjeWiekowanieDoAgregacji(DSUporzadkowanieRozr.FKRozrachunkiFunkcjeDataTable dt)
        {
            dt.Clear();
            FKRozrachunkiFunkcje.DajFunkcjeWiekowaniaDoAgregacji(dt);
        }


        /// <summary>
        /// Asks XRaportySort for the next set number for this function in the current period. The
        /// number is operator-scoped or global depending on daneOperatora, so private and global
        /// sets are numbered separately.
        /// </summary>
        public int DajUporzadkowanieRozrNastepnyLpZestwu(string symbolFunkcji, bool daneOperatora)
        {
            string operatorSymbol = daneOperatora ? upr.Login : String.Empty;
            return XRaportySort.DajNastepnyLpZestawu(okres.okresO, symbolFunkcji, operatorSymbol);
        }

        /// <summary>
        /// Thin pass-through: the XRaportySort object saves itself. The same holds for
        /// ZmienUporzadkowanieRozr and UsunUporzadkowanieRozr below.
        /// </summary>
        public void DopiszUporzadkowanieRozr(XRaportySort xRaportySort)
        {
            xRaportySort.Dopisz();
        }

        public void ZmienUporzadkowanieRozr(XRaportySort xSort)
        {
            xSort.Modyfikuj();
        }

        public void UsunUporzadkowanieRozr(XRaportySort xSort)
        {
            xSort.Usun();
        }

        /// <summary>
        /// Resolves the sort key that applies to one settlement kind. It returns null when the
        /// parameters hold no method for the kind, and also when the referenced definition is not
        /// found. For WgDefinicji it looks up the stored sort by period, function symbol and sort
        /// symbol, adding the login only for a private definition, and returns its keySortZlozony.
        /// For any other method it returns the definition typed into the parameters.
        /// </summary>
        public string DajStosowaneUporzadkowanieRozrZParametrow(ParametryRozr parametry, string rodzajRozr)
        {
            string uporzadkowanie = null;
            if (parametry.DajUporzadkowanieMetoda(rodzajRozr).HasValue)
            {
                if (parametry.DajUporzadkowanieMetoda(rodzajRozr).Value == UporzadkowanieMetodaEnum.WgDefinicji)
                {
                    // A private definition is looked up under the operator's login and a global
                    // one under an empty string. Looking up a private symbol without the login
                    // would find the global record, or none at all.
                    var uporzadkowanieObiektW = XRaportySort.DajObiekt(okres.okresO, parametry.FunkcjaSymbol, parametry.DajUporzadkowanieSymbol(rodzajRozr),
                            parametry.DajUporzadkowanieSymbolPrywatny(rodzajRozr) ? upr.Login : "");
                    if (uporzadkowanieObiektW != null)
                    {
                        uporzadkowanie = uporzadkowanieObiektW.keySortZlozony;
                    }
                }
                else
                {
                    uporzadkowanie = parametry.DajUporzadkowanieWprowadzanyDefinicja(rodzajRozr);
                }
            }

            return uporzadkowanie;
        }

        /// <summary>
        /// Rebuilds the sort-order grid data for every function in the "ROZR" group. It first
        /// generates one kind row per function and settlement kind, then loads the sort orders of
        /// each pair into XRaportySort. parametryOperatora decides whether operator-scoped or
        /// global sort orders are loaded. All three tables are cleared first, so the result
        /// reflects only this call.
        /// </summary>
        internal void DajUporzadkowanieRozrGrid(DSUporzadkowanieRozr ds, bool parametryOperatora)
        {
            ds.XRaportySort.Clear();
            ds.FKRozrachunkiWzorceRodzaje.Clear();
            ds.FKWartDomyslneFun.Clear();

            Int32 okresO = okres.okresO;
            string operatorSymbol = parametryOperatora ? upr.Login : String.Empty;

            FKWartDomyslneFun.DajWszystkoOkresOGrupaMod(okresO, "ROZR", ds);

            foreach (var funkcja in ds.FKWartDomyslneFun)
            {
                foreach (var rodz in DajRodzajeRozr(funkcja.WDomSymbFun))
                {
                    // Kind rows are generated here, not read from storage. The last column joins
                    // the function symbol and the kind code with a slash: function F and kind
                    // KSIEGOWO give "F/KSIEGOWO". DajSorty below uses that combined key as the
                    // sort lookup key.
                    ds.FKRozrachunkiWzorceRodzaje.AddFKRozrachunkiWzorceRodzajeRow((short)okresO, rodz.Kod, funkcja.WDomSymbFun, rodz.Opis,
                        funkcja.WDomSymbFun + "/" + rodz.Kod);
                }
                
            }

            foreach (var rodzajRow in ds.FKRozrachunkiWzorceRodzaje)
            {
                // DajSorty adds its rows to the end of the shared table, so the count taken before
                // the call marks where this kind's rows start.
                int liczbaPrzed = ds.XRaportySort.Rows.Count;
                XRaportySort.DajSorty(okresO, rodzajRow.CustWDomSymbFunIWzr, operatorSymbol, ds.XRaportySort);
                // This loop runs only over the sort rows added by the load above, so earlier
                // rows keep their own function's symbol.
                for (int i = liczbaPrzed; i < ds.XRaportySort.Rows.Count; i++)
                {
                    DSUporzadkowanieRozr.XRaportySortRow sortRow = (DSUporzadkowanieRozr.XRaportySortRow)ds.XRaportySort.Rows[i];
                    sortRow.CustSymbFun = rodzajRow.WDomSymbFun;
                }
            }
        }

        /// <summary>
        /// Builds the full grid, then narrows it to one function when funkcja is non-empty. A null
        /// or empty funkcja leaves everything in place. Sort rows are kept when their WDomSymbFun
        /// equals funkcja. Kind rows are kept when their combined CustWDomSymbFunIWzr key equals
        /// it.
        /// </summary>
        internal void DajUporzadkowanieRozrGrid(DSUporzadkowanieRozr ds, bool parametryOperatora, String funkcja)
        {
            DajUporzadkowanieRozrGrid(ds, parametryOperatora);
            if (!String.IsNullOrEmpty(funkcja))
            {
                // Both tables are copied to arrays before the loops, so rows can be removed
                // without changing the collections being enumerated.
                var sortWiersze = ds.XRaportySort.Cast<DSUporzadkowanieRozr.XRaportySortRow>().ToArray();
                var wzorStrWiersze = ds.FKRozrachunkiWzorceRodzaje.Cast<DSUporzadkowanieRozr.FKRozrachunkiWzorceRodzajeRow>().ToArray();
                foreach (var sortW in sortWiersze)
                {
                    if (sortW.WDomSymbFun != funkcja)
                    {
                        ds.XRaportySort.RemoveXRaportySortRow(sortW);
                    }
                }
                foreach (var wzorStrW in wzorStrWiersze)
                {
                    if (wzorStrW.CustWDomSymbFunIWzr != funkcja)
                    {
                        ds.FKRozrachunkiWzorceRodzaje.RemoveFKRozrachunkiWzorceRodzajeRow(wzorStrW);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the operator's default parameters for a function in the current period and
        /// converts each DataRow into an FKWartDomyslnePar. The resulting array is in table order
        /// and is empty when nothing is stored.
        /// </summary>
        public FKWartDomyslnePar[] DajWartosciDomyslneRozrOper(string funkcja)
        {
            var ds = new DSWartosciDomyslne();
            FKWartDomyslnePar.DajWszystkoOkresOFunkcjaOper(okres.okresO, funkcja, ds);
            FKWartDomyslnePar[] paramTab = new FKWartDomyslnePar[ds.FKWartDomyslnePar.Count];
            for (int i = 0; i < ds.FKWartDomyslnePar.Count; i++ )
            {
                paramTab[i] = FKWartDomyslnePar.DataRow2FKWartDomyslnePar(ds.FKWartDomyslnePar[i]);
            }
            return paramTab;
        }

        /// <summary>
        /// Global counterpart of DajWartosciDomyslneRozrOper: same conversion, but it reads the
        /// parameters stored without an operator.
        /// </summary>
        public FKWartDomyslnePar[] DajWartosciDomyslneRozrGlobal(string funkcja)
        {
            var ds = new DSWartosciDomyslne();
            FKWartDomyslnePar.DajWszystkoOkresOFunkcjaGlobal(okres.okresO, funkcja, ds);
            FKWartDomyslnePar[] paramTab = new FKWartDomyslnePar[ds.FKWartDomyslnePar.Count];
            for (int i = 0; i < ds.FKWartDomyslnePar.Count; i++)
            {
                paramTab[i] = FKWartDomyslnePar.DataRow2FKWartDomyslnePar(ds.FKWartDomyslnePar[i]);
            }
            return paramTab;
        }

        /// <summary>
        /// Builds a ParametryRozr from stored parameter rows by decoding each row according to its
        /// wDomSymbPar. Values are '|'-separated strings. Rows with an unrecognised symbol are
        /// ignored. If two rows share a symbol, the later one wins. An empty array returns a
        /// default ParametryRozr. The array itself must not be null.
        /// </summary>
        public ParametryRozr DajParametryRozr(FKWartDomyslnePar[] parametryZBazy)
        {
            ParametryRozr parametry = new ParametryRozr();
            if (parametryZBazy.Length > 0)
            {
                for (int i = 0; i < parametryZBazy.Length; i++)
                {
                    FKWartDomyslnePar item = parametryZBazy[i];

                    // FunkcjaSymbol comes from the first row that carries a non-empty function
                    // symbol. Later rows do not override it.
                    if (String.IsNullOrEmpty(parametry.FunkcjaSymbol))
                    {
                        parametry.FunkcjaSymbol = item.wDomSymbFun;
                    }
                    const char miedzyWartosc = '|';
                    switch (item.wDomSymbPar)
                    {
                        // Presentation template per settlement kind, stored as "P|template" for a
                        // private template or as a bare template for a global one. "P|WZ1" gives
                        // template WZ1, private. "X|WZ1" gives WZ1, not private. "WZ1" gives WZ1,
                        // not private. A value with three or more parts keeps only its first part
                        // as the template.
                        case "100Rozr01":
                        case "105Rozr01":
                        case "110Rozr01":
                        case "115Rozr01":
                            {
                                string[] parTmp = item.wDomWartPar.Split(miedzyWartosc);
                                bool prywatny = false;
                                string wzorzec;
                                if (parTmp.Length == 2)
                                {
                                    if (parTmp[0] == "P")
                                    {
                                        prywatny = true;
                                    }
                                    wzorzec = parTmp[1];
                                }
                                else
                                {
                                    wzorzec = parTmp[0];
                                }

                                // The same decoding serves all four symbols. Only the target
                                // properties differ, following the RAP_FAKTUR, RAP_ZAPLAT,
                                // KSIEGOWO and RAPORT mapping in
                                // DajSymbolParametruWzorzecPrezentacjiRozr.
                                switch (item.wDomSymbPar)
                                {
                                    case "100Rozr01":
                                        parametry.WzorzecPrezentacjiDekretyRozliczane = wzorzec;
                                        parametry.WzorzecPrezentacjiDekretyRozliczanePrywatny = prywatny;
                                        break;
                                    case "105Rozr01":
                                        parametry.WzorzecPrezentacjiDekretyRozliczajace = wzorzec;
                                        parametry.WzorzecPrezentacjiDekretyRozliczajacePrywatny = prywatny;
                                        break;
                                    case "110Rozr01":
                                        parametry.WzorzecPrezentacjiDekretyKsiegowo = wzorzec;
                                        parametry.WzorzecPrezentacjiDekretyKsiegowoPrywatny = prywatny;
                                        break;
                                    case "115Rozr01":
                                        parametry.WzorzecPrezentacjiDekretyRaportowo = wzorzec;
                                        parametry.WzorzecPrezentacjiDekretyRaportowoPrywatny = prywatny;
                                        break;
                                }

                                break;
                            }
                        // An empty stored value falls back to the code of WgDatyKsiegowej before
                        // parsing, so RodzajDat is always set whenever this row exists.
                        case "200Rozr01":
                            {
                                string rodzajDatZbazy =string.IsNullOrEmpty(item.wDomWartPar) ? 
                                    RodzajDatRozrEnumRozszerzenia.DajKod(RodzajDatRozrEnum.WgDatyKsiegowej) : item.wDomWartPar;
                                parametry.RodzajDat = RodzajDatRozrEnumParser.Parse(rodzajDatZbazy);
                                break;
                            }
                        // The date is parsed with the invariant culture, so the stored form does
                        // not depend on the machine's regional settings. An empty or unparseable
                        // value leaves StanNaDzien untouched.
                        case "210Rozr01":
                            {
                                DateTime dataTmp;
                                if(!string.IsNullOrEmpty(item.wDomWartPar) && 
                                    DateTime.TryParse(item.wDomWartPar, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dataTmp))
                                {
                                    parametry.StanNaDzien = dataTmp;
                                }
                                break;
                            }
                        case "220Rozr01":
                            {
                                string wzorzecSelekcjiZbazy =
                                    string.IsNullOrEmpty(item.wDomWartPar) ? 
                                    WzorzecSelekcjiRozrEnumRozszerzenia.DajKod(WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemWOkresie) : item.wDomWartPar;
                                parametry.WzorzecSelekcji = WzorzecSelekcjiRozrEnumParser.Parse(wzorzecSelekcjiZbazy);
                                break;
                            }
                        // Reporting range, in one of two layouts. Two parts are read as
                        // "dateFrom|dateTo" in the invariant culture. Four parts are read as
                        // "monthFrom|yearFrom|monthTo|yearTo", with the month before the year. Any
                        // part that fails to parse stays null. Any other part count leaves all
                        // four values null. All four properties are reassigned regardless, so one
                        // layout always clears the other.
                        case "230Rozr01":
                            {
                                string[] parTmp = item.wDomWartPar.Split(miedzyWartosc);

                                RokMiesiac? okresOd = null;
                                RokMiesiac? okresDo = null;
                                DateTime? dataOd = null;
                                DateTime? dataDo = null;

                                if (parTmp.Length == 2)
                                {
                                    DateTime dataTmp;
                                    if (DateTime.TryParse(parTmp[0], System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dataTmp))
                                    {
                                        dataOd = dataTmp;
                                    }
                                    if (DateTime.TryParse(parTmp[1], System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dataTmp))
                                    {
                                        dataDo = dataTmp;
                                    }
                                }
                                else if(parTmp.Length == 4)
                                {
                                    int rokTmp, mcTmp;

                                    // Only the year is range-checked here, to 1–9999. The month is
                                    // passed to RokMiesiac exactly as parsed.
                                    if (int.TryParse(parTmp[0], out mcTmp) && int.TryParse(parTmp[1], out rokTmp) &&
                                        rokTmp >= 1 && rokTmp <= 9999)
                                    {
                                        okresOd = new RokMiesiac(rokTmp, mcTmp);
                                    }

                                    if (int.TryParse(parTmp[2], out mcTmp) && int.TryParse(parTmp[3], out rokTmp) &&
                                        rokTmp >= 1 && rokTmp <= 9999)
                                    {
                                        okresDo = new RokMiesiac(rokTmp, mcTmp);
                                    }
                                }

                                parametry.OkresOd = dataOd;
                                parametry.OkresDo = dataDo;
                                parametry.RokMiesiacOd = okresOd;
                                parametry.RokMiesiacDo = okresDo;

                                break;
                            }
                        // RemoveEmptyEntries lets an empty value produce an empty status array
                        // instead of a parse attempt on "". "A||B" yields two statuses.
                        case "300Rozr01":
                            {
                                string[] parTmp = item.wDomWartPar.Split(new[] { miedzyWartosc }, StringSplitOptions.RemoveEmptyEntries);
                                parametry.StatusDokumentow = parTmp.Select(wartosc => StatusDokumentowEnumParser.Parse(wartosc)).ToArray();
                                break;
                            }
                        // Document-selection method, stored as "method" or, for WgDefinicji, as
                        // "method|P|symbol". An empty value becomes Wprowadzany. For WgDefinicji,
                        // parts 1 and 2 are read without a length check, so such a value must have
                        // at least three parts.
                        case "310Rozr01":
                            {
                                string link = string.IsNullOrEmpty(item.wDomWartPar)
                                    ? WyborDokumentowMetodaEnumRozszerzenia.DajKod(WyborDokumentowMetodaEnum.Wprowadzany)
                                    : item.wDomWartPar;
                                string[] parTmp = link.Split('|');
                                WyborDokumentowMetodaEnum metoda = WyborDokumentowMetodaEnumParser.Parse(parTmp[0]);
                                parametry.WyborDokMetoda = metoda;
                                if (metoda == WyborDokumentowMetodaEnum.WgDefinicji)
                                {
                                    parametry.WyborDokSymbolPrywatny = parTmp[1] == "P";
                                    parametry.WyborDokSymbol = parTmp[2];
                                }
                                break;
                            }
                        // Account-selection method, using the same "method|P|symbol" layout and
                        // rules as the document-selection case above.
                        case "320Rozr01":
                            {
                                string link = string.IsNullOrEmpty(item.wDomWartPar)
                                    ? WyborKontMetodaEnumRozszerzenia.DajKod(WyborKontMetodaEnum.Wprowadzany)
                                    : item.wDomWartPar;
                                string[] parTmp = link.Split('|');
                                WyborKontMetodaEnum metoda = WyborKontMetodaEnumParser.Parse(parTmp[0]);
                                parametry.WyborKontMetoda = metoda;
                                if (metoda == WyborKontMetodaEnum.WgDefinicji)
                                {
                                    parametry.WyborKontSymbolPrywatny = parTmp[1] == "P";
                                    parametry.WyborKontSymbol = parTmp[2];
                                }
                                break;
                            }
                        // Selection of the records parsed by WyborObEwMetodaEnumParser, using the
                        // same "method|P|symbol" layout. For WgDefinicji it also needs at least
                        // three parts.
                        case "330Rozr01":
                            {
                                string link = string.IsNullOrEmpty(item.wDomWartPar)
                                    ? WyborKontMetodaEnumRozszerzenia.DajKod(WyborKontMetodaEnum.Wprowadzany)
                                    : item.wDomWartPar;
                                string[] parTmp = link.Split('|');
                                WyborObEwMetodaEnum metoda = WyborObEwMetodaEnumParser.Parse(parTmp[0]);
                                parametry.WyborObEwMetoda = metoda;
                                if (metoda == WyborObEwMetodaEnum.WgDefinicji)
                                {
                                    parametry.WyborObEwSymbolPrywatny = parTmp[1] == "P";
                                    parametry.WyborObEwSymbol = parTmp[2];
                                }
                                break;
                            }
                        // An empty value means every settlement status: unsettled, settled and
                        // partly settled. A non-empty value lists the chosen statuses separated by
                        // '|', and empty entries are skipped.
                        case "400Rozr01":
                            {
                                if (string.IsNullOrEmpty(item.wDomWartPar))
                                {
                                    parametry.StatusRozliczenia = new[]
                                                                      {
                                                                          StatusRozliczeniaEnum.Nierozliczone,
                                                                          StatusRozliczeniaEnum.Rozliczone,
                                                                          StatusRozliczeniaEnum.RozliczoneCzesciowo
                                                                      };
                                }
                                else
                                {
                                    string[] parTmp = item.wDomWartPar.Split(new[] { miedzyWartosc }, StringSplitOptions.RemoveEmptyEntries);
                                    parametry.StatusRozliczenia = parTmp.Select(wartosc => StatusRozliczeniaEnumParser.Parse(wartosc)).ToArray();
                                }
                                break;
                            }
                        // Account level, stored as "kind|level". A blank value defaults to
                        // KontaDoPoziomu with level 0. A non-blank value must have two parts, and
                        // the level must be an integer, or Int32.Parse throws.
                        case "600Rozr01":
                            {
                                if (!String.IsNullOrWhiteSpace(item.wDomWartPar))
                                {
                                    string[] parTmp = item.wDomWartPar.Split(miedzyWartosc);
                                    parametry.PoziomKontRodzaj = PoziomKontEnumParser.Parse(parTmp[0]);
                                    parametry.PoziomKontPoziom = Int32.Parse(parTmp[1]);
                                }
                                else
                                {
                                    parametry.PoziomKontRodzaj = PoziomKontEnum.KontaDoPoziomu;
                                    parametry.PoziomKontPoziom = 0;
                                }
                                break;
                            }
                        // Sort order per settlement kind. A single part means Wprowadzany, symbol
                        // 0, not private. Two parts mean WgDefinicji: "P|3" gives symbol 3,
                        // private, while a non-numeric symbol gives -1. Any other part count keeps
                        // the initial values: Wprowadzany, 0, not private.
                        case "700Rozr01":
                        case "705Rozr01":
                        case "710Rozr01":
                        case "715Rozr01":
                            {
                                string[] parTmp = item.wDomWartPar.Split(miedzyWartosc);
                                UporzadkowanieMetodaEnum metoda = UporzadkowanieMetodaEnum.Wprowadzany;
                                bool prywatny = false;
                                Int32 symbol = 0;
                                if (parTmp.Length == 1)
                                {
                                    metoda = UporzadkowanieMetodaEnum.Wprowadzany;
                                }
                                else if (parTmp.Length == 2)
                                {
                                    metoda = UporzadkowanieMetodaEnum.WgDefinicji;
                                    prywatny = parTmp[0] == "P";
                                    if (Int32.TryParse(parTmp[1], out symbol))
                                    {
                                        symbol = Int32.Parse(parTmp[1]);
                                    }
                                    else 
                                    {
                                        symbol = -1;
                                    }
                                }
                                // The four symbols share this decoding and map to their kinds as
                                // DajSymbolParametruUporzadkowanieRozr shows.
                                switch (item.wDomSymbPar)
                                {
                                    case "700Rozr01":
                                        parametry.UporzadkowanieDekretyRozliczaneMetoda = metoda;
                                        parametry.UporzadkowanieDekretyRozliczaneSymbol = symbol;
                                        parametry.UporzadkowanieDekretyRozliczaneSymbolPrywatny = prywatny;
                                        break;
                                    case "705Rozr01":
                                        parametry.UporzadkowanieDekretyRozliczajaceMetoda = metoda;
                                        parametry.UporzadkowanieDekretyRozliczajaceSymbol = symbol;
                                        parametry.UporzadkowanieDekretyRozliczajaceSymbolPrywatny = prywatny;
                                        break;
                                    case "710Rozr01":
                                        parametry.UporzadkowanieDekretyKsiegowoMetoda = metoda;
                                        parametry.UporzadkowanieDekretyKsiegowoSymbol = symbol;
                                        parametry.UporzadkowanieDekretyKsiegowoSymbolPrywatny = prywatny;
                                        break;
                                    case "715Rozr01":
                                        parametry.UporzadkowanieDekretyRaportowoMetoda = metoda;
                                        parametry.UporzadkowanieDekretyRaportowoSymbol = symbol;
                                        parametry.UporzadkowanieDekretyRaportowoSymbolPrywatny = prywatny;
                                        break;
                                }

                                break;
                            }
                    }
                }
            }

            return parametry;
        }

        /// <summary>
        /// Maps a settlement kind code to the parameter symbol of its presentation template,
        /// matching the 100–115 cases decoded in DajParametryRozr. Any other code throws
        /// ArgumentException.
        /// </summary>
        internal string DajSymbolParametruWzorzecPrezentacjiRozr(string rodzajRozr)
        {
            switch (rodzajRozr)
            {
                case "RAP_FAKTUR":
                    return "100Rozr01";
                case "RAP_ZAPLAT":
                    return "105Rozr01";
                case "KSIEGOWO":
                    return "110Rozr01";
                case "RAPORT":
                    return "115Rozr01";
                default:
                    throw new ArgumentException("rodzajRozr");
            }
        }

        /// <summary>
        /// Maps a settlement kind code to the parameter symbol of its sort order, matching the
        /// 700–715 cases in DajParametryRozr. Unknown codes throw ArgumentException.
        /// </summary>
        internal string DajSymbolParametruUporzadkowanieRozr(string rodzajRozr)
        {
            switch (rodzajRozr)
            {
                case "RAP_FAKTUR":
                    return "700Rozr01";
                case "RAP_ZAPLAT":
                    return "705Rozr01";
                case "KSIEGOWO":
                    return "710Rozr01";
                case "RAPORT":
                    return "715Rozr01";
                default:
                    throw new ArgumentException("rodzajRozr");
            }
        }
        #endregion

        #region Rozrachunki - wartości domyślne
        /// <summary>
        /// Fills the default-values grid for the "ROZR" group. Functions are always loaded.
        /// parametryOperatora then chooses between the operator's parameter rows and the global
        /// ones. Both tables are cleared first. Each parameter row finally gets a readable
        /// description built from its parameter symbol, stored value and function symbol.
        /// </summary>
        internal void DajWartosciDomyslneRozrGrid(DSWartosciDomyslneRozr ds, bool parametryOperatora)
        {
            ds.FKWartDomyslnePar.Clear();
            ds.FKWartDomyslneFun.Clear();

            Int32 okresO = okres.okresO;

            FKWartDomyslneFun.DajWszystkoOkresOGrupaMod(okresO, "ROZR", ds);

            if (parametryOperatora)
            {
                foreach (DSWartosciDomyslneRozr.FKWartDomyslneFunRow funkcjaRow in ds.FKWartDomyslneFun)
                {
                    // In operator mode, a function with no operator-specific defaults is marked
                    // with a note saying it runs on the global parameters. The function row stays
                    // in the grid.
                    if (!funkcjaRow.SaParametryOper)
                    {
                        funkcjaRow.CustSaParametryOperKomentarz = "Brak indywidualnych wartości domyślnych - wykonanie według parametrow globalnych";
                    }
                }
                FKWartDomyslnePar.DajWszystkoOkresOGrupaOper(okresO, "ROZR", ds);
            }
            else
            {
                FKWartDomyslnePar.DajWszystkoOkresOGrupa(okresO, "ROZR", ds);
            }

            foreach (DSWartosciDomyslneRozr.FKWartDomyslneParRow parRow in ds.FKWartDomyslnePar)
            {
                parRow.CustWartoscDomyslna = DajOpisWartosciDomyslnejRozrGrid(parRow.WDomSymbPar, parRow.WDomWartPar, parRow.WDomSymbFun);
            }
        }

        #endregion
    }
}
