/*
 * Loads, saves and lists three kinds of stored report settings: data-selection patterns (a
 * FKObrotySaldaSelekcjaWyk header plus FKObrotySaldaSelekcjaDef rows), card printout patterns
 * (FKKartotekiWzorce plus FKKartotekiWzorceSzablony rows) and card orderings (XRaportySort). It
 * also fills the descriptive columns of document-choice definition rows. Every lookup is scoped to
 * okres.okresO and to an operator key, which is upr.Login for the operator's own data and an empty
 * string for general data. Writes that touch a header and its detail rows run inside one
 * ITransakcjaBD from IoC, and ZatwierdzPrzyDispose is called only as the last step, so an
 * exception skips it. Picker methods open a modal form and return the chosen item only on OK,
 * otherwise null.
 */
using System;
using System.Data;
using System.Linq;
using Infra.Bezpieczenstwo;
using System.Windows.Forms;
using Infra.Formy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;
using Infra.Testy;
using Wydruki;

namespace Infra.NFK.ZarzadzanieRaportami
{
    public partial class CntrlZarzadzanieRaportami
    {

        // Uzupelnia kolumny opisowe
        public void WybDokDefUzupelnijKolumnyOpisowe(DSWybDok.FKWyborDokDefRow defRow)
        {
            // The three description columns are built in locals and written to the row together at
            // the end, so every branch below must leave rd and definicjaWybDokOpis assigned.
            WybDokWgEnum wybDokWgEnum;
            string wbw;
            string rd;
            string definicjaWybDokOpis;

            // wbw holds the raw WyborDokWg code, a space, then the description of the parsed enum
            // value.
            wybDokWgEnum = WybDokWgEnumParser.Parse(defRow.WyborDokWg);
            wbw = defRow.WyborDokWg + " " + WybDokWgEnumRozszerzenia.DajOpis(wybDokWgEnum);

            // The description depends on the definition kind: mask text for "M", "Od - Do" for "P"
            // (for example Od "100" and Do "199" give "100 - 199"), the single key for "L"; any
            // other kind puts the same error text into both locals.
            switch (defRow.WyborDokRodzDef)
            {
                case "M": rd = "M - Maska"; definicjaWybDokOpis = defRow.WyborDokKluczMaska; break;
                case "P": rd = "P - Przedział"; definicjaWybDokOpis = string.Format("{0} - {1}", defRow.WyborDokKluczOd, defRow.WyborDokKluczDo); break;
                case "L": rd = "L - Wybór z listy"; definicjaWybDokOpis = defRow.WyborDokKlucz; break;
                default: rd = "BŁĄD rodzaju definicji"; definicjaWybDokOpis = "BŁĄD rodzaju definicji"; break;
            }

            // Only these three selection modes append a name to the key description; any other
            // mode keeps the text chosen above.
            switch (wybDokWgEnum)
            {
                case WybDokWgEnum.RodzajuRejestrow: // -- B. Wybór wg rodzaju rejestru
                    // A null name is replaced on the row itself, so the row is changed even though
                    // this method only builds descriptions; TrimEnd then drops the trailing space
                    // left when the appended name is empty, e.g. key "01" with no name gives "01".
                    if (defRow.IsFKRejestryRodzajeNzRodzRejNull()) defRow.FKRejestryRodzajeNzRodzRej = string.Empty;
                    definicjaWybDokOpis += " " + defRow.FKRejestryRodzajeNzRodzRej;
                    definicjaWybDokOpis = definicjaWybDokOpis.TrimEnd();
                    break;
                case WybDokWgEnum.WykazuRejestrow:
                    // Only a list definition has one concrete register key in WyborDokKlucz, so
                    // masks and ranges get no name appended.
                    if (defRow.WyborDokRodzDef == "L") // "L" - Rejestr jest określony listą
                    {
                        // The name is looked up only when the row does not already carry one; a
                        // null result is stored as an empty string, so a later call on the same
                        // row skips the lookup.
                        if (defRow.IsFKRejestryNzRejestruNull())
                        {
                            string nr = FKRejestry.DajNazweRejestru(defRow.OkresO, defRow.WyborDokKlucz);
                            defRow.FKRejestryNzRejestru = nr != null ? nr : string.Empty; // Nazwa rejestru.
                        }
                        definicjaWybDokOpis += " " + defRow.FKRejestryNzRejestru;
                        definicjaWybDokOpis = definicjaWybDokOpis.TrimEnd();
                    }
                    break;
                // Same pattern as for registers: for list definitions, the document-kind name is
                // looked up once, cached in the row and appended to the key.
                case WybDokWgEnum.RodzajuDokumentow:
                    if (defRow.WyborDokRodzDef == "L")
                    {
                        if (defRow.IsFKDokumentyNzDokumentuNull())
                        {
                            string nazwa = FKDokumenty.DajNazweDokumentu(defRow.OkresO, defRow.WyborDokKlucz);
                            defRow.FKDokumentyNzDokumentu = nazwa != null ? nazwa : string.Empty; // Nazwa rodzaju dok.
                        }
                        definicjaWybDokOpis += " " + defRow.FKDokumentyNzDokumentu;
                        definicjaWybDokOpis = definicjaWybDokOpis.TrimEnd();
                    }
                    break;
            }

            // All three custom columns are set here, after both switches have finished.
            defRow.CustWyborDokRodzDefOpis = rd;
            defRow.CustWyborDokKluczOpis = definicjaWybDokOpis;
            defRow.CustWyborDokWgOpis = wbw;
        }


