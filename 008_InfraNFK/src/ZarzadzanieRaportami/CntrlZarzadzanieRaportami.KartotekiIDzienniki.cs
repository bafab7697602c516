/*
 * Supports the report-management controller with card-file default values and ordering, and with
 * journal print templates and journal ordering. Nearly every call is scoped to the controller's
 * current period, this.okres.okresO. Most calls also choose between operator-specific and global
 * data by passing upr.Login or an empty string as the login. Loaders clear and refill typed
 * DataSets or tables, then fill their Cust* display columns so grid forms can bind to them
 * directly. Default values are stored as pipe-separated strings keyed by parameter symbol:
 * DajParametryKartotek parses them into a ParametryKartotek object, while
 * DajOpisWartosciDomysnejKartotekGrid renders the same strings as text.
 */
using System;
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
    /// <summary>
    /// Kontroler dla zarządzania raportami
    /// </summary>
    public partial class CntrlZarzadzanieRaportami
    {
        #region Uporzackowanie kartotek

        /// <summary>
        /// Loads the ordering grid through the two-argument overload. When a function symbol is
        /// given, it then keeps only the XRaportySort and FKWartDomyslneFun rows of that function;
        /// a null or empty funkcja leaves the full result.
        /// </summary>
        internal void DajUporzadkowanieKartotekGrid(DSUporzadkowanieKartotek ds, bool parametryOperatora, string funkcja)
        {
            DajUporzadkowanieKartotekGrid(ds, parametryOperatora);

            if (string.IsNullOrEmpty(funkcja) == false)
            {
                // The rows are copied to arrays first, so the removals below do not change the row
                // collection that is being enumerated.
                DSUporzadkowanieKartotek.XRaportySortRow[] xs = ds.XRaportySort.Cast<DSUporzadkowanieKartotek.XRaportySortRow>().ToArray();
                DSUporzadkowanieKartotek.FKWartDomyslneFunRow[] fs = ds.FKWartDomyslneFun.Cast<DSUporzadkowanieKartotek.FKWartDomyslneFunRow>().ToArray();

                foreach (var xRow in xs)
                {
                    // The comparison is an exact, case-sensitive string match on the function
                    // symbol.
                    if (xRow.WDomSymbFun != funkcja)
                        ds.XRaportySort.RemoveXRaportySortRow(xRow);
                }
                foreach (var fRow in fs)
                {
                    if (fRow.WDomSymbFun != funkcja)
                        ds.FKWartDomyslneFun.RemoveFKWartDomyslneFunRow(fRow);
                }
            }
        }

        #endregion Uporzackowanie kartotek

        #region Wartości domyślne kartotek

        /// <summary>
        /// Pobiera wartości domyślne kartotek dla biężącego operatora
        /// </summary>
        /// <param name="funkcja">Symbol funkcji dla której mają być pobrane wartości domyślne dla kartotek</param>
        /// <returns>Zestaw wartości domyślnych dla kartotek dla operatora</returns>
        public FKWartDomyslnePar[] DajWartosciDomyslneKartotekOper(string funkcja)
        {
            // A fresh dataset per call means the result holds only the rows this loader returns
            // for the current period and the given function; no rows gives an empty array.
            DSWartosciDomyslne ds = new DSWartosciDomyslne();
            FKWartDomyslnePar.DajWszystkoOkresOFunkcjaOper(okres.okresO, funkcja, ds);

            var parametryGrid = new FKWartDomyslnePar[ds.FKWartDomyslnePar.Count];
            for (int i = 0; i < ds.FKWartDomyslnePar.Count; i++)
            {
                // Each row is converted to an FKWartDomyslnePar object, keeping table order.
                parametryGrid[i] = FKWartDomyslnePar.DataRow2FKWartDomyslnePar(ds.FKWartDomyslnePar[i]);
            }
            return parametryGrid;
        }

        /// <summary>
        /// Pobiera wartości domyślne kartotek dla globalnych wartości domyślnych.
        /// </summary>
        /// <param name="funkcja">Funkcja dla której mają być pobrane wartości domyślne.</param>
        /// <returns>Tablica wartości domyślnych dla wskazanej funkcji.</returns>
        public FKWartDomyslnePar[] DajWartosciDomyslneKartotekGlobal(string funkcja)
        {
            DSWartosciDomyslne ds = new DSWartosciDomyslne();
            // Same conversion as the operator variant above; only the loader differs.
            FKWartDomyslnePar.DajWszystkoOkresOFunkcjaGlobal(okres.okresO, funkcja, ds);

            var parametryGrid = new FKWartDomyslnePar[ds.FKWartDomyslnePar.Count];
            for (int i = 0; i < ds.FKWartDomyslnePar.Count; i++)
            {
                parametryGrid[i] = FKWartDomyslnePar.DataRow2FKWartDomyslnePar(ds.FKWartDomyslnePar[i]);
            }
            return parametryGrid;
        }

        /// <summary>
        /// Metoda tlumaczy dane z bazy na format parametrów kartotek
        /// </summary>
        /// <param name="parametryZBazy">Tablica z parametrami pobranymi z bazy</param>
        /// <returns>Parametry kartotek</returns>
        public ParametryKartotek DajParametryKartotek(FKWartDomyslnePar[] parametryZBazy)
        {
            // Starts from a default ParametryKartotek. Parameters absent from the array keep their
            // defaults, and an empty array returns this object unchanged.
            ParametryKartotek parametry = new ParametryKartotek();

            for (int i = 0; i < parametryZBazy.Length; i++)
            {
                FKWartDomyslnePar parDef = parametryZBazy[i];

                // FunkcjaSymbol is taken from the first row with a non-empty function symbol, and
                // later rows do not overwrite it.
                if (string.IsNullOrEmpty(parametry.FunkcjaSymbol))
                    parametry.FunkcjaSymbol = parDef.wDomSymbFun;
                char sep = '|';
                // Unknown parameter symbols are ignored. If the same symbol appears twice, the
                // later row overwrites the values set by the earlier one.
                switch (parDef.wDomSymbPar)
                {
                    case "10EwKar01":
                        {
                            var tmp = parDef.wDomWartPar.Split(sep);
                            // "P|Nazwa" sets the private flag and the name "Nazwa"; "G|Nazwa" sets
                            // only the name, so the private flag keeps its default.
                            if (tmp.Length == 2) // obsługa zapisu z nowa wersją P|Zapisywana nazwa prywatna
                            {
                                if (tmp[0] == "P")
                                    parametry.WzorzecPrezentacjiPrywatny = true;
                                parametry.WzorzecPrezentacji = tmp[1];
                            }
                            else if (tmp.Length >= 1) //wersja ze zwykłym stringiem
                            {
                                // A value without a separator is used whole. Values with three or
                                // more parts also land here and keep only their first part.
                                parametry.WzorzecPrezentacji = tmp[0];
                            }
                            break;
                        }
                    case "20EwKar01":
                    {
                        // The format is month|year, optionally followed by month|year for the end.
                        // "4|50|9|50" gives OkresOd = RokMiesiac(50, 4) and OkresDo =
                        // RokMiesiac(50, 9); three parts set only the start. Only the year is
                        // range-checked here.
                        var tmp = parDef.wDomWartPar.Split(sep);
                        if (tmp.Length >= 2)
                        {
                            int rok, miesiac;
                            if (int.TryParse(tmp[0], out miesiac) && int.TryParse(tmp[1], out rok) && rok >= 1 && rok <= 9999)
                                parametry.OkresOd = new RokMiesiac(rok, miesiac);
                        }
                        if (tmp.Length == 4)
                        {
                            int rok, miesiac;
                            if (int.TryParse(tmp[2], out miesiac) && int.TryParse(tmp[3], out rok) && rok >= 1 && rok <= 9999)
                                parametry.OkresDo = new RokMiesiac(rok, miesiac);
                        }
                        break;
                    }
                    case "30EwKar01":
                    {
                        // RemoveEmptyEntries drops empty segments, so an empty value gives an
                        // empty status array and "A||B" gives two parsed entries.
                        var tmp = parDef.wDomWartPar.Split(new[]{sep}, StringSplitOptions.RemoveEmptyEntries);
                        parametry.StatusDokumentow = tmp.Select(wartosc => StatusDokumentowEnumParser.Parse(wartosc)).ToArray();
                        break;
                    }
                    case "40EwKar01":
                    {
                        var tmp = parDef.wDomWartPar.Split(new[]{sep});
                        // The value is either the method alone or method|flag|symbol. For
                        // WgDefinicji, tmp[1] and tmp[2] are read directly, so the stored value
                        // must have at least three parts; the flag "P" marks a private symbol.
                        WyborKontMetodaEnum metoda = WyborKontMetodaEnumParser.Parse(tmp [0]);
                        parametry.WyborKontMetoda = metoda;
                        if (metoda == WyborKontMetodaEnum.WgDefinicji)
                        {
                            parametry.WyborKontSymbolPrywatny = tmp[1] == "P";
                            parametry.WyborKontSymbol = tmp[2];
                        }
                        break;
                    }
                    case "50EwKar01":
                    {
                        // Expects kind|level; the level goes through int.Parse, which throws on
                        // non-numeric text.
                        var tmp = parDef.wDomWartPar.Split(sep);
                        parametry.PoziomKontRodzaj = PoziomKontEnumParser.Parse(tmp[0]);
                        parametry.PoziomKontPoziom = int.Parse(tmp [1]);
                        break;
                    }
                    case "55EwKar01":
                    {
                        bool wartPar = false;
                        // TryParse leaves false for empty or unparsable text, so any such value
                        // means false.
                        Boolean.TryParse(parDef.wDomWartPar, out wartPar);
                        parametry.UwzglednicKartotekiZerowe = wartPar;
                        break;
                    }
                    case "60EwKar01":
                    {
                        // Stored as the raw symbol. The grid description resolves it to a name
                        // through FKParGlob, the same group DajKontaPrzeciwstawneDlaKartotek
                        // loads.
                        parametry.KontaPrzeciwstawneSymbol = parDef.wDomWartPar;
                        break;
                    }
                    case "70EwKar01":
                    {
                        // The first part is the object kind and the rest are symbols: "X|A|B"
                        // gives symbols ["A", "B"], and a single part gives an empty symbol array.
                        var tmp = parDef.wDomWartPar.Split(sep);
                        parametry.ObiektyEwidencyjne = ObiektyEwidencyjneEnumParser.Parse(tmp [0]);
                        parametry.ObiektyEwidencyjneSymbole = tmp.Skip(1).ToArray();
                        break;
                    }
                    case "80EwKar01":
                    {
                        // One part, including an empty value (Split returns one empty element),
                        // means Wprowadzany and two parts mean WgDefinicji. Three or more parts
                        // leave the method at its default.
                        string[] danePrzyslonieta = parDef.wDomWartPar.Split(new char[] { '|' });
                        if (danePrzyslonieta.Length == 1) // dla funkcji EWCzyn-01
                        {
                            parametry.UporzadkowanieMetoda = UporzadkowanieMetodaEnum.Wprowadzany;
                        }
                        else if (danePrzyslonieta.Length == 2)
                        {
                            parametry.UporzadkowanieMetoda = UporzadkowanieMetodaEnum.WgDefinicji;
                            // "P|7" gives a private ordering with symbol 7, while "G|x" gives a
                            // non-private ordering with symbol -1 because "x" does not parse.
                            parametry.UporzadkowanieSymbolPrywatny = danePrzyslonieta[0] == "P";
                            int pSort;
                            if (int.TryParse(danePrzyslonieta[1], out pSort))
                                parametry.UporzadkowanieSymbol = pSort;
                            else
                                parametry.UporzadkowanieSymbol = -1;
                        }
                        break;
                    }
                }
            }
            return parametry;
        }

        public void DajKontaPrzeciwstawneDlaKartotek(DataSet ds)
        {
            // The table is cleared when the dataset already has it, so repeated calls replace rows
            // instead of accumulating them. Then group "110KPrzec" is loaded for the period.
            if (ds.Tables["FKParGlob"] != null)
                ds.Tables["FKParGlob"].Clear();
            FKParGlob.DajWszystkoSyGrupy(ds, "110KPrzec", okres);
        }

        internal void DajWartosciDomyslneKartotekGrid(DSWartosciDomyslneKartotek ds, bool parametryOperatora)
        {
            // Both tables are cleared so that reloading the grid replaces the data rather than
            // appending to it.
            ds.FKWartDomyslnePar.Clear();
            ds.FKWartDomyslneFun.Clear();

            // Pobieranie globalnych funkcji
            int okres = this.okres.okresO;
            // The local okres shadows the controller field, which is why the line above reads it
            // through this.okres.
            FKWartDomyslneFun.DajWszystkoOkresOGrupaMod(okres, "EWKartK", ds);
            // Pobieranie odpowiednich globalnych parametrów
            if (parametryOperatora)
            {
                foreach (DSWartosciDomyslneKartotek.FKWartDomyslneFunRow wDomFun in ds.FKWartDomyslneFun)
                {
                    // Each function without operator-specific values gets a comment saying the
                    // global values apply. This runs before the parameter rows are loaded.
                    if (wDomFun.SaParametryOper == false)
                        wDomFun.CustSaParametryOperKomentarz = "Brak indywidualnych wartości domyślnych - wykonanie według parametrow globalnych";
                }


                // With operator parameters, the parameter rows come from the operator loader;
                // otherwise the branch below uses the plain group loader.
                FKWartDomyslnePar.DajWszystkoOkresOGrupaOper(okres, "EWKartK", ds);
            }
            else
            {
                FKWartDomyslnePar.DajWszystkoOkresOGrupa(okres, "EWKartK", ds);
            }

            foreach (DSWartosciDomyslneKartotek.FKWartDomyslneParRow wDomPar in ds.FKWartDomyslnePar)
            {
                // Every loaded parameter row gets the display text built from its stored value and
                // function.
                wDomPar.CustWartoscDomyslna = DajOpisWartosciDomysnejKartotekGrid(wDomPar.WDomSymbPar, wDomPar.WDomWartPar, wDomPar.WDomSymbFun);
            }
        }

        /// <summary>
        /// Turns one stored default value into grid text by parameter symbol. An unknown symbol
        /// gives "BŁĄD", and an empty result becomes "Niedefiniowane".
        /// </summary>
        internal string DajOpisWartosciDomysnejKartotekGrid(string symbPar, string wartPar, string symbolFunkcji)
        {
            char sep = '|';
            string[] podzielone = null;
            string nieobslugiwanyOpis = "BŁĄD";
            string niedefiniowane = "Niedefiniowane";

            var wartosc = string.Empty;
            switch (symbPar)
            {
                case "10EwKar01":
                    {
                        wartosc = wartPar;
                        break;
                    }
                case "20EwKar01":
                    {
                        podzielone = wartPar.Split(sep);
                        RokMiesiac? okOd = null;
                        RokMiesiac? okDo = null;
                        int rok, miesiac;
                        // The start period is set only when there are at least two parts, both
                        // parse, and the year is within 1..9999.
                        if (podzielone.Length >= 2 && int.TryParse(podzielone[0], out miesiac) && int.TryParse(podzielone[1], out rok) && rok >= 1 && rok <= 9999)
                            okOd = new RokMiesiac(rok, miesiac);
                        if (podzielone.Length == 4)
                        {
                            // With four parts, an unparsable end period breaks before any text is
                            // built, so the result is Niedefiniowane even when the start parsed.
                            if (!(int.TryParse(podzielone[2], out miesiac) && int.TryParse(podzielone[3], out rok) && rok >= 1 && rok <= 9999))
                                break;
                            okDo = new RokMiesiac(rok, miesiac);
                        }
                        else if (!okOd.HasValue && !okDo.HasValue)
                            break;
                        // "4|50" gives "od " plus the start text; "4|50|9|50" gives "od … do …";
                        // "x|y|9|50" gives only "do …".
                        if (okOd.HasValue)
                            wartosc = "od " + ObsDokFunkcje.FUNOkresyOperatoraOkres(okOd.Value.Rok, okOd.Value.Miesiac);
                        if (!okDo.HasValue)
                            break;
                        if (okOd.HasValue)
                            wartosc += " ";
                        wartosc = wartosc + "do " + ObsDokFunkcje.FUNOkresyOperatoraOkres(okDo.Value.Rok, okDo.Value.Miesiac);
                        break;
                    }
                case "30EwKar01":
                    {
                        podzielone = wartPar.Split(sep);
                        // Each status is parsed and replaced by its description, giving one line
                        // per status. Here the split keeps empty segments and passes them to the
                        // parser as well.
                        podzielone = podzielone.Select(w => StatusDokumentowEnumRozszerzenia.DajOpis(StatusDokumentowEnumParser.Parse(w))).ToArray();
                        wartosc = string.Join(Environment.NewLine, podzielone);
                        break;
                    }
                case "40EwKar01":
                    {
                        podzielone = wartPar.Split(sep);
                        WyborKontMetodaEnum metoda = WyborKontMetodaEnumParser.Parse(podzielone[0]);
                        wartosc = WyborKontMetodaEnumRozszerzenia.DajOpis(metoda);
                        if (metoda != WyborKontMetodaEnum.WgDefinicji)
                            break;
                        // For WgDefinicji, the flag and symbol are appended as "description:
                        // P|SYM"; other methods show only the description.
                        wartosc = wartosc + ": " + podzielone[1] + "|" + podzielone[2];
                        break;
                    }
                case "50EwKar01":
                    {
                        podzielone = wartPar.Split(sep);
                        PoziomKontEnum typPoziomu = PoziomKontEnumParser.Parse(podzielone[0]);
                        // int.Parse throws on a non-numeric level.
                        int poziom = int.Parse(podzielone[1]);
                        switch (typPoziomu)
                        {
                            case PoziomKontEnum.KontaDoPoziomu:
                                wartosc = "Do poziomu: " + DajOpisPoziomKont(poziom);
                                break;
                            case PoziomKontEnum.KontaTylkoZPoziomu:
                                wartosc = "Tylko z poziomu: " + DajOpisPoziomKont(poziom);
                                break;
                            // Kinds other than the two handled here give BŁĄD.
                            default:
                                wartosc = nieobslugiwanyOpis;
                                break;
                        }
                        break;
                    }
                case "55EwKar01":
                    {
                        bool pozZero = false;
                        // An empty or unparsable value counts as false and shows "Nie".
                        Boolean.TryParse(wartPar, out pozZero);
                        wartosc = pozZero ? "Tak" : "Nie";
                        break;
                    }
                case "60EwKar01":
                    {
                        try
                        {
                            // Any exception from the name lookup falls back to showing the stored
                            // symbol itself.
                            wartosc = FKParGlob.DajNazweParametru(okres.okresO, wartPar);
                        }
                        catch
                        {
                            wartosc = wartPar;
                        }
                        break;
                    }
                case "70EwKar01":
                    {
                        podzielone = wartPar.Split(sep);
                        var symObiekty = ObiektyEwidencyjneEnumParser.Parse(podzielone [0]);
                        string opObiekty = ObiektyEwidencyjneEnumRozszerzenia.DajOpis(symObiekty);
                        // "X|A|B" gives the kind description, a space, then "A" and "B" on
                        // separate lines.
                        if (podzielone.Length >= 2)
                            wartosc = opObiekty + " " + string.Join(Environment.NewLine, podzielone, 1, podzielone.Length - 1);
                        else
                            wartosc = opObiekty;
                        break;
                    }
                case "80EwKar01":
                    {
                        // Starts from the raw value, which is kept when the value or function
                        // symbol is empty, the value does not have two parts, the number does not
                        // parse, or the lookup fails or finds nothing.
                        wartosc = wartPar;
                        if (string.IsNullOrEmpty(wartPar) || string.IsNullOrEmpty(symbolFunkcji))
                            break;

                        string[] danePrzyslonieta = wartosc.Split(new char[] { '|' });
                        if (danePrzyslonieta.Length == 2)
                        {
                            bool czyPrywatny = danePrzyslonieta[0] == "P";
                            int pSort;
                            if (int.TryParse(danePrzyslonieta[1], out pSort) == false)
                                break;
                            // "P" looks up the operator's private ordering; any other flag looks
                            // up the global one with an empty login.
                            string login = czyPrywatny ? upr.Login : "";

                            try
                            {
                                // Exceptions from the lookup are swallowed, leaving the raw value
                                // as the text.
                                var xSort = XRaportySort.DajObiekt(okres.okresO, symbolFunkcji, pSort, login);
                                if (xSort != null)
                                {
                                    // The text becomes flag|ordering name, then the presentation
                                    // key on a new line.
                                    wartosc = danePrzyslonieta[0] + "|" + xSort.wNzSortu + Environment.NewLine + xSort.keyPrezentacja;
                                }
                            }
                            catch { }
                        }
                      
                        break;
                    }
                default:
                    wartosc = nieobslugiwanyOpis;
                    break;
            }
            if (string.IsNullOrEmpty(wartosc))
                wartosc = niedefiniowane;
            return wartosc;
        }

        /// <summary>
        /// Builds the template list for the grid: the operator's private templates (only when
        /// requested) first, then the global ones. Codes are prefixed "P|" or "G|", the same form
        /// the 10EwKar01 value is parsed in.
        /// </summary>
        internal Infra.Typy.KodOpis[] DajWzorceWydrukowKartotekDlaFunkcji(string funkcjaSymbol, bool uwzglednicParametryOperatora)
        {
            Infra.Typy.KodOpis[] wzorce = null;

            Infra.Typy.KodOpis[] wzorcePrywatne;
            if (uwzglednicParametryOperatora)
            {
                wzorcePrywatne = FKKartotekiWzorce.DajWzorceSkrot(this.okres.okresO, upr.Login);
            }
            else
            {
                // When operator templates are not wanted, an empty array keeps the merge below
                // uniform.
                wzorcePrywatne = new KodOpis[0];
            }
            Infra.Typy.KodOpis[] wzorceGlobalne = FKKartotekiWzorce.DajWzorceSkrot(this.okres.okresO, string.Empty);

            foreach (var w in wzorcePrywatne)
            {
                // The prefixes are written into the Kod of the loaded objects in place.
                w.Kod = "P|" + w.Kod;
            }
            foreach (var w in wzorceGlobalne)
            {
                w.Kod = "G|" + w.Kod;
            }

            // With two private and three global templates, the result has five entries, and the
            // globals sit at indexes 2 to 4.
            wzorce = new Infra.Typy.KodOpis[wzorcePrywatne.Length + wzorceGlobalne.Length];
            Array.Copy(wzorcePrywatne, wzorce, wzorcePrywatne.Length);
            Array.Copy(wzorceGlobalne, 0, wzorce, wzorcePrywatne.Length, wzorceGlobalne.Length);

            return wzorce;
        }

        internal void DajOkresySprawDlaWartosciDomyslnychKartotek(DSWartosciDomyslneKartotek.FKOkresySprawozdawczeDataTable dt)
        {
            // Cleared first so the reload replaces existing rows.
            dt.Clear();
            FKOkresySprawozdawcze.DajWszystkoOkresOSkrot(this.okres.okresO, dt);

            foreach (DSWartosciDomyslneKartotek.FKOkresySprawozdawczeRow row in dt)
            {
                // Fills the two display columns from the row's year and month.
                row.CustRokMies = ObsDokFunkcje.FUNOkresyOperatoraOkres(row.Rok, row.Mies);
                row.CustOpis = ObsDokFunkcje.FUNOkresyOperatoraOpis(row.Mies);
            }
            // AcceptChanges marks the computed column values as unchanged, so the table carries no
            // pending edits.
            dt.AcceptChanges();
        }

        #endregion Wartości domyślne kartotek

        #region Wzorce wydruków dzienników

        /// <summary>
        /// Wyświetla okno wyboru wzorca wydruków dzienników.
        /// </summary>
        /// <param name="wzorzecPoczatkowy">Wzorzec zaznaczony na starcie.</param>
        /// <returns>Wybrany wzorzec wydruków dzienników lub null, gdy wybór został anulowany.</returns>
        public FKDziennikiWzorce WyszukajWzorzecWydrukowDziennikow(FKDziennikiWzorce wzorzecPoczatkowy, bool uwzlednicWzorceOperatora, string wzrDzRodz,
            IWin32Window oknoRodzica)
        {
            // Stays null when the dialog is not closed with OK.
            FKDziennikiWzorce zwracany = null;

            FrmWzorceWydrukowDziennikow frm;
            if (uwzlednicWzorceOperatora)
            {
                // The operator form receives the initial template before it is shown.
                FrmWzorceWydrukowDziennikowOper fOper = new FrmWzorceWydrukowDziennikowOper(this, upr, okres);
                fOper.WybranyWzorzec = wzorzecPoczatkowy;
                fOper.FiltrRozdajDziennika = wzrDzRodz;
                fOper.PozwolNaWybor = true;
                fOper.ShowInTaskbar = false;
                fOper.StartPosition = FormStartPosition.CenterParent;
                if (fOper.ShowDialog(oknoRodzica) == DialogResult.OK)
                    zwracany = fOper.WybranyWzorzec;
            }
            else
            {
                // The global form is opened with maintenance allowed as well as selection.
                frm = new FrmWzorceWydrukowDziennikow(this, upr,false, okres);
                frm.FiltrRozdajDziennika = wzrDzRodz;
                frm.PozwolNaObsluge = true;
                frm.PozwolNaWybor = true;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;
                // The global form gets the initial selection in its Shown handler, so it is
                // applied only after the form has been displayed.
                frm.Shown += (sender, args) =>
                {
                    frm.WybranyWzorzecWydruku = wzorzecPoczatkowy;
                };
                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                    zwracany = frm.WybranyWzorzecWydruku;
            }
            return zwracany;
        }

        public void DajDziennikiFunkcjeDoWyboru(string wzrDzRodz, DSWzorceWydrukowDziennikow.FKDziennikiFunkcjeWyborDataTable dt)
        {
            FKDziennikiFunkcje.DajFunkcjeDoWyboru(wzrDzRodz, dt);
        }

        public bool CzyIstniejeSymbolWzorcaWydrukowDziennikow(string symbol, string rodzaj, bool daneOperatora)
        {
            // An empty login addresses global templates, while the operator login addresses the
            // operator's own.
            string login = daneOperatora ? upr.Login : string.Empty;
            return FKDziennikiWzorce.CzyIstnieje(okres.okresO, login, symbol, rodzaj);
        }

        public FKDziennikiWzorce DajWzorzecWydrukowDziennikow(string symbol, string rodzaj, bool daneOperatora)
        {
            string login = daneOperatora ? upr.Login : string.Empty;
            return FKDziennikiWzorce.DajObiekt(okres.okresO, login, symbol, rodzaj); ;
        }

        public KodOpis[] DajRodzajeDziennikow()
        {
            // The default list is the one for FK-EWDziennik-01, which has all four kinds.
            return DajRodzajeDziennikow("FK-EWDziennik-01");
        }

        public KodOpis[] DajRodzajeDziennikow(string funkcja)
        {
            // Two function symbols have kind lists: FK-EWDziennik-02 gets only dekrety and dowody.
            // Any other symbol gets an empty array and therefore no kind rows in
            // DajUporzadkowanieDziennikowGrid.
            if (funkcja == "FK-EWDziennik-01")
                return new KodOpis[]
                {
                    new KodOpis("DEKRETY", "DZIENNIKI - dekrety"),
                    new KodOpis("DOWODY", "DZIENNIKI - dowody"),
                    new KodOpis("REJESTRY", "DZIENNIKI - rejestry"),
                    new KodOpis("RDREJESTRU", "DZIENNIKI - rodzaje rejestrów"),
                };
            if (funkcja == "FK-EWDziennik-02")
                return new KodOpis[]
                {
                    new KodOpis("DEKRETY", "DZIENNIKI - dekrety"),
                    new KodOpis("DOWODY", "DZIENNIKI - dowody")
                };
            return new KodOpis[0];
        }

        public void DopiszWzorzecWydrukowDziennikow(FKDziennikiWzorce wzorzec, FKDziennikiWzorceSzablony[] funkcje)
        {
            // The template and its szablony rows are inserted in one transaction.
            // ZatwierdzPrzyDispose is reached only after every insert has returned, so an
            // exception skips it.
            using (ITransakcjaBD tran = IoC.DajObiekt<ITransakcjaBD>())
            {
                wzorzec.Dopisz();
                foreach (FKDziennikiWzorceSzablony user in funkcje)
                {
                    user.Dopisz();
                }
                tran.ZatwierdzPrzyDispose();
            }
        }

        public void ZmienWzorzecWydrukowDziennikow(FKDziennikiWzorce wzorzec, FKDziennikiWzorceSzablony[] funkcje)
        {
            // The controller's period is used for the delete, not wzorzec.okresO.
            int okres = this.okres.okresO;

            using (ITransakcjaBD tran = IoC.DajObiekt<ITransakcjaBD>())
            {
                // Stored szablony for the template's key are deleted first, then the template is
                // modified and the passed set is inserted. As a result, the array fully replaces
                // what was stored, and an empty array leaves no szablony.
                FKDziennikiWzorceSzablony.UsunSzablonyDlaWzorca(okres, wzorzec.wzrDzSymb, wzorzec.wzrDzRodz, wzorzec.operat);
                wzorzec.Modyfikuj();
                foreach (FKDziennikiWzorceSzablony user in funkcje)
                {
                    user.Dopisz();
                }
                tran.ZatwierdzPrzyDispose();
            }
        }

        public void UsunWzorzecWydrukowDziennikow(FKDziennikiWzorce wzorzec)
        {
            // A single call without a transaction; any dependent szablony are not touched here.
            wzorzec.Usun();
        }

        public void KopiujWzorzecWydrukowDziennikow(FKDziennikiWzorce zrodloKopii, FKDziennikiWzorce nowyWzorzec)
        {
            using (ITransakcjaBD tran = IoC.DajObiekt<ITransakcjaBD>())
            {
                // The new template is inserted before the szablony are copied from the source key
                // to the new key. okresO.Value throws InvalidOperationException if either period
                // is null.
                nowyWzorzec.Dopisz();
                FKDziennikiWzorceSzablony.KopiujSzablony(
                    zrodloKopii.okresO.Value, zrodloKopii.wzrDzSymb, zrodloKopii.wzrDzRodz, zrodloKopii.operat,
                    nowyWzorzec.okresO.Value, nowyWzorzec.wzrDzSymb, nowyWzorzec.wzrDzRodz, nowyWzorzec.operat);
                tran.ZatwierdzPrzyDispose();
            }
        }

        public void DajDefinicjeWzorcaWydrukowDziennikow( string symbol,  bool daneOperatora, string rodzajDziennika, DSWzorceWydrukowDziennikow ds)
        {
            string login = daneOperatora ? upr.Login : string.Empty;
            // The login choice follows the same rule as the other template queries: operator login
            // or empty for global.
            FKDziennikiWzorceSzablony.DajWszystkoOkresOWzorzec(okres.okresO, symbol, login, rodzajDziennika, ds);
        }

        internal void DajWzorceWydrukowDziennikow(DSWzorceWydrukowDziennikow ds, bool daneOperatora, string wzrDzRodz)
        {
            string loginOperatora = daneOperatora ? upr.Login : string.Empty;
            int ok = okres.okresO;
            // Kinds are loaded first. When wzrDzRodz is set, kinds other than that one are
            // removed; a null or empty value keeps all of them.
            FKDziennikiWzorce.DajWzorceRodzajeDziennikow(ok, loginOperatora, ds.FKDziennikiWzorceRodzaje);
            // ewentualne filtrowanie jeżeli wzorzec filtrowany po jednym rodzajo
            if (!string.IsNullOrEmpty(wzrDzRodz))
            {
                // The snapshot array lets rows be removed without changing the collection being
                // enumerated.
                var rows = ds.FKDziennikiWzorceRodzaje.Where(r => r.WzrDzRodz != wzrDzRodz).ToArray();
                foreach (var row in rows)
                {
                    ds.FKDziennikiWzorceRodzaje.RemoveFKDziennikiWzorceRodzajeRow(row);
                }
            }
            // Templates and their szablony are then loaded with the same login and kind filter.
            FKDziennikiWzorce.DajWszystkoOkresO(ok, loginOperatora, wzrDzRodz, ds);
            FKDziennikiWzorceSzablony.DajWszystkoOkresOMod(ok, loginOperatora, wzrDzRodz, ds);

            // Uzupełnianie nazw rodzajów
            KodOpis[] podpowiedzi = DajRodzajeDziennikow();
            foreach (DSWzorceWydrukowDziennikow.FKDziennikiWzorceRodzajeRow rodzajRow in ds.FKDziennikiWzorceRodzaje)
            {
                // Names come from the FK-EWDziennik-01 list; a code missing from it is shown as
                // the code itself.
                rodzajRow.CustRodzajNazwa = podpowiedzi.Where(r => r.Kod == rodzajRow.WzrDzRodz).Select(r => r.Opis).FirstOrDefault() ?? rodzajRow.WzrDzRodz;
            }
        }

        #endregion Wzorce wydruków dzienników

        #region Uporządkowanie dzienników

        public XRaportySort WyszukajUporzadkowanieDziennikow(XRaportySort uporzadkowaniePoczatekowe, bool uwzlednicWzorceOperatora, string funkcja, IWin32Window oknoRodzica)
        {
            // Stays null when the dialog is cancelled. The two branches mirror the template
            // selection dialog above.
            XRaportySort zwracany = null;

            FrmUporzadkowanieDziennikow frm;
            if (uwzlednicWzorceOperatora)
            {
                FrmUporzadkowanieDziennikowOper fOper = new FrmUporzadkowanieDziennikowOper(this, upr, okres);
                fOper.WybraneUporzadkowanie = uporzadkowaniePoczatekowe;
                // filtr funkcji jest niepotrzebny bo od razu logujemy się z funkcji w której symbol został wybrany
                // zostaje dla weryfikacji w bezpośrednich wywołaniach w razie wprowadzania modyfikacji
                fOper.Funkcja = funkcja;
                fOper.PozwolNaWybor = true;
                fOper.ShowInTaskbar = false;
                fOper.StartPosition = FormStartPosition.CenterParent;
                if (fOper.ShowDialog(oknoRodzica) == DialogResult.OK)
                    zwracany = fOper.WybraneUporzadkowanie;
            }
            else
            {
                frm = new FrmUporzadkowanieDziennikow(this, upr, false, okres);
                // filtr funkcji jest niepotrzebny bo od razu logujemy się z funkcji w której symbol został wybrany
                // zostaje dla weryfikacji w bezpośrednich wywołaniach w razie wprowadzania modyfikacji
                frm.Funkcja = funkcja;
                frm.PozwolNaObsluge = true;
                frm.PozwolNaWybor = true;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;
                // As with the template dialog, the global form receives the initial ordering only
                // once it has been displayed.
                frm.Shown += (sender, args) =>
                {
                    frm.WybraneUporzadkowanie = uporzadkowaniePoczatekowe;
                };
                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                    zwracany = frm.WybraneUporzadkowanie;
            }
            return zwracany;
        }

        public void DajDziennikiFunkcjeDoUporzadkowania(string wzrDzRodz, DSUporzadkowanieDziennikow.FKDziennikiFunkcjeDataTable dt)
        {
            // Cleared first so repeated calls do not accumulate rows.
            dt.Clear();
            FKDziennikiFunkcje.DajFunkcjeDoUporzadkowania(wzrDzRodz, dt);
        }

        public int DajUporzadkowanieDziennikowNastepnyLpZestwu(string symbolFunkcji, bool daneOperatora)
        {
            // An empty login targets the global orderings, while the operator login targets the
            // operator's own set numbering.
            string login = daneOperatora ? upr.Login : string.Empty;
            return XRaportySort.DajNastepnyLpZestawu(okres.okresO, symbolFunkcji, login);
        }

        public void DopiszUporzadkowanieDziennikow(XRaportySort xRaportySort)
        {
            // This method and the change and delete methods below pass straight to the single
            // object, without a transaction.
            xRaportySort.Dopisz();
        }

        public void ZmienUporzadkowanieDziennikow(XRaportySort xSort)
        {
            xSort.Modyfikuj();
        }

        public void UsunUporzadkowanieDziennikow(XRaportySort xSort)
        {
            xSort.Usun();
        }

        /// <summary>
        /// Returns null when no ordering method is set for the journal kind.
        /// </summary>
        public string DajStosowaneUporzadkowanieDziennikiZParametrow(ParametryDziennikow parametry, string rodzajDziennika)
        {
            string stosowaneUporzadkowanie = null;
            if (parametry.DajUporzadkowanieMetoda(rodzajDziennika).HasValue)
            {
                if (parametry.DajUporzadkowanieMetoda(rodzajDziennika).Value == UporzadkowanieMetodaEnum.WgDefinicji) // dziennik wydruk 30
                {
                    // Looks the definition up by function, symbol and, for a private ordering, the
                    // operator login. If nothing is found, the result stays null.
                    var us = XRaportySort.DajObiekt(okres.okresO, parametry.FunkcjaSymbol, parametry.DajUporzadkowanieSymbol(rodzajDziennika),
                                parametry.DajUporzadkowanieSymbolPrywatny(rodzajDziennika) ? upr.Login : "");
                    if (us != null)
                        stosowaneUporzadkowanie = us.keySortZlozony;
                }
                else // dziennik wydruk 40
                {
                    // Other methods use the definition entered directly in the parameters.
                    stosowaneUporzadkowanie = parametry.DajUporzadkowanieWprowadzanyDefinicja(rodzajDziennika);
                }
            }

            return stosowaneUporzadkowanie;
        }

        internal void DajUporzadkowanieDziennikowGrid(DSUporzadkowanieDziennikow ds, bool parametryOperatora)
        {
            // All three tables are cleared because the rows below are appended.
            ds.XRaportySort.Clear();
            ds.FKDziennikiWzorceRodzaje.Clear();
            ds.FKWartDomyslneFun.Clear();

            // Pobieranie globalnych funkcji
            int okres = this.okres.okresO;
            string loginOperatora = parametryOperatora ? upr.Login : string.Empty;
            // Loads the functions of the journal group for the current period.
            FKWartDomyslneFun.DajWszystkoOkresOGrupaMod(okres, "FK-EW-Dziennik", ds);

            // Pobieranie rodzajów dziennika
            foreach (DSUporzadkowanieDziennikow.FKWartDomyslneFunRow fun in ds.FKWartDomyslneFun)
            {
                foreach (KodOpis rodzaj in DajRodzajeDziennikow(fun.WDomSymbFun))
                {
                    // Adds one kind row per function and kind, keyed "function/kind". For example,
                    // FK-EWDziennik-02 yields "FK-EWDziennik-02/DEKRETY" and
                    // "FK-EWDziennik-02/DOWODY".
                    ds.FKDziennikiWzorceRodzaje.AddFKDziennikiWzorceRodzajeRow((short)okres, rodzaj.Kod, fun.WDomSymbFun, rodzaj.Opis, fun.WDomSymbFun + "/" + rodzaj.Kod);
                }
            }

            // Pobieranie uporządkowania
            foreach (DSUporzadkowanieDziennikow.FKDziennikiWzorceRodzajeRow rodzaj in ds.FKDziennikiWzorceRodzaje)
            {
                // The count taken before loading marks where this kind's rows begin, so only the
                // newly appended orderings get the function symbol.
                int poczatek = ds.XRaportySort.Count;
                // Orderings are stored under the composite "function/kind" key, which is passed
                // here as the function symbol.
                XRaportySort.DajSorty(okres, rodzaj.CustWDomSymbFunIWzr, loginOperatora, ds.XRaportySort);
                for (int i = poczatek; i < ds.XRaportySort.Count; i++)
                {
                    ds.XRaportySort[i].CustSymbFun = rodzaj.WDomSymbFun;
                }
            }
        }

        #endregion Uporządkowanie dzienników
    }
}
