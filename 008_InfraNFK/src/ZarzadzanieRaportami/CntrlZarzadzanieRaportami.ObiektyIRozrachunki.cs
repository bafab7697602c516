/*
 * Manages three groups of report settings for the current period `okres.okresO`: VAT register
 * ordering definitions (`XRaportySort`), object selection lists with their definitions and
 * questions (`FKWyborObEw*`), and settlement printout patterns with their templates
 * (`FKRozrachunki*`). Most methods set the scope from a flag: `upr.Login` for operator-private
 * data, or an empty string for shared data. Writes that touch more than one record run inside an
 * `ITransakcjaBD` taken from `IoC`, and commit is requested through `ZatwierdzPrzyDispose` before
 * disposal. The dialog methods show a form modally and return the chosen item, or null on cancel.
 * `DajObEwWgDefinicji` evaluates an ordered set of selection definitions into a list of unique
 * objects.
 */
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Infra.NFK.ZarzadzanieRaportami
{
    public partial class CntrlZarzadzanieRaportami
    {
        /// <summary>
        /// Returns the next free ordinal for an ordering set of the given function in the current
        /// period. The scope is the operator login when `daneOperatora` is true, otherwise an empty
        /// string.
        /// </summary>
        public int DajUporzadkowanieEwVATNastepnyLpZestwu(string symbolFunkcji, bool daneOperatora)
        {
            string op = daneOperatora ? upr.Login : string.Empty;
            return XRaportySort.DajNastepnyLpZestawu(okres.okresO, symbolFunkcji, op);
        }

        /// <summary>
        /// This method and the change and delete methods below only call the object's own
        /// persistence method and open no transaction.
        /// </summary>
        public void DopiszUporzadkowanieEwVAT(XRaportySort xRaportySort)
        {
            xRaportySort.Dopisz();
        }

        public void ZmienUporzadkowanieEwVAT(XRaportySort xSort)
        {
            xSort.Modyfikuj();
        }

        public void UsunUporzadkowanieEwVAT(XRaportySort xSort)
        {
            xSort.Usun();
        }

        /// <summary>
        /// Resolves the sort key text for one VAT kind. The result is null when no method is
        /// configured for that kind, or when a by-definition lookup finds nothing. With
        /// `WgDefinicji` the stored definition is located by function symbol and ordering symbol,
        /// and the private flag picks login or empty scope. Any other method returns the manually
        /// entered definition text.
        /// </summary>
        public string DajStosowaneUporzadkowanieEwVATZParametrow(ParametryEwVAT parametry, string rodzajVat)
        {
            string result = null;

            if (parametry.DajUporzadkowanieMetoda(rodzajVat).HasValue)
            {
                if (parametry.DajUporzadkowanieMetoda(rodzajVat).Value == UporzadkowanieMetodaEnum.WgDefinicji)
                {
                    //pobierz nazwę zestawu z istniejącej definicji
                    XRaportySort xSort = XRaportySort.DajObiekt(
                        okres.okresO,
                        parametry.FunkcjaSymbol,
                        parametry.DajUporzadkowanieSymbol(rodzajVat),
                        parametry.DajUporzadkowanieSymbolPrywatny(rodzajVat) ? upr.Login : "");
                    // A definition that no longer exists leaves the result null instead of
                    // failing.
                    if (xSort != null)
                    {
                        result = xSort.keySortZlozony;
                    }
                }
                else
                {
                    //pobierz sortowanie wprowadzone ręcznie
                    result = parametry.DajUporzadkowanieWprowadzanyDefinicja(rodzajVat);
                }
            }
            return result;
        }
        /// <summary>
        /// Pobiera definicje sortowania
        /// </summary>
        internal void DajUporzadkowanieEwVATGrid(DSUporzadkowanieEwVAT ds, bool parametryOperatora)
        {
            // All three tables are cleared first, so each call rebuilds the grid and repeated
            // calls do not pile up rows.
            ds.XRaportySort.Clear();
            ds.FKVatWzorceRodzaje.Clear();
            ds.FKWartDomyslneFun.Clear();

            int okres = this.okres.okresO;
            string op = parametryOperatora ? upr.Login : string.Empty;

            // Loads the default function rows of group "EWVAT" for the period into
            // `ds.FKWartDomyslneFun`.
            FKWartDomyslneFun.DajWszystkoOkresOGrupaMod(okres, "EWVAT", ds);

            foreach (DSUporzadkowanieEwVAT.FKWartDomyslneFunRow rowDefFun in ds.FKWartDomyslneFun)
            {
                // Adds one row per VAT kind of each function. The last column joins function and
                // kind with a slash, so function F and kind K give "F/K". This composite is the
                // key later passed to `DajSorty`.
                foreach (KodOpis ko in DajRodzajeEwVAT(rowDefFun.WDomSymbFun))
                {
                    ds.FKVatWzorceRodzaje.AddFKVatWzorceRodzajeRow((short)okres, ko.Kod, rowDefFun.WDomSymbFun, ko.Opis,
                        rowDefFun.WDomSymbFun + "/" + ko.Kod);
                }
            }

            // DajSorty keeps adding into the same table. The inner loop therefore stamps only the
            // rows added for this pattern with the current function.
            foreach (DSUporzadkowanieEwVAT.FKVatWzorceRodzajeRow rowWzrRodz in ds.FKVatWzorceRodzaje)
            {
                // Worked case: with 5 rows already present and 3 returned by `DajSorty`, indexes 5
                // to 7 are stamped and the earlier 5 keep their function.
                int pierwszyNowy = ds.XRaportySort.Count;
                XRaportySort.DajSorty(okres, rowWzrRodz.CustWDomSymbFunIWzr, op, ds.XRaportySort);
                for (int i = pierwszyNowy; i < ds.XRaportySort.Count; i++)
                {
                    ds.XRaportySort[i].CustSymbFun = rowWzrRodz.WDomSymbFun;
                }
            }

        }
        /// <summary>
        /// Pobiera definicje sortowania do KOPF i KORF
        /// </summary>
        internal void DajUporzadkowanieEwVATGrid(DSUporzadkowanieEwVAT ds, bool parametryOperatora, string funkcja)
        {
            // Builds the full grid, then prunes both tables to the given function. A null or empty
            // `funkcja` leaves everything loaded.
            this.DajUporzadkowanieEwVATGrid(ds, parametryOperatora);
            if (!String.IsNullOrEmpty(funkcja))
            {
                // Both tables are snapshotted into arrays because removing rows from a `DataTable`
                // while enumerating it would break the enumeration.
                DSUporzadkowanieEwVAT.XRaportySortRow[] xSorty =
                    ds.XRaportySort.Cast<DSUporzadkowanieEwVAT.XRaportySortRow>().ToArray();
                DSUporzadkowanieEwVAT.FKVatWzorceRodzajeRow[] wzorceRodzRows =
                    ds.FKVatWzorceRodzaje.Cast<DSUporzadkowanieEwVAT.FKVatWzorceRodzajeRow>().ToArray();
                foreach (DSUporzadkowanieEwVAT.XRaportySortRow s in xSorty)
                {
                    // Sort rows are kept when `WDomSymbFun` equals `funkcja`, ignoring case under
                    // the current culture.
                    if (!String.Equals(s.WDomSymbFun, funkcja, StringComparison.CurrentCultureIgnoreCase))
                    {
                        ds.XRaportySort.RemoveXRaportySortRow(s);
                    }
                }
                foreach (DSUporzadkowanieEwVAT.FKVatWzorceRodzajeRow wzrRodz in wzorceRodzRows)
                {
                    // Pattern kind rows are compared on `CustWDomSymbFunIWzr`, the "function/kind"
                    // composite built earlier, not on the function column alone.
                    if (!String.Equals(wzrRodz.CustWDomSymbFunIWzr, funkcja, StringComparison.CurrentCultureIgnoreCase))
                    {
                        ds.FKVatWzorceRodzaje.RemoveFKVatWzorceRodzajeRow(wzrRodz);
                    }
                }
            }

        }

        /// <summary>
        /// Opens one of two dialogs depending on the flag and returns the chosen list header, or
        /// null when the dialog does not end with OK. The operator-variant form receives the
        /// initial selection before it is shown.
        /// </summary>
        public FKWyborObEwWyk WyszukajWyborObEw(FKWyborObEwWyk wyborPoczatkowy, bool uwzlednicWzorceOperatora, IWin32Window oknoRodzica)
        {
            FKWyborObEwWyk result = null;

            if (uwzlednicWzorceOperatora)
            {
                FrmWyborObEwOper frm = new FrmWyborObEwOper(this, upr, okres);
                //ustaw filtr
                frm.WybranaDefinicja = wyborPoczatkowy;
                frm.PozwolNaWybor = true;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;
                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                {
                    result = frm.WybranaDefinicja;
                }
            }
            else
            {
                FrmWyborObEw frm = new FrmWyborObEw(this, upr, false, okres);
                frm.PozwolNaObsluge = true;
                frm.PozwolNaWybor = true;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;
                //ustaw filtr po pokazaniu okna
                frm.Shown += (sender, args) =>
                             {
                                 frm.WybranyWyborObEw = wyborPoczatkowy;
                             };
                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                {
                    result = frm.WybranyWyborObEw;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads a single list header by symbol in the current period and chosen scope.
        /// </summary>
        public FKWyborObEwWyk DajWyborObEwWykaz(string syDef, bool daneOperatora)
        {
            int okres = this.okres.okresO;
            string op = daneOperatora ? upr.Login : string.Empty;
            return FKWyborObEwWyk.DajObiekt(okres, op, syDef);
        }

        /// <summary>
        /// Reads one definition identified by list symbol, group ordinal, question number and
        /// definition ordinal.
        /// </summary>
        public FKWyborObEwDef DajWyborObEwDef(string syDef, int lpGrupy, int nrPytania, int lpDef, bool daneOperatora)
        {
            int okres = this.okres.okresO;
            string op = daneOperatora ? upr.Login : string.Empty;
            return FKWyborObEwDef.DajObiekt(okres, op, syDef, lpGrupy, nrPytania, lpDef);
        }

        /// <summary>
        /// Sprawdza czy definicja istnieje
        /// </summary>
        public bool CzyIstniejeSymbolWykazuDefinicjiWyborObEw(string syDef, bool daneOperatora)
        {
            // Reports whether a list header with this symbol exists in the current period and
            // scope.
            int okres = this.okres.okresO;
            string op = daneOperatora ? upr.Login : string.Empty;
            return FKWyborObEwWyk.CzyIstnieje(okres, op, syDef);
        }

        public void DopiszWyborObEwWyk(FKWyborObEwWyk wyk)
        {
            wyk.Dopisz();
        }

        public void ZmienWyborObEwWyk(FKWyborObEwWyk wyk)
        {
            wyk.Modyfikuj();
        }

        public void UsunWyborObEwWyk(FKWyborObEwWyk wyk)
        {
            wyk.Usun();
        }

        /// <summary>
        /// Inserts the new header, then copies every definition from the source key (period,
        /// symbol, operator) to the new key within one transaction. If either step throws,
        /// `ZatwierdzPrzyDispose` is not reached and commit is never requested.
        /// </summary>
        public void KopiujWyborObEwWyk(FKWyborObEwWyk zrodloKopii, FKWyborObEwWyk nowySymbol)
        {
            using (ITransakcjaBD trans = IoC.DajObiekt<ITransakcjaBD>())
            {
                nowySymbol.Dopisz();
                FKWyborObEwDef.KopiujDefinicje(zrodloKopii.okresO.Value, zrodloKopii.wyborObEwSymbDef, zrodloKopii.operDef,
                    nowySymbol.okresO.Value, nowySymbol.wyborObEwSymbDef, nowySymbol.operDef);
                trans.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Combines operator-private and shared list symbols into one array, private first. Codes
        /// are prefixed "P|" or "G|" so equal symbols from both scopes stay distinct. For example,
        /// private "A" and shared "A" become "P|A" and "G|A".
        /// </summary>
        public Infra.Typy.KodOpis[] DajSymboleWyboruObEw(bool daneOperatora)
        {
            Infra.Typy.KodOpis[] poperatora;
            if (daneOperatora)
            {
                poperatora = FKWyborObEwWyk.DajWszystkoSkrot(okres.okresO, upr.Login);
            }
            else
            {
                // Without operator data the private part is an empty array, so the prefixing and
                // copying below still work.
                poperatora = new Infra.Typy.KodOpis[0];
            }
            Infra.Typy.KodOpis[] glowne = FKWyborObEwWyk.DajWszystkoSkrot(okres.okresO, string.Empty);
            foreach (Infra.Typy.KodOpis kodOpis in poperatora)
            {
                // The prefix is written into the `Kod` of the returned objects themselves.
                kodOpis.Kod = "P|" + kodOpis.Kod;
            }
            foreach (Infra.Typy.KodOpis kodOpis in glowne)
            {
                kodOpis.Kod = "G|" + kodOpis.Kod;
            }
            Infra.Typy.KodOpis[] result = new KodOpis[poperatora.Length + glowne.Length];
            Array.Copy(poperatora, result, poperatora.Length);
            // The shared entries are placed right after the private ones, starting at index
            // `poperatora.Length`.
            Array.Copy(glowne, 0, result, poperatora.Length, glowne.Length);
            return result;
        }

        /// <summary>
        /// Next group ordinal for the list symbol in the current period and scope.
        /// </summary>
        public int DajKolejneLpGrupyWyborObEwDef(string syDef, bool daneOperatora)
        {
            string op = daneOperatora ? upr.Login : string.Empty;
            return FKWyborObEwDef.DajKolejneLpGrupy(okres.okresO, syDef, op);
        }

        /// <summary>
        /// Next definition ordinal inside the given group of the list symbol.
        /// </summary>
        public int DajKolejneLpDefWyborObEwDef(string syDef, int lpGrupy, bool daneOperatora)
        {
            string op = daneOperatora ? upr.Login : string.Empty;
            return FKWyborObEwDef.DajKolejneLpDef(okres.okresO, syDef, lpGrupy, op);
        }

        public string DajDateJakoStringWyborObEwDef(DateTime data)
        {
            // Dates in definitions are kept as eight-digit text: four-digit year, two-digit month,
            // two-digit day.
            return data.ToString("yyyyMMdd");
        }

        public DateTime DajDateStringJakoDateWyborObEwDef(string dataString)
        {
            // Reverses the format above. `ParseExact` throws `FormatException` for text that is
            // not exactly in this pattern, and the null provider means the current culture.
            return DateTime.ParseExact(dataString, "yyyyMMdd", null);
        }

        public void DajWyborObEwWykazIDef(DSWyborObEw ds, bool parametryOperatora)
        {
            string op;
            if (parametryOperatora)
            {
                op = upr.Login;
            }
            else
            {
                op = string.Empty;
            }

            // Both tables are cleared before loading, so the result holds only the current period
            // and scope.
            ds.FKWyborObEwDef.Clear();
            ds.FKWyborObEwWyk.Clear();

            int okres = this.okres.okresO;

            FKWyborObEwWyk.DajWszystkoOkresOMod(okres, op, ds);
            FKWyborObEwDef.DajWszystkoOkresO(okres, op, ds);

            foreach (DSWyborObEw.FKWyborObEwDefRow row in ds.FKWyborObEwDef)
            {
                // Fills the display-only columns of every loaded definition row.
                WybObEwUzupelnijKolumnyOpisowe(row);
            }
        }

        public void DajWyborObEwPytania(DSWyborObEw ds)
        {
            ds.FKWyborObEwPytania.Clear();
            // Reloads the whole question table on every call.
            FKWyborObEwPytania.DajWszystko(ds);
        }

        /// <summary>
        /// Collects the objects offered by each selected question, drops duplicates using `KodOpis`
        /// equality, and sorts by `Kod`. No selected questions yields an empty array.
        /// </summary>
        public Infra.Typy.KodOpis[] DajWyborObEwObiektyWgPytan(DSWyborObEw.FKWyborObEwPytaniaRow[] wybranePytania)
        {
            List<Infra.Typy.KodOpis> lista = new List<KodOpis>();

            foreach (DSWyborObEw.FKWyborObEwPytaniaRow wp in wybranePytania)
            {
                Infra.Typy.KodOpis[] obiekty = FKWyborObEwPytania.DajWyborObEwObiektyWgPytaniaKth(wp, okres);
                lista.AddRange(obiekty);
            }

            return lista.Distinct().OrderBy(w => w.Kod).ToArray();
        }

        /// <summary>
        /// Inserts all definitions in one transaction, so either the commit is requested once for
        /// the whole batch or not at all.
        /// </summary>
        public void DopiszWyborObEwDef(FKWyborObEwDef[] definicje)
        {
            using (ITransakcjaBD trans = IoC.DajObiekt<ITransakcjaBD>())
            {
                for (int i = 0; i < definicje.Length; i++)
                {
                    DopiszWyborObEwDef(definicje[i]);
                }
                trans.ZatwierdzPrzyDispose();
            }
        }

        public void DopiszWyborObEwDef(FKWyborObEwDef definicja)
        {
            definicja.Dopisz();
        }

        public void ZmienWyborObEwDef(FKWyborObEwDef definicja)
        {
            definicja.Modyfikuj();
        }

        public void UsunWyborObEwDef(FKWyborObEwDef definicja)
        {
            definicja.Usun();
        }

        /// <summary>
        /// Loads the definitions of one list symbol. The table is not cleared first, so rows
        /// already in `ds` stay next to the loaded ones.
        /// </summary>
        public void DajWyborObEwDefinicje(DSWyborObEw ds, string syDef, bool parametryOperatora)
        {
            string op = parametryOperatora ? upr.Login : string.Empty;
            FKWyborObEwDef.DajWszystkoOkresOSyDef(okres.okresO, op, syDef, ds);

            foreach (DSWyborObEw.FKWyborObEwDefRow row in ds.FKWyborObEwDef)
            {
                WybObEwUzupelnijKolumnyOpisowe(row);
            }
        }

        /// <summary>
        /// Loads the definitions of a list into an untyped `DataSet`, converts each row of its
        /// first table into `FKWyborObEwDef`, and evaluates them with the array overload.
        /// </summary>
        public void DajObEwWgDefinicji(string syDef, bool parametryOperatora, DSWyborObEw.WyborObEwDataTable dt)
        {
            DataSet ds = new DataSet();
            string op;
            if (parametryOperatora)
            {
                op = upr.Login;
            }
            else
            {
                op = string.Empty;
            }
            FKWyborObEwDef.DajWszystkoOkresOSyDef(okres.okresO, op, syDef, ds);
            FKWyborObEwDef[] wyborObEwDef = new FKWyborObEwDef[ds.Tables[0].Rows.Count];
            int i = 0;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                wyborObEwDef[i] = FKWyborObEwDef.DataRow2FKWyborObEwDef(row);
                i++;
            }
            DajObEwWgDefinicji(wyborObEwDef, dt);
        }

        /// <summary>
        /// Evaluates definitions into a set of objects keyed by group, analytic and dictionary
        /// symbol. Within a group, a change of question attribute (`WyborWg1`) from the previous
        /// definition intersects ('I'). Otherwise results are united ('L'), including across
        /// groups. Example: in group 1, definition A on attribute X adds o1 and o2. Definition B on
        /// attribute Y returns o2 and o3, re-tags o2 and ignores o3. The cleanup then drops o1, so
        /// o2 remains.
        /// </summary>
        public void DajObEwWgDefinicji(FKWyborObEwDef[] definicje, DSWyborObEw.WyborObEwDataTable dt)
        {
            // The output table is cleared, and a separate working dataset accumulates rows across
            // all definitions.
            dt.Clear();
            DSWyborObEw temp = new DSWyborObEw();

            DSWyborObEw dsRoboczy = new DSWyborObEw();
            this.DajWyborObEwPytania(dsRoboczy);

            //posortuj definicje
            definicje = definicje.Select(d => new
                                                        {
                                                            def = d,
                                                            pytanie = dsRoboczy.FKWyborObEwPytania.FindByNrPytania((short)d.nrPytania.Value),
                                                            wybWg = dsRoboczy.FKWyborObEwPytania.FindByNrPytania((short)d.nrPytania.Value).WyborWg1
                                                        }).OrderBy(d => d.def.wyborObEwLpGrupy).ThenBy(d => d.wybWg).ThenBy(d => d.def.wyborObEwLpDef).Select(d => d.def).ToArray();

            // These seeds never match a real previous definition for non-negative group ordinals,
            // so the first definition uses 'L'.
            int lpGrupyPoprzedni = -1;
            string wybWgPoprzedni = null;
            for (int i = 0; i < definicje.Length; i++)
            {
                int lpGr = definicje[i].wyborObEwLpGrupy.Value;
                DSWyborObEw.FKWyborObEwPytaniaRow pytanieRow = dsRoboczy.FKWyborObEwPytania.FindByNrPytania((short)(definicje[i].nrPytania.Value));
                string wybWg = pytanieRow.WyborWg1;
                char logika;
                if (lpGrupyPoprzedni == lpGr
                    && wybWgPoprzedni != wybWg)
                {
                    //Wybór wg pytań z różnych atrybutów dodajemy do siebie
                    logika = 'I';
                }//if

                else
                {
                    //Wybór wg pytań z tego samego pytania działa jako lub
                    //Wybór wg pytań z grupy dodajemy do obiektów wybranych przez pozostałe definicje
                    logika = 'L';
                }//else
                // The hits table is cleared each pass, so only the current definition's objects
                // are processed.
                dsRoboczy.WyborObEw.Clear();
                FKWyborObEwPytania.DajObiektyEwidWgDefinicjiKth(
                    definicje[i].wyborObEwRodzDef.Value, definicje[i].wyborObEwKlucz, definicje[i].wyborObEwKluczOd,
                    definicje[i].wyborObEwKluczDo,
                    definicje[i].wyborObEwKluczMaska, pytanieRow.KolumnaPytania, dsRoboczy.WyborObEw, okres);
                foreach (DSWyborObEw.WyborObEwRow row in dsRoboczy.WyborObEw)
                {
                    // The lookup key includes the group, so the same object in different groups
                    // has separate working rows.
                    DSWyborObEw.WyborObEwRoboczyRow tRow = temp.WyborObEwRoboczy.FindByLpGrupyAnalitykaSySlow(lpGr, row.Analityka,
                        row.SySlow);

                    // Action '+' adds or confirms objects. Any other action removes the object's
                    // row from this group regardless of logic.
                    if (definicje[i].wyborObEwDzialanie.Value == '+')
                    {
                        // Under 'L' an object already present is left unchanged. Under 'I' an
                        // absent object is ignored, so intersection can never add objects.
                        if (logika == 'L'
                            && tRow == null)
                        {
                            temp.WyborObEwRoboczy.AddWyborObEwRoboczyRow(row.SySlow, row.Analityka, definicje[i].wyborObEwLpGrupy.Value,
                                pytanieRow.WyborWg1);
                        }//if
                        else if (logika == 'I'
                                 && tRow != null)
                        {
                            tRow.WyborWg1 = pytanieRow.WyborWg1;
                        }//if
                    }//if
                    else
                    {
                        if (tRow != null)
                        {
                            temp.WyborObEwRoboczy.RemoveWyborObEwRoboczyRow(tRow);
                        }
                    }//else
                }//foreach

                //usuń wiersze nie zgodne z wybranymi
                if (logika == 'I')
                {
                    // The matching rows are taken into an array before removal. After this, only
                    // group rows re-tagged with the current attribute survive.
                    foreach (
                        var rowRem in temp.WyborObEwRoboczy.Where(w => w.LpGrupy == lpGr && w.WyborWg1 != wybWg).ToArray
                            ())
                    {
                        temp.WyborObEwRoboczy.RemoveWyborObEwRoboczyRow(rowRem);
                    }//foreach
                }//if

                // aktualny lp grupy
                lpGrupyPoprzedni = lpGr;
                // aktualna wartośc wyborWg1
                wybWgPoprzedni = wybWg;

            } //for
            //przepisz dane do kolekcji wyniku

            foreach (DSWyborObEw.WyborObEwRoboczyRow row in temp.WyborObEwRoboczy)
            {
                // An object kept in several groups is written only once to the result.
                if (dt.FindBySySlowAnalityka(row.SySlow, row.Analityka) == null)
                {
                    dt.AddWyborObEwRow(row.SySlow, row.Analityka);
                }
            }

        }

        /// <summary>
        /// Fills the display columns of a definition row. The two attribute parts are joined with a
        /// space and trimmed, so an empty second part leaves no trailing space. Kind "P" with
        /// bounds 100 and 199 shows "100 - 199". Any unrecognised kind puts the same error text
        /// into both the kind and key columns.
        /// </summary>
        public void WybObEwUzupelnijKolumnyOpisowe(DSWyborObEw.FKWyborObEwDefRow defRow)
        {
            string wyborWg = (defRow.FKWyborObEwPytaniaWyborWg1 + ' ' + defRow.FKWyborObEwPytaniaWyborWg2).Trim();
            string rodzajOpis;
            string kluczOpis;

            switch (defRow.WyborObEwRodzDef)
            {
                case "M":
                    rodzajOpis = "M - Maska";
                    kluczOpis = defRow.WyborObEwKluczMaska;
                    break;
                case "P":
                    rodzajOpis = "P - Przedział";
                    kluczOpis = string.Format("{0} - {1}", defRow.WyborObEwKluczOd, defRow.WyborObEwKluczDo);
                    break;
                case "L":
                    rodzajOpis = "L - Wybór z listy";
                    kluczOpis = defRow.WyborObEwKlucz;
                    break;
                default:
                    rodzajOpis = "BŁĄD rodzaju definicji";
                    kluczOpis = "BŁĄD rodzaju definicji";
                    break;
            }

            defRow.CustRodzajOpis = rodzajOpis;
            defRow.CustKluczOpis = kluczOpis;
            defRow.CustWyborWgOpis = wyborWg;
        }

        /// <summary>
        /// Same flow as the object selection dialog, but both variants also limit the offered
        /// settlement kinds to `wzrRozrRodz` before showing. Returns null when the dialog does not
        /// end with OK.
        /// </summary>
        public FKRozrachunkiWzorce WyszukajWzorzecWydrukowRozr(FKRozrachunkiWzorce wzorzecPoczatkowy, bool uwzlednicWzorceOperatora, string[] wzrRozrRodz, IWin32Window oknoRodzica)
        {
            //pobierz symbol wybranego wzorca
            FKRozrachunkiWzorce result = null;

            if (uwzlednicWzorceOperatora)
            {
                FrmWzorceWydrukowRozrOper frm = new FrmWzorceWydrukowRozrOper(this, upr, okres);
                //ustaw filtr
                frm.WybranyWzorzec = wzorzecPoczatkowy;
                frm.DostepneRodzajeRozr = wzrRozrRodz;
                frm.PozwolNaWybor = true;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;
                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                {
                    result = frm.WybranyWzorzec;
                }
            }
            else
            {
                FrmWzorceWydrukowRozr frm = new FrmWzorceWydrukowRozr(this, upr, false, okres);
                frm.DostepneRodzajeRozr = wzrRozrRodz;
                frm.PozwolNaObsluge = true;
                frm.PozwolNaWybor = true;
                frm.ShowInTaskbar = false;
                frm.StartPosition = FormStartPosition.CenterParent;
                //ustaw filtr po pokazaniu okna
                frm.Shown += (sender, args) =>
                {
                    frm.WybranyWzorzecWydruku = wzorzecPoczatkowy;
                };
                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                {
                    result = frm.WybranyWzorzecWydruku;
                }
            }
            return result;
        }

        public void DajRozrFunkcjeDoWyboru(string wzrRozrRodz, DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborDataTable dt)
        {
            // Fills `dt` with the functions selectable for the given settlement kind.
            FKRozrachunkiFunkcje.DajFunkcjeDoWyboru(wzrRozrRodz, dt);
        }

        /// <summary>
        /// Sprawdza czy wzorzec istnieje
        /// </summary>
        public bool CzyIstniejeSymbolWzorcaWydrukowRozr(string symbol, string rodzaj, bool daneOperatora)
        {
            string op = daneOperatora ? upr.Login : string.Empty;
            // The period is wrapped as `int?` to match the parameter type of `CzyIstnieje` and
            // `DajObiekt`.
            return FKRozrachunkiWzorce.CzyIstnieje(new int?(okres.okresO), op, symbol, rodzaj);
        }

        public FKRozrachunkiWzorce DajWzorzecWydrukowRozr(string symbol, string rodzaj, bool daneOperatora)
        {
            string op = daneOperatora ? upr.Login : string.Empty;
            return FKRozrachunkiWzorce.DajObiekt(new int?(okres.okresO), op, symbol, rodzaj);
        }

        public Infra.Typy.KodOpis[] DajWszysktieRodzajeRozr()
        {
            // Returns the four register kinds first, then the single ageing kind.
            return DajRodzajeRozrKartotekaRozr().Concat(DajRodzajeRozrWiekowanieRozr()).ToArray();
        }

        public Infra.Typy.KodOpis[] DajRodzajeRozrKartotekaRozr()
        {
            return DajRodzajeRozr("FK-Rozrachunki-01");
        }

        public Infra.Typy.KodOpis[] DajRodzajeRozrWiekowanieRozr()
        {
            return DajRodzajeRozr("FK-Rozrachunki-02");
        }

        /// <summary>
        /// Fixed kind lists per function symbol, with codes used as stored kind values. The match
        /// is exact and case-sensitive, and any other symbol gives an empty array.
        /// </summary>
        public Infra.Typy.KodOpis[] DajRodzajeRozr(string funkcja)
        {
            switch (funkcja)
            {
                case "FK-Rozrachunki-01":
                    return new[]
                               {new Infra.Typy.KodOpis("RAP_FAKTUR", "Dekrety rozliczane"), 
                                   new Infra.Typy.KodOpis("RAP_ZAPLAT", "Dekrety rozliczające"), 
                               new Infra.Typy.KodOpis("KSIEGOWO", "Dekrety księgowo"), 
                               new Infra.Typy.KodOpis("RAPORT", "Dekrety raportowo")};
                case "FK-Rozrachunki-02":
                    return new [] { 
                        new KodOpis("WIEKOWANIE", "Wiekowanie rozrachunków")
                        };
                default:
                    return new Infra.Typy.KodOpis[0];
            }
        }

        /// <summary>
        /// Inserts the pattern first and then each of its templates, all in one transaction.
        /// </summary>
        public void DopiszWzorzecWydrukowRozr(FKRozrachunkiWzorce wzorzec, FKRozrachunkiWzorceSzablony[] funkcje)
        {
            using (ITransakcjaBD trans = IoC.DajObiekt<ITransakcjaBD>())
            {
                wzorzec.Dopisz();
                foreach (FKRozrachunkiWzorceSzablony szablon in funkcje)
                {
                    szablon.Dopisz();
                }

                trans.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Replaces the pattern's templates wholesale. It deletes all templates for the pattern's
        /// key, using the controller's period rather than `wzorzec.okresO`, updates the pattern,
        /// then inserts the given templates. An empty `funkcje` leaves the pattern with none.
        /// </summary>
        public void ZmienWzorzecWydrukowRozr(FKRozrachunkiWzorce wzorzec, FKRozrachunkiWzorceSzablony[] funkcje)
        {
            int okres = this.okres.okresO;
            using (ITransakcjaBD trans = IoC.DajObiekt<ITransakcjaBD>())
            {
                FKRozrachunkiWzorceSzablony.UsunSzablonyDlaWzorca(okres, wzorzec.wzrRozrSymb, wzorzec.wzrRozrRodz,
                                                                  wzorzec.operat);
                wzorzec.Modyfikuj();
                foreach (FKRozrachunkiWzorceSzablony szablon in funkcje)
                {
                    szablon.Dopisz();
                }
                trans.ZatwierdzPrzyDispose();
            }
        }

        public void UsunWzorzecWydrukowRozr(FKRozrachunkiWzorce wzorzec)
        {
            // Only the pattern's own `Usun` is called, with no transaction opened here.
            wzorzec.Usun();
        }

        public void KopiujWzorzecWydrukowRozr(FKRozrachunkiWzorce zrodloKopii, FKRozrachunkiWzorce nowyWzorzec)
        {
            using (ITransakcjaBD trans = IoC.DajObiekt<ITransakcjaBD>())
            {
                // The new pattern is inserted before its templates are copied from the source key.
                // Both steps share one transaction.
                nowyWzorzec.Dopisz();
                FKRozrachunkiWzorceSzablony.KopiujSzablony(zrodloKopii.okresO.Value,
                                                                  zrodloKopii.wzrRozrSymb, zrodloKopii.wzrRozrRodz, zrodloKopii.operat,
                                                                  nowyWzorzec.okresO.Value,
                                                                  nowyWzorzec.wzrRozrSymb, nowyWzorzec.wzrRozrRodz, nowyWzorzec.operat);

                trans.ZatwierdzPrzyDispose();
            }
        }

        public void DajDefinicjeWzorcaWydrukowRozr(string symbol, bool daneOperatora, string rodzajRozr, DSWzorceWydrukowRozr ds)
        {
            string op = daneOperatora ? upr.Login : string.Empty;
            // Loads the templates of one pattern for the current period, scope and settlement kind
            // into `ds`.
            FKRozrachunkiWzorceSzablony.DajWszystkoOkresOWzorzec(okres.okresO, symbol, op, rodzajRozr, ds);
        }


        public string DajFormatDlaKolumnyDecimalKartotekiRozr(int nrKol)
        {
            // Columns 390 and 500 always show four decimals, so 1.5 becomes "1.5000". Every other
            // column uses the standard "N" format, with group separators and the culture's default
            // number of decimals.
            if (nrKol == 390 || nrKol == 500)
            {
                return "0.0000";
            }
            return "n";
        }
    }
}