        /// <summary>
        /// Returns the register kinds of the current period as code and description pairs for
        /// choosing documents.
        /// </summary>
        internal Infra.Typy.KodOpis[] DajRodzajeRejestruDoWyboruDok()
        {
            return FKRejestryRodzaje.DajWszystkoSkrotOkresO(this.okres.okresO);
        }

        #region Wzorce selekcji danych
        #region Prywatne

        /// <summary>
        /// Builds an in-memory DSWybDok with one header and one definition row per element of
        /// definicje; nothing is written to the database here. The header and every definition
        /// share okresO, upr.Login and a random symbol so they link together.
        /// </summary>
        private DSWybDok TworzTymczasowaDefinicjeWyborDok(int okresO, FKWyborDokDef[] definicje)
        {
            var rand = new Random();
            // Random.Next(9999999) returns 0 to 9999998, and its decimal text becomes the symbol.
            var r = rand.Next(9999999);
            var symbWyk = r.ToString();

            var ds = new DSWybDok();
            // The sixth argument joins the distinct wyborDokWg values in sorted order with "|";
            // definitions with "C", "B", "C" give "B|C", and an empty array gives an empty string.
            DSWybDok.FKWyborDokWykRow wwyk = ds.FKWyborDokWyk.AddFKWyborDokWykRow(
                (short)okresO,
                upr.Login,
                symbWyk,
                "tymczasowa definicja",
                "tymczasowa definicja",
                string.Join("|", definicje.Select(d => d.wyborDokWg).Distinct().OrderBy(d => d).ToArray()),
                false,
                upr.Login,
                DateTime.Now,
                upr.Login,
                DateTime.Now
                );
            // Definitions get sequence numbers 1, 2, 3… in array order; the cast to short limits
            // this to 32767 rows before overflow.
            for (int i = 0; i < definicje.Length; i++)
            {
                FKWyborDokDef def = definicje[i];
                ds.FKWyborDokDef.AddFKWyborDokDefRow(
                    wwyk.OkresO, 
                    upr.Login, 
                    symbWyk,
                    def.wyborDokWg,
                    (short)(i+1),
                    def.wyborDokDzialanie.ToString(),
                    def.wyborDokRodzDef.ToString(),
                    def.wyborDokKlucz,
                    def.wyborDokKluczOd,
                    def.wyborDokKluczDo,
                    def.wyborDokKluczMaska,
                    upr.Login,
                    DateTime.Now,
                    upr.Login,
                    DateTime.Now,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty
                    );
            }
            return ds;
        }

        #endregion

        #region Wybierz Wzorzec Selekcji
        /// <param name="wzorzecPoczatkowy">tak samo jak w selekcji, tylko bez pól użytkownia i daty czas</param>
        public FKObrotySaldaSelekcjaWyk WyszukajWzorzecSelekcji(FKObrotySaldaSelekcjaWyk wzorzecPoczatkowy, bool uwzlednicWzorceOperatora, string funkcja, IWin32Window oknoRodzica)
        {
            // Stays null when the dialog is cancelled. The operator form gets the initial pattern
            // before it opens. The other form gets it in its Shown handler, so the assignment
            // comes after the form's Load handling has run.
            FKObrotySaldaSelekcjaWyk wybrany = null;
            if (uwzlednicWzorceOperatora)
            {
                var frm = new FrmWzorceSelekcjiOper(this, upr, okres);
                frm.WybranyWzorzec = wzorzecPoczatkowy;
                frm.Funkcja = funkcja;
                frm.PozwolNaWybor = true;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;
                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                    wybrany = frm.WybranyWzorzec;
            }
            else
            {
                var frm = new FrmWzorceSelekcji(this, upr, false, okres);
                frm.Funkcja = funkcja;
                frm.PozwolNaObsluge = true;
                frm.PozwolNaWybor = true;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.Shown += delegate(object sender, EventArgs args)
                    {
                        frm.WybranyWzorzecSelekcji = wzorzecPoczatkowy;
                    };
                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                    wybrany = frm.WybranyWzorzecSelekcji;

            }
            return wybrany;
        }
        #endregion

