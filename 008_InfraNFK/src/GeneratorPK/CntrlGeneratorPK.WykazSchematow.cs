/*
 * Suggests default pairings between base and target dictionary symbols. For each pair it picks a
 * default generation algorithm and its parameter (a conversion table or indicator table symbol),
 * and lists which algorithms the pair allows, all by querying the XTabKonwWyk and XTabWskSymbole
 * tables of a DSDefinicjaKwot dataset. It also opens the schema list dialog after a permission
 * check, and fills a DSSchematyGenPK dataset with a period's schema list and definitions plus
 * computed display columns. It shifts the Kolejnosc order numbers of list and definition rows in
 * contiguous runs. Inserting a list row whose order number is taken first moves the run starting
 * at that number up by one, then adds the row inside a database transaction.
 */
using System;
using Infra.XInfra;
using System.Linq;
using System.Data;
using Infra.Bezpieczenstwo;
using System.Collections.Generic;
using System.Windows.Forms;

using PKAlgParam = System.Collections.Generic.Dictionary<Infra.NFK.GeneratorPK.AlgorytmPKEnum, string>;

namespace Infra.NFK.GeneratorPK
{
    public partial class CntrlGeneratorPK
    {
        /// <summary>
        /// najpierw dopasowuje wg nazwy (te same symbole) potem wg d. slownika
        /// </summary>
        public void DopasujDomyslnieSlownikiPodstawyIDocelowe(string[] sySlowPodstawy, string[] sySlowDocelowe, DSDefinicjaKwot ds)
        {
            // The candidates are copied before the array is cleared, because the array itself
            // becomes the output: position n receives the target paired with base symbol n. Each
            // chosen target is removed from the pool, so no target is assigned twice.
            List<string> pozostaleDocelowe = new List<string>(sySlowDocelowe);
            Array.Clear(sySlowDocelowe, 0, sySlowDocelowe.Length);

            // Only positions that have both a base and a target slot are matched by rule; for
            // example, 3 bases and 5 targets leave positions 3 and 4 for the fill-in loop below.
            for (int n = 0; n < Math.Min(sySlowPodstawy.Length, sySlowDocelowe.Length); n++)
            {
                // Each lookup sees only the targets still unassigned, so an earlier base symbol
                // wins when two bases could claim the same target.
                string slowDoc = DajDomyslnySlownikDocelowy(sySlowPodstawy[n], pozostaleDocelowe.ToArray(), ds);
                if (!string.IsNullOrEmpty(slowDoc))
                {
                    sySlowDocelowe[n] = slowDoc;
                    pozostaleDocelowe.Remove(slowDoc);
                }
            }

            //sa puste - zaczynamy od nadmiarowych docelowych
            for (int n = 0; n < sySlowDocelowe.Length; n++)
            {
                // A symbol returned by the lookup always comes from the pool it was given, so each
                // match removes one pool entry and fills one slot. The number of null slots
                // therefore equals the pool size, and leftovers are handed out in their original
                // order.
                if (sySlowDocelowe[n] == null)
                {
                    sySlowDocelowe[n] = pozostaleDocelowe[0];
                    pozostaleDocelowe.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Tries three rules in order and returns the first hit, or null. They are an exact,
        /// case-sensitive match among the available targets, then a conversion row mapping the base
        /// to an available target, then another symbol sharing an indicator table with the base.
        /// Only symbols present in the given array can be returned.
        /// </summary>
        public string DajDomyslnySlownikDocelowy(string sySlowPodstawy, string[] dostepneSySlowDocelowe, DSDefinicjaKwot ds)
        {
            // A null base symbol only pauses an attached debugger; without one, the lookups below
            // run with null.
            if (sySlowPodstawy == null && System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }

            //wg takiego samego symbolu liczbowego (np. na tablicy wsk. 0140)
            if (dostepneSySlowDocelowe.Contains(sySlowPodstawy))
                return sySlowPodstawy;

            //wg konwersji (wg. tablic konwersji)
            var slowo = ds.XTabKonwWyk.Where(tab => tab.SySlow == sySlowPodstawy && dostepneSySlowDocelowe.Contains(tab.SySlowAnal)).Select(tab => tab.SySlowAnal).FirstOrDefault();
            // The conversion query takes the first matching row in table order, so with several
            // conversions from the same base the earliest row decides.
            if (slowo != null)
                return slowo;

            //wg. tablic wsk (wg. to. z ktorej dany symbol wystepuje wiekszosc w dostepnych (to z tej wsk dla podstawy)
            string[] syTablicZeSlPodstawy = ds.XTabWskSymbole.Where(tabSymbol => !tabSymbol.IsSySlowNull() && tabSymbol.SySlow == sySlowPodstawy).Select(tabSymbol => tabSymbol.SyTabWsk).ToArray();
            // Picks the first row, in table order, whose symbol differs from the base, belongs to
            // one of those indicator tables and is still available. Example: if base A and symbol
            // B both appear in indicator table T and B is available, B is returned.
            slowo = ds.XTabWskSymbole.Where(tabSymbol => !tabSymbol.IsSySlowNull() && tabSymbol.SySlow != sySlowPodstawy && syTablicZeSlPodstawy.Contains(tabSymbol.SyTabWsk) && dostepneSySlowDocelowe.Contains(tabSymbol.SySlow)).Select(tabSymbol => tabSymbol.SySlow).FirstOrDefault();
            if (slowo != null)
                return slowo;

            return null;
        }

        /// <summary>
        /// Chooses the default algorithm for a pair and returns its parameter through
        /// cechyAlgorytmu; both outputs are null when there is no target. Checks run from most to
        /// least direct, and Wskazanie is the fallback whenever nothing else matched.
        /// </summary>
        public void DajDomyslnyAlgorytmSlownik(string sySlowPodstawy, string sySlowDocelowy, DSDefinicjaKwot ds, out AlgorytmPKEnum? algorytm, out string cechyAlgorytmu)
        {
            if (string.IsNullOrEmpty(sySlowDocelowy))
            {
                algorytm = null;
                cechyAlgorytmu = null;
                return;
            }

            if (!string.IsNullOrEmpty(sySlowPodstawy))
            {
                // This equality ignores case under the current culture, unlike the exact
                // comparisons in the table lookups that follow.
                if (string.Equals(sySlowPodstawy, sySlowDocelowy, StringComparison.CurrentCultureIgnoreCase))
                {
                    algorytm = AlgorytmPKEnum.Podstawa;
                    cechyAlgorytmu = null;
                    return;
                }

                // For a conversion, the parameter is the SyTabKonw of the first row mapping this
                // base to this target.
                string tabKonw = ds.XTabKonwWyk.Where(tab => tab.SySlow == sySlowPodstawy && tab.SySlowAnal == sySlowDocelowy).Select(tab => tab.SyTabKonw).FirstOrDefault();
                if (tabKonw != null)
                {
                    algorytm = AlgorytmPKEnum.Konwersja;
                    cechyAlgorytmu = tabKonw;
                    return;
                }

                // An indicator table qualifies only if it lists both the base and the target; its
                // SyTabWsk becomes the parameter.
                string[] syTablicZeSlPodstawy = ds.XTabWskSymbole.Where(tabSymbol => !tabSymbol.IsSySlowNull() && tabSymbol.SySlow == sySlowPodstawy).Select(tabSymbol => tabSymbol.SyTabWsk).ToArray();
                string tabWsk = ds.XTabWskSymbole.Where(tabSymbol => !tabSymbol.IsSySlowNull() && tabSymbol.SySlow != sySlowPodstawy && tabSymbol.SySlow == sySlowDocelowy && syTablicZeSlPodstawy.Contains(tabSymbol.SyTabWsk)).Select(tabSymbol => tabSymbol.SyTabWsk).FirstOrDefault();
                if (tabWsk != null)
                {
                    algorytm = AlgorytmPKEnum.Wskaznik;
                    cechyAlgorytmu = tabWsk;
                    return;
                }

                algorytm = AlgorytmPKEnum.Wskazanie;
                cechyAlgorytmu = null;
                return;
            }

            // Without a base symbol, any indicator table listing the target is enough, and the
            // first one in table order is used.
            string tabWskRaz = ds.XTabWskSymbole.Where(tabSymbol => !tabSymbol.IsSySlowNull() && tabSymbol.SySlow == sySlowDocelowy).Select(tabSymbol => tabSymbol.SyTabWsk).FirstOrDefault();
            if (tabWskRaz != null)
            {
                algorytm = AlgorytmPKEnum.Wskaznik;
                cechyAlgorytmu = tabWskRaz;
                return;
            }

            algorytm = AlgorytmPKEnum.Wskazanie;
            cechyAlgorytmu = null;
            return;
        }

        /// <summary>
        /// Recomputes the parameter for an algorithm already chosen, using the same lookups as
        /// DajDomyslnyAlgorytmSlownik. It returns null for Podstawa and Wskazanie, when no table
        /// matches, or when a needed symbol is null. Unlike that method, it tests for null rather
        /// than for empty strings.
        /// </summary>
        public string DajDomyslneCechyAlgorytmu(string sySlowPodstawy, string sySlowDocelowy, AlgorytmPKEnum algorytm, DSDefinicjaKwot ds)
        {
            string cechyPoz = null;
            if (algorytm == AlgorytmPKEnum.Konwersja && sySlowPodstawy != null && sySlowDocelowy != null)
                cechyPoz = ds.XTabKonwWyk.Where(tab => tab.SySlow == sySlowPodstawy && tab.SySlowAnal == sySlowDocelowy).Select(tab => tab.SyTabKonw).FirstOrDefault();
            else if (algorytm == AlgorytmPKEnum.Wskaznik && sySlowPodstawy != null && sySlowDocelowy != null)
            {
                string[] syTablicZeSlPodstawy = ds.XTabWskSymbole.Where(tabSymbol => !tabSymbol.IsSySlowNull() && tabSymbol.SySlow == sySlowPodstawy).Select(tabSymbol => tabSymbol.SyTabWsk).ToArray();
                cechyPoz = ds.XTabWskSymbole.Where(tabSymbol => !tabSymbol.IsSySlowNull() && tabSymbol.SySlow != sySlowPodstawy && tabSymbol.SySlow == sySlowDocelowy && syTablicZeSlPodstawy.Contains(tabSymbol.SyTabWsk)).Select(tabSymbol => tabSymbol.SyTabWsk).FirstOrDefault();
            }
            else if (algorytm == AlgorytmPKEnum.Wskaznik && sySlowPodstawy == null && sySlowDocelowy != null)
                cechyPoz = ds.XTabWskSymbole.Where(tabSymbol => !tabSymbol.IsSySlowNull() && tabSymbol.SySlow == sySlowDocelowy).Select(tabSymbol => tabSymbol.SyTabWsk).FirstOrDefault();

            return cechyPoz;
        }

        /// <summary>
        /// Returns the algorithms offered for a pair: none without a target, and Wskaznik and
        /// Wskazanie without a base. All four are offered when base and target are equal ignoring
        /// case, and all but Podstawa otherwise. Example: base "AB" with target "ab" yields
        /// Podstawa, Konwersja, Wskaznik, Wskazanie.
        /// </summary>
        public AlgorytmPKEnum[] DajDostepneAlgorytmy(string sySlowPodstawy, string sySlowDocelowy)
        {
            if (string.IsNullOrEmpty(sySlowDocelowy))
                return new AlgorytmPKEnum[0];

            AlgorytmPKEnum[] algorytmy;
            if (string.IsNullOrEmpty(sySlowPodstawy))
                algorytmy = new AlgorytmPKEnum[] { AlgorytmPKEnum.Wskaznik, AlgorytmPKEnum.Wskazanie };
            else if (string.Equals(sySlowPodstawy, sySlowDocelowy, StringComparison.CurrentCultureIgnoreCase))
                algorytmy = new AlgorytmPKEnum[] { AlgorytmPKEnum.Podstawa, AlgorytmPKEnum.Konwersja, AlgorytmPKEnum.Wskaznik, AlgorytmPKEnum.Wskazanie };
            else
                algorytmy = new AlgorytmPKEnum[] { AlgorytmPKEnum.Konwersja, AlgorytmPKEnum.Wskaznik, AlgorytmPKEnum.Wskazanie };

            return algorytmy;
        }

        /// <summary>
        /// Throws BrakUprawnienException unless upr grants FK/DEF/GENPK. It then shows the schema
        /// list dialog modally, centred on the parent and preselecting schematZaznaczony. It
        /// returns the row chosen in the dialog on OK, and null on any other result.
        /// </summary>
        public FKGeneratorPKWykaz SzukajWykazSchematu(FKGeneratorPKWykaz schematZaznaczony, IWin32Window oknoRodzica)
        {
            if (!upr.CzyUprawniony("FK", "DEF", "GENPK"))
                throw new Bezpieczenstwo.BrakUprawnienException("Brak uprawnień do wykazu schematów PK");

            FKGeneratorPKWykaz schematWybrany = null;
            using (FrmSchematyGenPK frm = new FrmSchematyGenPK(upr, this, okres))
            {
                frm.DaneWprowadzone = schematZaznaczony;
                frm.PrzyciskOKDostepny = true;
                frm.StartPosition = FormStartPosition.CenterParent;

                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
                    schematWybrany = frm.DaneWprowadzone;
            }
            return schematWybrany;
        }

        public void DajDaneWykazIDefinicjaSchematu(int okresO, DSSchematyGenPK ds)
        {
            // Both tables are cleared first, so repeated calls on the same dataset do not mix rows
            // from different periods.
            ds.FKGeneratorPKDef.Clear();
            ds.FKGeneratorPKWykaz.Clear();

            // List rows are loaded before definitions, because each definition later reads its
            // parent list row through FKGeneratorPKWykazRowParent.
            FKGeneratorPKWykaz.DajWszystkoOkresOGeneratorPKWykaz(okresO, ds);
            FKGeneratorPKDef.DajWszystkoOkresOGeneratorPKWykaz(okresO, ds);

            // A schema-wide validity range is always shown with the separator, leaving an empty
            // side for a missing date. A range with only an end date therefore starts with " - ".
            foreach (var wykRow in ds.FKGeneratorPKWykaz)
            {
                // When the labels come from a different period, the group name gets that period's
                // description appended after " - ".
                if (wykRow.OkresOEtykiet != wykRow.OkresO)
                    wykRow.CustGrupaEtykiet = wykRow.GrupaEtykiet + " - " + wykRow.XOkresyOpisOkresOEtykiet;
                else
                    wykRow.CustGrupaEtykiet = wykRow.GrupaEtykiet;

                //okres waznosci ustawiony na calym schemacie
                if (wykRow.CzyOkresWazn && OkresWaznosciSchematuPKEnumParser.Parse(wykRow.JakiOkresWazn) == OkresWaznosciSchematuPKEnum.Schemat)
                    wykRow.CustOkresWaznosci = (wykRow.IsDataWaznOdNull() ? "" : wykRow.DataWaznOd.ToShortDateString()) + " - " + (wykRow.IsDataWaznDoNull() ? "" : wykRow.DataWaznDo.ToShortDateString());
            }

            foreach (var defRow in ds.FKGeneratorPKDef)
            {
                // Zero-pads both numbers to three digits; item 5 with entry 12 gives "005/012".
                defRow.CustPozDekret = string.Format("{0:000}/{1:000}", defRow.NrPozycjiKs, defRow.NrDekretu);

                // The period description is built only when both label group and function code are
                // present and non-empty. It uses the first related row of FKEtykietyFunkcjeWykTyp.
                if (!defRow.IsGrupaEtykietNull() && !defRow.IsKodFunkcjiEtykietNull() &&
                    !string.IsNullOrEmpty(defRow.GrupaEtykiet) && !string.IsNullOrEmpty(defRow.KodFunkcjiEtykiet))

                    defRow.CustOkresFunkcji = DajOpisOkresuDlaFunkcjiWykazKwot(defRow.OkresOEtykiety, defRow.GrupaEtykiet, defRow.KodFunkcjiEtykiet, defRow.FKEtykietyFunkcjeWykTyp[0]);

                // One amount algorithm applies to both sides. A side gets a description only when
                // its position (PKPozycjaWN or PKPozycjaMA) is set; otherwise its column is left
                // unchanged.
                PKKwotaAlgEnum algKwoty = PKKwotaAlgEnumParser.Parse(defRow.KwotaAlg);
                if (algKwoty == PKKwotaAlgEnum.Funkcja && !string.IsNullOrEmpty(defRow.PKPozycjaWN))
                    defRow.CustKwotaWN = defRow.ZnakWN + " " + PKPozycjaWMEnumRozszerzenia.DajOpis(PKPozycjaWMEnumParser.Parse(defRow.PKPozycjaWN));
                else if (algKwoty == PKKwotaAlgEnum.Stala && !string.IsNullOrEmpty(defRow.PKPozycjaWN))
                    defRow.CustKwotaWN = defRow.ZnakWN + " " + defRow.KwotaStala.ToString("N2");
                else if (algKwoty == PKKwotaAlgEnum.Bez && !string.IsNullOrEmpty(defRow.PKPozycjaWN))
                    defRow.CustKwotaWN = "Bez definicji kwoty";

                // The MA side mirrors the WN side, so a fixed amount shows the same KwotaStala on
                // both sides, formatted with two decimals in the current culture.
                if (algKwoty == PKKwotaAlgEnum.Funkcja && !string.IsNullOrEmpty(defRow.PKPozycjaMA))
                    defRow.CustKwotaMA = defRow.ZnakMA + " " + PKPozycjaWMEnumRozszerzenia.DajOpis(PKPozycjaWMEnumParser.Parse(defRow.PKPozycjaMA));
                else if (algKwoty == PKKwotaAlgEnum.Stala && !string.IsNullOrEmpty(defRow.PKPozycjaMA))
                    defRow.CustKwotaMA = defRow.ZnakMA + " " + defRow.KwotaStala.ToString("N2");
                else if (algKwoty == PKKwotaAlgEnum.Bez && !string.IsNullOrEmpty(defRow.PKPozycjaMA))
                    defRow.CustKwotaMA = "Bez definicji kwoty";

                PKAlgTrescOpisTranEnum algTrescDekretu = PKAlgTrescOpisTranEnumParser.Parse(defRow.PKAlgTrescdekret);
                // TrimEnd drops the trailing space left when the entry text is empty, so only the
                // algorithm name remains.
                defRow.CustTrescDekretu = (algTrescDekretu.ToString() + " " + defRow.PKTrescDekret).TrimEnd();

                // Per-item dates are shown only when the parent schema enables validity and sets
                // it per schema item rather than for the whole schema.
                if (!defRow.IsDataWaznOdNull() || !defRow.IsDataWaznDoNull())
                {
                    var wykRow = defRow.FKGeneratorPKWykazRowParent;
                    if (OkresWaznosciSchematuPKEnumParser.Parse(wykRow.JakiOkresWazn) == OkresWaznosciSchematuPKEnum.PozycjaSchematu && wykRow.CzyOkresWazn)
                    {
                        var daty = new string[2] { defRow.IsDataWaznOdNull() ? "" : defRow.DataWaznOd.ToShortDateString(), defRow.IsDataWaznDoNull() ? "" : defRow.DataWaznDo.ToShortDateString() };
                        // Empty dates are dropped before joining, so a single date appears alone
                        // without the separator.
                        defRow.CustOkresWaznosci = string.Join(" - ", daty.Where(o => o != ""));
                    }
                }
            }
        }

        /// <summary>
        /// True only for the algorithm codes BzBoKK and BzBo, compared ignoring case under the
        /// current culture.
        /// </summary>
        public bool CzyWczytacOkresOEtykietWykazSchematu(string algorytm)
        {
            return string.Equals(algorytm, "BzBoKK", StringComparison.CurrentCultureIgnoreCase) || string.Equals(algorytm, "BzBo", StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// This method and the four after it only delegate to static queries on FKGeneratorPKWykaz
        /// or FKGeneratorPKDef.
        /// </summary>
        public bool CzyIstniejeWykazSchematu(int okresO, string pkSymbol)
        {
            return FKGeneratorPKWykaz.CzyIstnieje(okresO, pkSymbol);
        }

        public int DajOstatnieLpWykazuSchematu(int okresO)
        {
            return FKGeneratorPKWykaz.DajOstatniaKolejnosc(okresO);
        }

        public int DajOstatnieLpDefinicjiSchematu(int okresO, string pkSymbol)
        {
            return FKGeneratorPKDef.DajOstatniaKolejnosc(okresO, pkSymbol);
        }

        public bool CzyIstniejeLpWykazuSchematu(int okresO, int lp)
        {
            return FKGeneratorPKWykaz.CzyIstniejeKolejnosc(okresO, lp);
        }

        public bool CzyIstniejeLpDefinicjiSchematu(int okresO, string pkSymbol, int lp)
        {
            return FKGeneratorPKDef.CzyIstniejeKolejnosc(okresO, pkSymbol, lp);
        }

        /// <summary>
        /// Adds one to the Kolejnosc of the contiguous run of list rows starting at lpPoczatkowe
        /// and stops at the first gap, so rows past the gap keep their numbers. Example: orders 3,
        /// 4, 5, 7 shifted from 3 become 4, 5, 6, 7, which frees 3.
        /// </summary>
        private void PrzesunLpWykazuDoPrzodu(int okresO, int lpPoczatkowe)
        {
            using (var transakcja = Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
            {
                DSFKGeneratorPKWykaz ds = new DSFKGeneratorPKWykaz();
                FKGeneratorPKWykaz.DajWszystkoOkresO(okresO, ds);

                var wykaz = ds.FKGeneratorPKWykaz.Where(w => w.Kolejnosc >= lpPoczatkowe).OrderBy(w => w.Kolejnosc);
                int lp = lpPoczatkowe;
                foreach (var row in wykaz)
                {
                    // Rows are visited in ascending order and lp tracks the next expected number,
                    // so any missing number ends the run.
                    if (row.Kolejnosc != lp)
                        break;

                    lp++;
                    // Kolejnosc is a short, hence the cast, and each changed row is written back
                    // on its own.
                    row.Kolejnosc = (short)(row.Kolejnosc + 1);
                    FKGeneratorPKWykaz.DataRow2FKGeneratorPKWykaz(row).Modyfikuj();
                }

                // Commit is requested only after every row in the run is saved; an exception
                // before this point skips the request.
                transakcja.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Subtracts one from the same kind of contiguous run. Example: orders 5, 6, 7, 9 shifted
        /// from 5 become 4, 5, 6, 9.
        /// </summary>
        private void PrzesunLpWykazuDoTylu(int okresO, int lpPoczatkowe)
        {
            using (var transakcja = Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
            {
                DSFKGeneratorPKWykaz ds = new DSFKGeneratorPKWykaz();
                FKGeneratorPKWykaz.DajWszystkoOkresO(okresO, ds);

                var wykaz = ds.FKGeneratorPKWykaz.Where(w => w.Kolejnosc >= lpPoczatkowe).OrderBy(w => w.Kolejnosc);
                int lp = lpPoczatkowe;
                foreach (var row in wykaz)
                {
                    if (row.Kolejnosc != lp)
                        break;

                    lp++;
                    row.Kolejnosc = (short)(row.Kolejnosc - 1);
                    FKGeneratorPKWykaz.DataRow2FKGeneratorPKWykaz(row).Modyfikuj();
                }

                transakcja.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Same shift as PrzesunLpWykazuDoPrzodu, but over the definition rows of one schema
        /// (pkSymbol) in the period.
        /// </summary>
        private void PrzesunLpDefinicjiDoPrzodu(int okresO, string pkSymbol, int lpPoczatkowe)
        {
            using (var transakcja = Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
            {
                DSFKGeneratorPKDef ds = new DSFKGeneratorPKDef();
                FKGeneratorPKDef.DajWszystkoDlaWykazu(okresO, pkSymbol, ds);

                var wykaz = ds.FKGeneratorPKDef.Where(w => w.Kolejnosc >= lpPoczatkowe).OrderBy(w => w.Kolejnosc);
                int lp = lpPoczatkowe;
                foreach (var row in wykaz)
                {
                    if (row.Kolejnosc != lp)
                        break;

                    lp++;
                    row.Kolejnosc = (short)(row.Kolejnosc + 1);
                    FKGeneratorPKDef.DataRow2FKGeneratorPKDef(row).Modyfikuj();
                }

                transakcja.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Same shift as PrzesunLpWykazuDoTylu, but over the definition rows of one schema
        /// (pkSymbol) in the period.
        /// </summary>
        private void PrzesunLpDefinicjiDoTylu(int okresO, string pkSymbol, int lpPoczatkowe)
        {
            using (var transakcja = Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
            {
                DSFKGeneratorPKDef ds = new DSFKGeneratorPKDef();
                FKGeneratorPKDef.DajWszystkoDlaWykazu(okresO, pkSymbol, ds);

                var wykaz = ds.FKGeneratorPKDef.Where(w => w.Kolejnosc >= lpPoczatkowe).OrderBy(w => w.Kolejnosc);
                int lp = lpPoczatkowe;
                foreach (var row in wykaz)
                {
                    if (row.Kolejnosc != lp)
                        break;

                    lp++;
                    row.Kolejnosc = (short)(row.Kolejnosc - 1);
                    FKGeneratorPKDef.DataRow2FKGeneratorPKDef(row).Modyfikuj();
                }

                transakcja.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Inserts a list row at its requested order number. If that number is taken, the
        /// contiguous run starting at it is first moved up by one, and the insert follows inside
        /// the same outer transaction scope. okresO and kolejnosc must have values, because .Value
        /// is read on both nullable fields.
        /// </summary>
        public void DopiszWykazSchematu(FKGeneratorPKWykaz wykaz)
        {
            using (var transakcja = Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
            {
                if (CzyIstniejeLpWykazuSchematu(wykaz.okresO.Value, wykaz.kolejnosc.Value))
                    PrzesunLpWykazuDoPrzodu(wykaz.okresO.Value, wykaz.kolejnosc.Value);

                wykaz.Dopisz();
                transakcja.ZatwierdzPrzyDispose();
            }
        }
    }
}