        /// <summary>
        /// With daneOperatora false the empty operator key checks the general patterns instead of
        /// the current login's.
        /// </summary>
        public bool CzyIstniejeSymbolWykazuSelekcjiDanych(string funkcja, string symbWyk, bool daneOperatora)
        {
            int okresO = this.okres.okresO;
            var op = daneOperatora ? upr.Login : string.Empty;
            return FKObrotySaldaSelekcjaWyk.CzyIstnieje(okresO, op, funkcja, symbWyk); ;
        }

        /// <summary>
        /// Reads the stored definitions into a new dataset, then turns them into a report pattern
        /// through the table-based overload below.
        /// </summary>
        public WzorzecSelekcjiRaportu DajWzorzecSelekcjiRaportu(string funkcja, string symbWyk, bool daneOperatora)
        {
            var ds = new DSWzorceSelekcji();
            DajDefinicjeWzorcaSelekcji(funkcja, symbWyk, daneOperatora, ds);
            return DajWzorzecSelekcjiRaportu(ds.FKObrotySaldaSelekcjaDef);
        }

        /// <summary>
        /// Fills the caller's dataset; the operator key follows the same login-or-empty rule as the
        /// other lookups.
        /// </summary>
        public void DajDefinicjeWzorcaSelekcji(string funkcja, string symbolWyk, bool daneOperatora, DSWzorceSelekcji ds)
        {
            var op = daneOperatora ? upr.Login : string.Empty;
            FKObrotySaldaSelekcjaDef.DajWszystkoDlaWykazu(okres.okresO, funkcja, symbolWyk, op, ds);
        }

        /// <summary>
        /// Converts the table row by row, keeping row order, and passes the array on to the array
        /// overload.
        /// </summary>
        public WzorzecSelekcjiRaportu DajWzorzecSelekcjiRaportu(DSWzorceSelekcji.FKObrotySaldaSelekcjaDefDataTable dt)
        {
            var defs = new FKObrotySaldaSelekcjaDef[dt.Rows.Count];
            for (int i = 0; i < defs.Length; i++)
            {
                defs[i] = FKObrotySaldaSelekcjaDef.DataRow2FKObrotySaldaSelekcjaDef(dt[i]);
            }
            return DajWzorzecSelekcjiRaportu(defs);
        }
        
        /// <summary>
        /// Each definition becomes one FKWartDomyslnePar carrying its period, function, operator,
        /// parameter symbol and value, with two empty strings in between. DajParametryRaportu then
        /// builds report parameters from them, and the new pattern is updated from those
        /// parameters. An empty array yields a pattern updated from no values.
        /// </summary>
        public WzorzecSelekcjiRaportu DajWzorzecSelekcjiRaportu(FKObrotySaldaSelekcjaDef[] definicje)
        {
            WzorzecSelekcjiRaportu wzorzec = new WzorzecSelekcjiRaportu();
            var wartosci= new FKWartDomyslnePar[definicje.Length];      
            for (int i = 0; i < wartosci.Length; i++)
            {
                FKObrotySaldaSelekcjaDef x = definicje[i];
                wartosci[i] = new FKWartDomyslnePar(
                    x.okresO,
                    x.selekcjaSymbFun,
                    x.operator_,
                    x.selekcjaObrSymbPar,
                    x.selekcjaObrWartPar,
                    string.Empty,
                    string.Empty,
                    x.oper,
                    x.dataCzas
                    );
            }
            var par = DajParametryRaportu(wartosci);
            wzorzec.AktualizujWgParametrow(par);
            return wzorzec;
        }


        /// <summary>
        /// ds powinien zawierac tylko informacje dla jednego wzorca 
        /// (jedna definicja dokumentu, kilka definicji wartosci domslnych), 
        /// ktory ma byc dodany do raportu
        /// </summary>
        public void DopiszWzorzecSelekcjiDanych(DSWzorceSelekcji dsDane)
        {
            // Exactly one header row is required; zero or several rows throw before any
            // transaction is opened.
            if (dsDane.FKObrotySaldaSelekcjaWyk.Count != 1)
                throw new ArgumentException("Data set musi zawierac jeden wiersz ze wzorcem selekcji danych w tabeli FKObrotySaldaSelekcjaWyk");

            using (var tbd = IoC.DajObiekt<ITransakcjaBD>())
            {
                // The header gets the current login and time as both creator and last modifier,
                // and is written before its definitions.
                var wyk = FKObrotySaldaSelekcjaWyk.DataRow2FKObrotySaldaSelekcjaWyk(dsDane.FKObrotySaldaSelekcjaWyk[0]);
                wyk.operZaloz = upr.Login;
                wyk.dataCzasZaloz = DateTime.Now;
                wyk.oper = upr.Login;
                wyk.dataCzas = DateTime.Now;
                wyk.Dopisz();

                foreach (var row in dsDane.FKObrotySaldaSelekcjaDef)
                {
                    // Only the modifier fields of each definition are stamped; the remaining
                    // values come from the row as given.
                    var def = FKObrotySaldaSelekcjaDef.DataRow2FKObrotySaldaSelekcjaDef(row);
                    def.oper = upr.Login;
                    def.dataCzas = DateTime.Now;
                    def.Dopisz();
                }
                // Reached only if every write succeeded; an exception from Dopisz leaves the using
                // block without this call.
                tbd.ZatwierdzPrzyDispose();
            }
        }

        public void KopiujWzorzecSelekcji(FKObrotySaldaSelekcjaWyk zrodloKopii, FKObrotySaldaSelekcjaWyk nowaDefinicja)
        {
            using (var tbd = IoC.DajObiekt<ITransakcjaBD>())
            {
                // The new header is written first, then all definitions are copied from the source
                // key (period, operator, function, symbol) to the new key. okresO is nullable, and
                // .Value throws if either header lacks it.
                nowaDefinicja.Dopisz();
                FKObrotySaldaSelekcjaDef.KopiujDefinicje(
                    zrodloKopii.okresO.Value, zrodloKopii.operator_, zrodloKopii.selekcjaSymbFun, zrodloKopii.selekcjaObrSaldaSymb,
                    nowaDefinicja.okresO.Value, nowaDefinicja.operator_, nowaDefinicja.selekcjaSymbFun, nowaDefinicja.selekcjaObrSaldaSymb);
                tbd.ZatwierdzPrzyDispose();
            }
        }

        public void UsunWzorzecSelekcji(FKObrotySaldaSelekcjaWyk dane)
        {
            using (var tbd = IoC.DajObiekt<ITransakcjaBD>())
            {
                // The definitions are removed before their header, both inside the same
                // transaction.
                FKObrotySaldaSelekcjaDef.UsunWszystkoDlaWykazu(
                    dane.okresO.Value, dane.operator_, dane.selekcjaSymbFun, dane.selekcjaObrSaldaSymb);
                dane.Usun();
                tbd.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Replaces a pattern completely. Existing definitions are deleted by the header key, the
        /// header is modified, and every definition row in ds is added again as given. Only the
        /// first header row is used, and an empty header table throws on [0].
        /// </summary>
        public void ZmienWzorzecSelekcji(DSWzorceSelekcji ds)
        {
            using (var tbd = IoC.DajObiekt<ITransakcjaBD>())
            {
                var wyk = ds.FKObrotySaldaSelekcjaWyk[0];
                FKObrotySaldaSelekcjaDef.UsunWszystkoDlaWykazu(wyk.OkresO, wyk.Operator, wyk.SelekcjaSymbFun, wyk.SelekcjaObrSaldaSymb);
                FKObrotySaldaSelekcjaWyk.DataRow2FKObrotySaldaSelekcjaWyk(wyk).Modyfikuj();
                foreach (var defRow in ds.FKObrotySaldaSelekcjaDef)
                    FKObrotySaldaSelekcjaDef.DataRow2FKObrotySaldaSelekcjaDef(defRow).Dopisz();

                tbd.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// zwraca symbole - opisy wzorców selekcji jeżeli uwzględnieni wzorce operatora to w kodzie na początku jest P| lub G|
        /// </summary>
        public Infra.Typy.KodOpis[] DajWzorceSelekcjiDlaFunkcji(string funkcjaSymbol, bool uwzglednicWzorceOperatora)
        {
            // When operator patterns are not wanted an empty array is used instead, so the
            // prefixing and copying below work the same in both cases.
            KodOpis[] operatorSymb = null;
            if (uwzglednicWzorceOperatora)
            {
                operatorSymb = FKObrotySaldaSelekcjaWyk.DajWzorceSkrotDlaFunkcji(okres.okresO, upr.Login, funkcjaSymbol);
            }
            else
            {
                operatorSymb = new KodOpis[] { };
            }
            // General patterns are always included, after the operator's own ones in the result.
            KodOpis[] ogolneSymb = FKObrotySaldaSelekcjaWyk.DajWzorceSkrotDlaFunkcji(okres.okresO, string.Empty, funkcjaSymbol);

            // The KodOpis objects are changed in place: a private "A" and a general "A" become
            // "P|A" and "G|A", so callers can tell them apart and split off the prefix.
            foreach (Infra.Typy.KodOpis k in operatorSymb)
            {
                k.Kod = "P|" + k.Kod; // P od prywatny
            }
            foreach (Infra.Typy.KodOpis k in ogolneSymb)
            {
                k.Kod = "G|" + k.Kod; // G od ogolny
            }
            // The result holds all private entries first and then all general ones, e.g. 2 private
            // and 3 general give an array of 5 with the general entries at indexes 2 to 4.
            var wynik = new KodOpis[operatorSymb.Length + ogolneSymb.Length];
            Array.Copy(operatorSymb, wynik, operatorSymb.Length);
            Array.Copy(ogolneSymb, 0, wynik, operatorSymb.Length, ogolneSymb.Length);
            return wynik;
        }


        /// <summary>
        /// Looks up one pattern header by period, operator key, function and symbol.
        /// </summary>
        public FKObrotySaldaSelekcjaWyk DajWzorzecSelekcji(string symbol, bool daneOperatora, string symbolFunkcji)
        {
            var op = daneOperatora ? upr.Login : string.Empty;
            return FKObrotySaldaSelekcjaWyk.DajObiekt(okres.okresO, op, symbolFunkcji, symbol);
        }

        /// <summary>
        /// Clears the three tables first so repeated calls do not pile up rows, then loads
        /// defaults, headers and definitions for the fixed group "EWObrotyK" and "FK-EWObroty-01",
        /// using either the operator or the general variant.
        /// </summary>
        internal void DajWzorceSelekcjiGrid(DSWzorceSelekcji ds, bool parametryOperatora)
        {
            ds.FKObrotySaldaSelekcjaDef.Clear();
            ds.FKObrotySaldaSelekcjaWyk.Clear();
            ds.FKWartDomyslneFun.Clear();

            var okO = okres.okresO;
            FKWartDomyslneFun.DajWszystkoOkresOGrupaBezSymb(okO, "EWObrotyK", "FK-EWObroty-01", ds);
            if (parametryOperatora == true)
            {
                FKObrotySaldaSelekcjaWyk.DajWszystkoOkresOGrupaBezSymbOper(okO, "EWObrotyK", "FK-EWObroty-01", ds);
                FKObrotySaldaSelekcjaDef.DajWszystkoOkresOGrupaBezSymbOperMod(okO, "EWObrotyK", "FK-EWObroty-01", ds);
            }
            else
            {
                FKObrotySaldaSelekcjaWyk.DajWszystkoOkresOGrupaBezSymb(okO, "EWObrotyK", "FK-EWObroty-01", ds);
                FKObrotySaldaSelekcjaDef.DajWszystkoOkresOGrupaBezSymbMod(okO, "EWObrotyK", "FK-EWObroty-01", ds);
            }

            // uzupełnienie wiersze tabeli z definicjami o wartości domyślne
            foreach (DSWzorceSelekcji.FKObrotySaldaSelekcjaDefRow row in ds.FKObrotySaldaSelekcjaDef)
            {
                // Each definition row gets a display text for its default value, built from its
                // parameter symbol and value.
                row.CustWartoscDomyslna = DajOpisWartosciDomysnejGrid(row.SelekcjaObrSymbPar, row.SelekcjaObrWartPar);
            }
        }

        /// <summary>
        /// Loads everything as the overload above does, then keeps only rows of the given function;
        /// a null or empty function keeps all rows.
        /// </summary>
        internal void DajWzorceSelekcjiGrid(DSWzorceSelekcji ds, bool parametryOperatora, string funkcja)
        {
            DajWzorceSelekcjiGrid(ds, parametryOperatora);
            if (!string.IsNullOrEmpty(funkcja))
            {
                // usuwamy takie wiersze, które nie dotyczą funkcji
                var lstRowsWzorzecselekcji = ds.FKObrotySaldaSelekcjaDef.Cast<DSWzorceSelekcji.FKObrotySaldaSelekcjaDefRow>().ToArray();
                var lstRowsWzorzecWyk = ds.FKObrotySaldaSelekcjaWyk.Cast<DSWzorceSelekcji.FKObrotySaldaSelekcjaWykRow>().ToArray();
                var lstRowsDomyslne = ds.FKWartDomyslneFun.Cast<DSWzorceSelekcji.FKWartDomyslneFunRow>().ToArray();
                foreach (var row in lstRowsWzorzecselekcji)
                {
                    if (row.SelekcjaSymbFun != funkcja)
                     ds.FKObrotySaldaSelekcjaDef.RemoveFKObrotySaldaSelekcjaDefRow(row);
                }
                foreach (var row in lstRowsWzorzecWyk)
                {
                    if (row.SelekcjaSymbFun != funkcja)
                       ds.FKObrotySaldaSelekcjaWyk.RemoveFKObrotySaldaSelekcjaWykRow(row); 
                }
                foreach (var row in lstRowsDomyslne)
                {
                    if (row.WDomSymbFun != funkcja)
                        ds.FKWartDomyslneFun.RemoveFKWartDomyslneFunRow(row);
                }
            }
        }

        #endregion

        #region Wzorce wydruków kartotek

        /// <summary>
        /// Same dialog flow as the selection-pattern picker: null on cancel, and the initial
        /// pattern is set before opening for the operator form or on Shown for the other one.
        /// </summary>
        public FKKartotekiWzorce WyszukajWzorzecWydrukowKartotek(FKKartotekiWzorce wzorzecPoczatkowy, bool uwzlednicWzorceOperatora, IWin32Window oknoRodzica)
        {
            FKKartotekiWzorce wybrany = null;
            if (uwzlednicWzorceOperatora)
            {
                var frm = new FrmWzorceWydrukowKartotekOper(this, upr, okres);
                frm.WybranyWzorzec = wzorzecPoczatkowy;
                frm.PozwolNaWybor = true;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;
                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                    wybrany = frm.WybranyWzorzec;
            }
            else
            {
                var frm = new FrmWzorceWydrukowKartotek(this, upr, false, okres);
                frm.PozwolNaObsluge = true;
                frm.PozwolNaWybor = true;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.Shown += delegate(object sender, EventArgs args)
                    {
                        frm.WybranyWzorzecWydruku = wzorzecPoczatkowy;
                    };
                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                    wybrany = frm.WybranyWzorzecWydruku;

            }
            return wybrany;
        }        

        /// <summary>
        /// Fills the caller's table with the functions that can be chosen for a card printout
        /// pattern.
        /// </summary>
        public void DajKartotekiFunkcjeDoWyboru(DSWzorceWydrukowKartotek.FKKartotekiFunkcjeWyborDataTable dt)
        {
            FKKartotekiFunkcje.DajFunkcjeDoWyboru(dt);
        }

        /// <summary>
        /// Checks whether a printout pattern symbol exists in the current period for the login or,
        /// with an empty key, among general patterns.
        /// </summary>
        public bool CzyIstniejeSymbolWzorcaWydrukowKartotek(string symbol, bool daneOperatora)
        {
            var op = daneOperatora ? upr.Login : string.Empty;
            return FKKartotekiWzorce.CzyIstnieje(okres.okresO, op, symbol);
        }

        public FKKartotekiWzorce DajWzorzecWydrukowKartotek(string symbol, bool daneOperatora)
        {
            var op = daneOperatora ? upr.Login : string.Empty;
            return FKKartotekiWzorce.DajObiekt(okres.okresO, op, symbol);
        }

        /// <summary>
        /// The pattern header and all its templates are written in one transaction, header first.
        /// </summary>
        public void DopiszWzorzecWydrukowKartotek(FKKartotekiWzorce wzorzec, FKKartotekiWzorceSzablony[] funkcje)
        {
            using (var tbd = IoC.DajObiekt<ITransakcjaBD>())
            {
                wzorzec.Dopisz();
                foreach (var f in funkcje)
                    f.Dopisz();

                tbd.ZatwierdzPrzyDispose();
            }
        }

        /// <param name="wzorzec">zawsze dane operatorskie</param>
        public void ZmienWzorzecWydrukowKartotek(FKKartotekiWzorce wzorzec, FKKartotekiWzorceSzablony[] funkcje)
        {
            // The templates are deleted by the current period, symbol and operator, the header is
            // modified, and the given templates are added again, so the stored set ends up equal
            // to funkcje.
            var okO = okres.okresO;
            using (var tbd = IoC.DajObiekt<ITransakcjaBD>())
            {
                FKKartotekiWzorceSzablony.UsunSzablonyDlaWzorca(okO, wzorzec.wzrKartSymb, wzorzec.operator_);
                wzorzec.Modyfikuj();
                foreach (var f in funkcje)
                    f.Dopisz();
                tbd.ZatwierdzPrzyDispose();
            }
        }

        public void UsunWzorzecWydrukowKartotek(FKKartotekiWzorce wzorzec)
        {
            // Deletes through the pattern's own Usun, without a transaction opened here.
            wzorzec.Usun();
        }

        public void KopiujWzorzecWydrukowKartotek(FKKartotekiWzorce zrodloKopii, FKKartotekiWzorce nowyWzorzec)
        {
            using (var tbd = IoC.DajObiekt<ITransakcjaBD>())
            {
                // The new header is written before its templates are copied from the source key to
                // the new key; okresO.Value throws if either period is null.
                nowyWzorzec.Dopisz();
                FKKartotekiWzorceSzablony.KopiujSzablony(zrodloKopii.okresO.Value, zrodloKopii.wzrKartSymb, zrodloKopii.operator_,
                    nowyWzorzec.okresO.Value, nowyWzorzec.wzrKartSymb, nowyWzorzec.operator_);
                tbd.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Loads the templates of one printout pattern into the caller's dataset.
        /// </summary>
        public void DajDefinicjeWzorcaWydrukowKartotek(string symbol, bool daneOperatora, DSWzorceWydrukowKartotek ds)
        {
            var op = daneOperatora ? upr.Login : string.Empty;
            FKKartotekiWzorceSzablony.DajWszystkoOkresOWzorzec(okres.okresO, symbol, op, ds);
        }

        /// <summary>
        /// Maps card column numbers to their data types; the numbers are not contiguous, e.g. 25
        /// gives DateTime, 60 decimal, and 15 throws ArgumentException.
        /// </summary>
        public Type DajTypDanychDlaKolumnyKartoteki(int nrKol)
        {
            switch (nrKol)
            {
                case 10: return typeof(string);
                case 20: return typeof(DateTime);
                case 25: return typeof(DateTime);
                case 30: return typeof(int);
                case 31: return typeof(string);
                case 40: return typeof(string);
                case 50: return typeof(string);
                case 60: return typeof (decimal);
                case 70: return typeof(string);
                case 80: return typeof(string);
                case 90: return typeof(string);
                case 91: return typeof(string);
                case 100: return typeof(DateTime);
                case 110: return typeof(string);
                case 120: return typeof(string);
                case 130: return typeof (decimal);
                case 140: return typeof (decimal);
                case 150: return typeof (decimal);
                case 160: return typeof (decimal);
                case 170: return typeof(string);
                case 180: return typeof (decimal);
                case 190: return typeof (decimal);
                case 200: return typeof (decimal);
                case 210: return typeof (decimal);
                case 220: return typeof (decimal);
                case 230: return typeof(string);
                case 235: return typeof(string);
                case 240: return typeof(string);
                default: throw new ArgumentException("nrKol");
            }
        }

        /// <summary>
        /// Column 180 is shown with four decimals (1.5 becomes "1.5000"); every other decimal
        /// column uses the standard "n" format, with group separators and the culture's decimal
        /// digits.
        /// </summary>
        public string DajFormatDlaKolumnyDecimalKartoteki(int nrKol)
        {
            if (nrKol == 180)
                return "0.0000";
            return "n";
        }

        #endregion

        /// <summary>
        /// Clears both tables, then loads the headers and templates for the current period and
        /// operator key.
        /// </summary>
        internal void DajWzorceWydrukowKartotek(DSWzorceWydrukowKartotek ds, bool daneOperatora)
        {
            var op = daneOperatora ? upr.Login : string.Empty;

            ds.FKKartotekiWzorceSzablony.Clear();
            ds.FKKartotekiWzorce.Clear();
            var okO = okres.okresO;
            FKKartotekiWzorce.DajWszystkoOkresO(okO, op, ds);
            FKKartotekiWzorceSzablony.DajWszystkoOkresOMod(okO, op, ds);

            foreach (var row in ds.FKKartotekiWzorceSzablony)
            {
                // A function printed in one row shows its plain column name; otherwise the row
                // number is added, e.g. a name with row 2 becomes "<name> - wiersz 2".
                if (row.FKKartotekiFunkcjeIloscWierszy == 1)
                    row.CustKartKolNz = row.FKKartotekiFunkcjeKartKolNz;
                else
                    row.CustKartKolNz = row.FKKartotekiFunkcjeKartKolNz + " - wiersz " + row.KartWiersz.ToString();
            }
        }

        #region Uporzadkowanie kartotek drukowanych

        /// <summary>
        /// Same dialog flow as the other pickers, here for card orderings: null on cancel.
        /// </summary>
        public XRaportySort WyszukajUporzadkowanieKartotek(XRaportySort uporzadkowaniePoczatekowe, bool uwzlednicWzorceOperatora, IWin32Window oknoRodzica)
        {
            XRaportySort wybrany = null;
            if (uwzlednicWzorceOperatora)
            {
                var frm = new FrmUporzadkowanieKartotekOper(this, upr, okres);
                frm.WybraneUporzadkowanie = uporzadkowaniePoczatekowe;
                frm.PozwolNaWybor = true;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;
                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                    wybrany = frm.WybraneUporzadkowanie;
            }
            else
            {
                var frm = new FrmUporzadkowanieKartotek(this, upr, false, okres);
                frm.PozwolNaObsluge = true;
                frm.PozwolNaWybor = true;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.Shown += delegate(object sender, EventArgs args)
                {
                    frm.WybraneUporzadkowanie = uporzadkowaniePoczatekowe;
                };
                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                    wybrany = frm.WybraneUporzadkowanie;

            }
            return wybrany;
        }


        /// <summary>
        /// An ordering is identified by function symbol and set number within the period and
        /// operator key.
        /// </summary>
        public XRaportySort DajUporzadkowanie(string symbolFunkcji, int lpZestawu, bool daneOperatora)
        {
            var op = daneOperatora ? upr.Login : string.Empty;
            return XRaportySort.DajObiekt(okres.okresO, symbolFunkcji, lpZestawu, op);
        }

        /// <summary>
        /// Clears the table before filling it with the functions that can be ordered.
        /// </summary>
        public void DajKartotekiFunkcjeDoUporzadkowania(DSUporzadkowanieKartotek.FKKartotekiFunkcjeDataTable dt)
        {
            dt.Clear();
            FKKartotekiFunkcje.DajFunkcjeDoUporzadkowania(dt);
        }

        /// <summary>
        /// Returns the next free set number for a function and operator key, used when a new
        /// ordering is added.
        /// </summary>
        public int DajUporzadkowanieKartotekNastepnyLpZestwu(string symbolFunkcji, bool daneOperatora)
        {
            string op = daneOperatora ? upr.Login : string.Empty;
            return XRaportySort.DajNastepnyLpZestawu(okres.okresO, symbolFunkcji, op);
        }

        /// <summary>
        /// Single-row write; no transaction is opened here, nor in the change and delete methods
        /// below.
        /// </summary>
        public void DopiszUporzadkowanieKartotek(XRaportySort xRaportySort)
        {
            xRaportySort.Dopisz();
        }

        /// <param name="xSort">zawsze operatorskie</param>
        public void ZmienUporzadkowanieKartotek(XRaportySort xSort)
        {
            xSort.Modyfikuj();
        }

        public void UsunUporzadkowanieKartotek(XRaportySort xSort)
        {
            xSort.Usun();
        }

        /// <summary>
        /// zwraca symbole - opisy uporządkowań; jeżeli uwzględnione dane operatora to w kodzie i opisie na początku jest P| lub G|
        /// </summary>
        public Infra.Typy.KodOpis[] DajUporzadkowaniaSymbole(string symbolFunkcji, bool daneOperatora)
        {
            // Unlike the pattern list above, both Kod and Opis get the "P|" or "G|" prefix, and
            // private entries again come first in the result.
            KodOpis[] operatorSymb;
            if (daneOperatora)
            {
                operatorSymb = XRaportySort.DajSortySkrot(okres.okresO, symbolFunkcji, upr.Login);
            }
            else
            {
                operatorSymb = new KodOpis[] { };
            }
            KodOpis[] ogolneSymb = XRaportySort.DajSortySkrot(okres.okresO, symbolFunkcji, string.Empty);

            foreach (var k in operatorSymb)
            {
                k.Kod = "P|" + k.Kod; // P od prywatny
                k.Opis = "P|" + k.Opis;
            }
            foreach (var k in ogolneSymb)
            {
                k.Kod = "G|" + k.Kod; // G od ogolny
                k.Opis = "G|" + k.Opis;
            }
            var wynik = new KodOpis[operatorSymb.Length + ogolneSymb.Length];
            Array.Copy(operatorSymb, wynik, operatorSymb.Length);
            Array.Copy(ogolneSymb, 0, wynik, operatorSymb.Length, ogolneSymb.Length);
            return wynik;
        }

        public string DajStosowaneUporzadkowanieKartotekiZParametrow(ParametryKartotek parametry)
        {
            // Stays null when no ordering method is set.
            string keySortZlozony = null;

            if(parametry.UporzadkowanieMetoda != null)
            { 
                // For a stored definition the ordering is looked up by function and symbol, with
                // the login as operator only for a private symbol; if no record is found the
                // result stays null.
                if (parametry.UporzadkowanieMetoda.Value == UporzadkowanieMetodaEnum.WgDefinicji) // Mam definicje
                {
                    Infra.XInfra.XRaportySort xSort = Infra.XInfra.XRaportySort.DajObiekt(okres.okresO, parametry.FunkcjaSymbol, parametry.UporzadkowanieSymbol, parametry.UporzadkowanieSymbolPrywatny ? upr.Login : ""); // Pobieramy obiekt
                    if (xSort != null) keySortZlozony = xSort.keySortZlozony;                                              // Sprawdzmy czy obiekt istnieje, jak tak to go użyjmy.
                }
                else                                                             // Mam wprowadzone Ręcznie
                    keySortZlozony = parametry.UporzadkowanieWprowadzanyDefinicja;
            }
            return keySortZlozony;
        }

        /// <summary>
        /// Clears both tables, loads the functions of group "EWKartK", then appends the orderings
        /// of each function to ds.XRaportySort. General data is requested with a null operator
        /// here, not an empty string; with no functions loaded, the orderings table stays empty.
        /// </summary>
        internal void DajUporzadkowanieKartotekGrid(DSUporzadkowanieKartotek ds, bool parametryOperatora)
        {
            ds.XRaportySort.Clear();
            ds.FKWartDomyslneFun.Clear();
            var okO = okres.okresO;
            FKWartDomyslneFun.DajWszystkoOkresOGrupaMod(okO, "EWKartK", ds);
            string op = parametryOperatora == true ? upr.Login : null;
            foreach (DSUporzadkowanieKartotek.FKWartDomyslneFunRow fwd in ds.FKWartDomyslneFun)
            {
                XRaportySort.DajSorty(okO, fwd.WDomSymbFun, op, ds.XRaportySort);
            }
        }
        #endregion
    }
}
