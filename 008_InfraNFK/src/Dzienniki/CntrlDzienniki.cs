/*
 * Builds the accounting journals that the FK module shows, prints and exports: one row per decree
 * (Dekrety) and three journals that aggregate decrees per document, per register and per register
 * type. The entry methods check a permission and open a form that calls back into this controller.
 * DajDaneDzienniki reads source rows into a DSDzienniki inside one transaction, filters them by
 * selected accounts and documents, and fills the four journal tables. It then computes currency
 * text, Ma-Wn differences, the sort order and extra sum rows. Dynamic columns come from a print
 * template and are tagged through ExtendedProperties; turnover output uses a temporary template
 * that is created and deleted on each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

using Infra.Formy;
using Infra.NFK.Dzienniki.TlumaczWydruku;
using Infra.NFK.Dzienniki.WydrukDowodow;
using Infra.NFK.Kartoteki;
using Infra.NFK.PlanKont.ObrotySalda;
using Infra.NFK.Pomocnicze;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;

namespace Infra.NFK.Dzienniki
{
    /// <summary>
    /// Sterownik dziennikow.
    /// </summary>
    [InfraExecutable("Infra", "Dzienniki")]
    public class CntrlDzienniki
    {
        /// <summary>
        /// uprawnnienia
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// okres
        /// </summary>
        private XOkresy okres;

        #region konstruktory
        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CntrlDzienniki"/>.
        /// </summary>
        /// <param name="upr">uprawnnienia.</param>
        /// <param name="okres">okres</param>
        public CntrlDzienniki(Uprawnienia upr, XOkresy okres)
        {
            // Both references are kept exactly as passed, with no null check. Later methods pass
            // them on to every helper controller they create and read okres.okresO as the period
            // key for database lookups.
            this.upr = upr;
            this.okres = okres;

        }
        #endregion

        #region Metody statyczne
        /// <summary>
        /// Daje instancję uchwytu
        /// </summary>
        /// <param name="upr">uprawnnienia</param>
        /// <param name="okres">okres</param>
        /// <returns>uchwyt do
        /// >instancji.</returns>
        public static CntrlDzienniki DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            // A new controller is built on every call; nothing is cached or shared between the
            // instances this method returns.
            return new CntrlDzienniki(upr, okres);
        }
        #endregion

        #region Pokazywanie okien
        /// <summary>
        /// Metoda Pokaż Dziennik01
        /// </summary>
        [InfraExecutable("Infra", "Dziennik raporty: FKEWDziennik-01")]
        [InfraPerm("FK", "EW", "DZIENNIK")]
        public void PokazDziennik01()
        {
            // The triple checked here matches the InfraPerm attribute on the method. When the user
            // lacks the right, only the standard no-permission dialog is shown and no controller
            // or form is created.
            if (upr.CzyUprawniony("FK", "EW", "DZIENNIK"))
            {
                // The turnover controller is created only to resolve the code and description of
                // function "FK-EWDziennik-01". That result is handed to the form together with
                // this controller, so the form calls back into this instance for data, sorting and
                // exports.
                CntrlObrotySalda cntrlObrotySalda = new CntrlObrotySalda(upr, okres);
                using (FrmDzienniki frm = new FrmDzienniki(upr, this, cntrlObrotySalda.DajKodOpisFunkcji("FK-EWDziennik-01"), okres))
                {
                    // The call blocks until the modal form closes; the using block then disposes
                    // the form whether or not the user ran anything.
                    frm.ShowDialog();
                }
            }
            else
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
            }
        }

        /// <summary>
        /// Metoda Pokaż Dziennik LP
        /// </summary>
        [InfraExecutable("Infra", "Dziennik raporty: FKEWDziennik-02")]
        [InfraPerm("FK", "EW", "DZIENNIKLP")]
        public void PokazDziennik02()
        {
            // The "LP" journal variant uses a permission triple of its own, so a user may be
            // allowed one journal function and refused the other.
            if (upr.CzyUprawniony("FK", "EW", "DZIENNIKLP"))
            {
                CntrlObrotySalda cntrlObrotySalda = new CntrlObrotySalda(upr, okres);
                // Only the function symbol differs from PokazDziennik01. Because FK-EWDziennik-02
                // is passed, DajSortowanieDoZastosowania later applies the fixed ordering by
                // period, year, month and journal numbers instead of the user ordering.
                using (FrmDzienniki frm = new FrmDzienniki(upr, this, cntrlObrotySalda.DajKodOpisFunkcji("FK-EWDziennik-02"), okres))
                {
                    frm.ShowDialog();
                }
            }
            else
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
            }
        }

        /// <summary>
        /// Tłumaczenie raportów - dzienniki - tłumacz
        /// </summary>
        [InfraExecutable("Infra", "Tłumaczenie raportów - dzienniki - tłumacz")]
        [InfraPerm("FK", "EW", "DZNIENNIKTLUM")]
        public void PokazTlumaczenieRaportow()
        {
            // The permission string here must stay equal to the one in the InfraPerm attribute
            // above, or the attribute and the runtime check would disagree.
            if (upr.CzyUprawniony("FK", "EW", "DZNIENNIKTLUM"))
            {
                // The translation form receives this controller so it can call
                // DajFunkcjeDoTlumaczeniaWJezyku, ZapiszTlumaczenieFunkcji and
                // UsunTlumaczenieFunkcji. Note that the argument order (controller before rights)
                // differs from FrmDzienniki.
                using (FrmTlumaczDzienniki frm = new FrmTlumaczDzienniki(this, upr, okres))
                {
                    frm.ShowDialog();
                }
            }
            else
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
            }
        }
        #endregion Pokazywanie okien

        #region Metody drukowanie dowodów

        /// <summary>
        /// Prints the selected documents through a report object that lives only for this call. The
        /// report is shown only if the parameter dialog, opened with two null arguments, returns
        /// true; on cancel nothing is printed, and the report is disposed in both cases.
        /// </summary>
        public void DrukujDowody(KluczDowodu[] dowody, IWin32Window oknoRodzica)
        {
            using (RptDziennikiDowody raport = new RptDziennikiDowody(upr, this, okres))
            {
                if (raport.PokazWyborParametrow(null, null, oknoRodzica))
                {
                    raport.PokazWydruk(dowody, oknoRodzica);
                }
            }
        }

        public FKDziennikiWzorce DajWzorzecInstalacyjnegoWydrukuDowodow_Dekrety(int okresO)
        {
            // Both template getters call FKDziennikiWzorce.DajObiekt with an empty second argument
            // and the "WYDRUK_DOWODOW" group. They differ only in the last argument: "DEKRETY"
            // here, "DOWODY" in the next method.
            return FKDziennikiWzorce.DajObiekt(okresO, "", "WYDRUK_DOWODOW", "DEKRETY");
        }

        public FKDziennikiWzorce DajWzorzecInstalacyjnegoWydrukuDowodow_Dowody(int okresO)
        {
            return FKDziennikiWzorce.DajObiekt(okresO, "", "WYDRUK_DOWODOW", "DOWODY");
        }
        #endregion

        /// <summary>
        /// Daje sortowanie z parametrow. Funkcja uwzględnia ustalanie sortowań przez użytkownika, które muszą korzystać z nazw kolumn DataSet
        /// </summary>
        /// <param name="parametry"></param>
        /// <param name="rodzajDziennika"></param>
        /// <returns></returns>
        public string DajSortowanieDoZastosowania(ParametryDziennikow parametry, string rodzajDziennika)
        {
            // The local dataset is used only to read typed column names. Function 01 takes the
            // ordering the user set on the preview window, and function 02 takes a fixed ordering.
            // For any other function sortStringDataTable stays null, so the overload at the end
            // returns only the two sum columns.
            DSDzienniki ds = new DSDzienniki();
            string sortStringDataTable = null;

            // The user ordering is used only for FK-EWDziennik-01, and only when an ordering
            // method was chosen for this journal type. Otherwise sortStringDataTable stays null
            // and the data keeps only the sum-column ordering.
            if (parametry.FunkcjaSymbol == "FK-EWDziennik-01")
            {
                //Jesli uzytkownik - na oknie podgladu dziennika - ustawil samodzielnie sortowanie to je uzywamy.
                if (parametry.DajUporzadkowanieMetoda(rodzajDziennika).HasValue)
                {
                    CntrlZarzadzanieRaportami cntrlZarzRap = new CntrlZarzadzanieRaportami(upr, okres);

                    // The report-management controller turns the parameters into a sort string.
                    // With the WgDefinicji method that string names columns by function number
                    // (e.g. "140"), so it is converted further down before it can be used on a
                    // DataTable.
                    string sortString = cntrlZarzRap.DajStosowaneUporzadkowanieDziennikiZParametrow(parametry, rodzajDziennika);

                    if (!string.IsNullOrWhiteSpace(sortString))
                    {
                        //Sortowanie wg definicji odnosi sie do numerow funkcji,
                        //dlatego teraz dokonamy zamiany wlasnie z numerow funkcji na nazwy kolumn w generowanym DataSet.
                        if (parametry.DajUporzadkowanieMetoda(rodzajDziennika).GetValueOrDefault() == UporzadkowanieMetodaEnum.WgDefinicji)
                        {
                            // Function numbers are swapped for dynamic column names such as "c3".
                            // Sort entries whose number matches no template column are dropped by
                            // the conversion.
                            sortString = KonwersjaSortStringZDefinicjiSortuNaNazwyKolumnWDataSet(parametry, sortString, rodzajDziennika);
                        }

                        // The template columns are requested with their DataTable names (flag
                        // false), so the parsed sort string is applied to a list whose entries
                        // carry the same "cN" names. The final string is then rebuilt from that
                        // list.
                        KolumnaSortowania[] kolSorts = DajKolumnyWzorcaJakoKolumnySort(parametry, rodzajDziennika, false);
                        SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(sortString, kolSorts);
                        
                        sortStringDataTable = SortZlozonyNarzedzia.DajSortStringBindingSource(kolSorts);
                    }
                }
            }
            else if (parametry.FunkcjaSymbol == "FK-EWDziennik-02")
            {
                // FK-EWDziennik-02 has a fixed order for Dekrety and Dowody only. For REJESTRY and
                // RDREJESTRU the string stays null, so those journals are ordered by the sum
                // columns alone.
                if (rodzajDziennika == "DEKRETY")
                {
                    // Example: for DEKRETY the string lists the OkresO, Rok, Mies, DowodLpDz and
                    // DekretLpDz column names separated by commas. The single-argument overload
                    // then puts the total column in front and the sum-level column at the end.
                    sortStringDataTable = ds.Dekrety.OkresOColumn.ColumnName + ","
                                        + ds.Dekrety.RokColumn.ColumnName + ","
                                        + ds.Dekrety.MiesColumn.ColumnName + ","
                                        + ds.Dekrety.DowodLpDzColumn.ColumnName + ","
                                        + ds.Dekrety.DekretLpDzColumn.ColumnName;
                }
                else if (rodzajDziennika == "DOWODY")
                {
                    sortStringDataTable = ds.Dowody.OkresOColumn.ColumnName + ","
                                        + ds.Dowody.RokColumn.ColumnName + ","
                                        + ds.Dowody.MiesColumn.ColumnName + ","
                                        + ds.Dowody.DowodLpDzColumn.ColumnName;
                }
            }

            // Whichever branch ran, the result is wrapped by the overload that adds the sum
            // columns. A null string from the earlier branches gives a sort on the two sum columns
            // only.
            return DajSortowanieDoZastosowania(sortStringDataTable);
        }

        /// <summary>
        /// Konwertuje string sortowania U NAS, czyli dla dzienników, na taki string sortowania, którego można użyć w DataTable.
        /// Tzn. zamieniamy numery funkcji w sortowaniu, na nazwy kolumn w DataTable.
        /// </summary>
        /// <param name="parametry"></param>
        /// <param name="sortString"></param>
        /// <param name="rodzajDziennika"></param>
        /// <returns></returns>
        public string KonwersjaSortStringZDefinicjiSortuNaNazwyKolumnWDataSet(ParametryDziennikow parametry, string sortString, string rodzajDziennika)
        {
            // A fresh dataset is given the dynamic columns of the template named in the
            // parameters. Each sort entry whose Nazwa equals the first function number of a
            // dynamic column is renamed to that column's name. Entries with no matching column are
            // left out of the result.
            DSDzienniki ds = new DSDzienniki();

            //Powstaja kolumny dynamiczne, odpowiadajace wzorcowi tak jak jest wskazany w Parametrach Dziennika.
            UtworzKolumnyDzienniki(parametry, ds, rodzajDziennika);


            KolumnaSortowania[] kolumnySortowaniaZSortStringa = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(sortString);
            List<KolumnaSortowania> kolumnySortowaniaJakoNazwyKolumnDataSet = new List<KolumnaSortowania>();

            // After a match the entry is named "cN", which no function number equals, so later
            // columns cannot match it again. Each entry therefore maps at most once, to the first
            // such column in table order.
            foreach (KolumnaSortowania kolumnaStary in kolumnySortowaniaZSortStringa)
            {
                //Poszukanie adekwatnej nowej kolumny, po numerze funkcji (tu jeszcze jako cyfra, potem dopiero zamiana na nazwe.)
                foreach (DataColumn kolumnaWNowejTabeli in ds.DajTabeleDlaRodzajuDziennika(rodzajDziennika).Columns)
                {
                    // Only columns created by UtworzKolumnyDzienniki carry both keys. Static
                    // columns such as OkresO are skipped, so a numeric sort entry can never map
                    // onto them.
                    if (kolumnaWNowejTabeli.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna)
                    && kolumnaWNowejTabeli.ExtendedProperties.ContainsKey(DSDzienniki.KluczFunkcje))
                    {
                        //Moze w tle jest wiecej niz jedna funkcja.
                        short[] funkcjeKolumny = (short[])kolumnaWNowejTabeli.ExtendedProperties[DSDzienniki.KluczFunkcje];

                        // Only the first function of a column counts. Example: a column c3 built
                        // from functions {140, 145} matches entry "140" and becomes "c3", while
                        // entry "145" finds no column and is dropped.
                        if (funkcjeKolumny != null && funkcjeKolumny.Length > 0
                            && funkcjeKolumny[0].ToString() == kolumnaStary.Nazwa) //Zamiana po numerze funkcji - tylko DLA PIERWSZEJ funkcji.
                        {
                            kolumnaStary.Nazwa = kolumnaWNowejTabeli.ColumnName; //To co wskazywalo numer funkcji, teraz wskazuje na nazwe kolumny w DataSet.
                            kolumnySortowaniaJakoNazwyKolumnDataSet.Add(kolumnaStary);
                        }
                    }
                }
            }

            // The rebuilt string contains only the converted entries, in their original order,
            // with the direction flags the parser kept on each KolumnaSortowania.
            return SortZlozonyNarzedzia.DajSortStringBindingSource(kolumnySortowaniaJakoNazwyKolumnDataSet.ToArray());
        }

        /// <summary>
        /// Konwertuje string sortowania z nazwami kolumn w DataTable na string sortowania z numerami funkcji.
        /// Tzn. zamieniamy nazwy kolumn w DataTable na numery pierwszych funkcji tych kolumn.
        /// </summary>
        /// <param name="parametry"></param>
        /// <param name="sortString"></param>
        /// <param name="rodzajDziennika"></param>
        /// <returns></returns>
        public string KonwersjaSortStringZNazwyKolumnWDataSetNaNazwyFunkcji(ParametryDziennikow parametry, string sortString, string rodzajDziennika)
        {
            // This is the inverse of the previous conversion. Column names in the sort string
            // become the first function number of that column, e.g. "c3" with functions {140, 145}
            // becomes "140". Names of columns without functions stay as they are, and names of
            // columns missing from the table are dropped.
            DSDzienniki ds = new DSDzienniki();
            // The table is fetched before the dynamic columns are added. The Contains check below
            // sees the "cN" columns only because UtworzKolumnyDzienniki adds them to the table
            // returned for the same journal type of this dataset.
            DataTable dt = ds.DajTabeleDlaRodzajuDziennika(rodzajDziennika);

            //Powstaja kolumny dynamiczne, odpowiadajace wzorcowi tak jak jest wskazany w Parametrach Dziennika.
            UtworzKolumnyDzienniki(parametry, ds, rodzajDziennika);


            KolumnaSortowania[] kolumnySortowaniaZSortStringa = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(sortString);
            List<KolumnaSortowania> kolumnySortowaniaJakoNazwyFunkcji = new List<KolumnaSortowania>();

            foreach (KolumnaSortowania kolumnaStary in kolumnySortowaniaZSortStringa)
            {
                // A sort entry that names no column of the rebuilt table is silently left out, so
                // the returned string can be shorter than the input.
                if (dt.Columns.Contains(kolumnaStary.Nazwa)) //Zamiana wymaga adekwatnej kolumny w DataSet.
                {
                    DataColumn kolumnaWNowejTabeli = dt.Columns[kolumnaStary.Nazwa];
                    if (kolumnaWNowejTabeli.ExtendedProperties.ContainsKey(DSDzienniki.KluczFunkcje))
                    {
                        short[] funkcjeKolumny = (short[])kolumnaWNowejTabeli.ExtendedProperties[DSDzienniki.KluczFunkcje];

                        // The function array written by UtworzKolumnyDzienniki is never empty,
                        // because every column comes from a group with at least one template row.
                        // That is why index 0 is read without a length check.
                        kolumnaStary.Nazwa = funkcjeKolumny[0].ToString(); //To co wskazywalo na nazwe kolumny, teraz wskazuje na numer pierwszej funkcji.
                    }

                    // Entries for static columns without a functions key are added unchanged, so
                    // their DataTable name remains in the result.
                    kolumnySortowaniaJakoNazwyFunkcji.Add(kolumnaStary);
                }
            }

            return SortZlozonyNarzedzia.DajSortStringBindingSource(kolumnySortowaniaJakoNazwyFunkcji.ToArray());
        }

        /// <summary>
        /// Daje sortowanie dla Dziennikow.
        /// Sortowanie uwzględniające kolumny sum.
        /// </summary>
        /// <param name="sortString"></param>
        /// <returns></returns>
        public string DajSortowanieDoZastosowania(string sortString)
        {
            // The result always starts with the total-sum column and ends with the sum-level
            // column. User entries naming either column are removed so neither appears twice.
            // Example: "c2,c5" becomes "<total column>,c2,c5,<level column>". The names are read
            // from the Dekrety table but used for every journal type, so the four tables must
            // share these column names.
            DSDzienniki ds = new DSDzienniki();

            string sortowanieDataTable = ds.Dekrety.ExprSumaCalkowitaColumn.ColumnName;
            // With a null or empty input, only the total column and the level column make up the
            // sort.
            if (!string.IsNullOrEmpty(sortString)) //1) uwzględnienie wskazanego sortowania
            {
                KolumnaSortowania[] kolumnySortu = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(sortString);
                kolumnySortu = kolumnySortu.Where(k => k.Nazwa != ds.Dekrety.ExprSumaCalkowitaColumn.ColumnName && k.Nazwa != ds.Dekrety.CustPoziomSumyColumn.ColumnName).ToArray();
                sortowanieDataTable += "," + SortZlozonyNarzedzia.DajSortStringBindingSource(kolumnySortu);
            }

            // The level column comes last, so among rows with equal values in every earlier sort
            // column the data rows (level 0) come before the sum rows.
            sortowanieDataTable += "," + ds.Dekrety.CustPoziomSumyColumn.ColumnName; //2) uwzględnienie sum

            return sortowanieDataTable;
        }

        /// <summary>
        /// Daje wzorcowe kolumny jako kolumny sortowania. Kolumnom z publikowanego wzorca wydruku jako kolumną sortowania trzeba wskazać funkcję pierwszą. 
        /// </summary>
        /// <param name="parametry"></param>
        /// <param name="rodzajDziennika"></param>
        /// <param name="nazwaJakoPierwszaFunkcja">numer pierwszej funkcji zamiast nazwy kolumny</param>
        /// <returns></returns>
        public KolumnaSortowania[] DajKolumnyWzorcaJakoKolumnySort(ParametryDziennikow parametry, string rodzajDziennika, bool nazwaJakoPierwszaFunkcja)
        {
            // Returns one sort entry per dynamic template column, in table order. With the flag
            // set, Nazwa is the first function number and the display name is the first non-empty
            // line of the full name. Otherwise Nazwa is the column name and the lines are joined
            // with " / ". Example: c2 built from functions 140 and 145 with names A and B gives
            // ("140", "A") or ("c2", "A / B").
            DSDzienniki ds = new DSDzienniki();

            // When the parameters name no template, UtworzKolumnyDzienniki returns early, no
            // dynamic columns exist and the method returns an empty array.
            UtworzKolumnyDzienniki(parametry, ds, rodzajDziennika);

            List<KolumnaSortowania> listaKolumnSortowania = new List<KolumnaSortowania>();
            foreach (DataColumn kolumnaWzorca in ds.DajTabeleDlaRodzajuDziennika(rodzajDziennika).Columns)
            {
                if (kolumnaWzorca.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna))
                {
                    string nazwaPelna = (string)kolumnaWzorca.ExtendedProperties[DSDzienniki.KluczKolumnaNazwaPelna];

                    string funNazwa;
                    if (nazwaJakoPierwszaFunkcja)
                    {
                        short[] funs = (short[])kolumnaWzorca.ExtendedProperties[DSDzienniki.KluczFunkcje];
                        funNazwa = funs[0].ToString();
                        // RemoveEmptyEntries skips blank function names, so the first non-blank
                        // line is used. If every line is blank, the full name is left as it was.
                        var podzial = nazwaPelna.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                        if (podzial.Length > 0)
                        {
                            nazwaPelna = podzial[0];
                        }
                    }
                    else
                    {
                        funNazwa = kolumnaWzorca.ColumnName;
                        nazwaPelna = nazwaPelna.Replace(System.Environment.NewLine, " / ");
                    }

                    listaKolumnSortowania.Add(new KolumnaSortowania()
                    {
                        Nazwa = funNazwa,
                        WyswietlanaNazwa = nazwaPelna,
                    });
                }
            }

            return listaKolumnSortowania.ToArray();
        }


        /// <summary>
        /// Tworzy dynamiczne kolumny dla rodzaju dziennika. Tworzy pusta tabele do ktorej moga byc dopiero pobrane odpowiednie dane. Zleca na podstawie wybranego wzorca.
        /// </summary>
        public void UtworzKolumnyDzienniki(ParametryDziennikow parametry, DSDzienniki ds, string rodzajDziennika)
        {
            // The template symbol and its private flag are taken per journal type from the
            // parameters, so each of the four journals can use a different template.
            UtworzKolumnyDzienniki(parametry.DajWzorzecPrezentacji(rodzajDziennika), parametry.DajWzorzecPrezentacjiPrywatny(rodzajDziennika), ds, rodzajDziennika);
        }

        /// <summary>
        /// Tworzy dynamiczne zestawy kolumn w DataSet. Tworzy pusta tabele do ktorej moga byc dopiero pobrane odpowiednie dane.
        /// </summary>
        /// <param name="wzorzecPrezentacji"></param>
        /// <param name="wzorzecPrezentacjiPrywatny"></param>
        /// <param name="ds"></param>
        /// <param name="rodzajDziennika"></param>
        public void UtworzKolumnyDzienniki(string wzorzecPrezentacji, bool wzorzecPrezentacjiPrywatny, DSDzienniki ds, string rodzajDziennika)
        {
            // With no template the table is left as it is; dynamic columns from an earlier call
            // are not removed in this case.
            if (string.IsNullOrEmpty(wzorzecPrezentacji))
            {
                return;
            }

            // The rest of the method rebuilds the dynamic part of one journal table from scratch
            // on every call, which lets the same dataset be reused after the template changes.
            DataTable dt = ds.DajTabeleDlaRodzajuDziennika(rodzajDziennika);

            //Jesli cos bylo zainicjowane to usuwam dynamiczne kolumny.
            foreach (DataColumn kolumna in dt.Columns.Cast<DataColumn>().ToArray()) //TOARRAY z powodu iteracji i zmiany enumeratora
            {
                // Only columns flagged as dynamic are removed. Currency columns added by the
                // decree methods carry only the currency key, so they stay in the table across
                // repeated calls.
                if (kolumna.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna))
                {
                    dt.Columns.Remove(kolumna);
                }
            }

            //Pobieramy wzorzec do grupowania. Tak jakby był wybrany dla raportu.
            CntrlZarzadzanieRaportami cntrlZarzadRap = new CntrlZarzadzanieRaportami(upr, okres);
            // The template definition goes into a local dataset of its own, so loading it does not
            // touch the journal data.
            DSWzorceWydrukowDziennikow dsWzorzecWydruku = new DSWzorceWydrukowDziennikow();
            // The private flag passed here decides whether the template is looked up as the user's
            // own or as a shared one. Both values come unchanged from the parameters.
            cntrlZarzadRap.DajDefinicjeWzorcaWydrukowDziennikow(wzorzecPrezentacji, wzorzecPrezentacjiPrywatny, rodzajDziennika, dsWzorzecWydruku);

            //Grupujemy po nr kolumny wydruku, dalej po kolejnosci wiersza wydruku.
            var kolejneKolumny = dsWzorzecWydruku.FKDziennikiWzorceSzablony.Cast<DSWzorceWydrukowDziennikow.FKDziennikiWzorceSzablonyRow>()
                .GroupBy(f => f.NrKolWyd)
                .Select(grupaFun => new { NrKolWyd = grupaFun.Key, Wiersze = grupaFun.OrderBy(w => w.NrWierszaWyd) });

            //Dodajemy do DataSet kolumny wg numerów kolumn we wzorcu.
            foreach (var wzorzecKolumny in kolejneKolumny)
            {
                // Each distinct template column number becomes one DataColumn named "c" plus that
                // number, e.g. NrKolWyd 3 gives "c3". GroupBy keeps the order in which keys first
                // appear, so columns follow the order of the template rows.
                DataColumn kolumnaDyna = new DataColumn();
                kolumnaDyna.ColumnName = "c" + wzorzecKolumny.NrKolWyd;

                //Typ kolumny określamy po funkcji wystepującej w pierwszym wierszu kolumny - jak dla kolumny konwencjonanej we wzorcu.
                int ileWierszy = wzorzecKolumny.Wiersze.Count();
                // A column built from several template rows always stays text, because its value
                // is several function values joined by newlines. Only single-row columns get a
                // specific type below.
                Type typKolumny = typeof(string);
                if (ileWierszy == 1)
                {
                    // Only the first row is read, since this branch runs only for columns with
                    // exactly one row.
                    short numerFunkcji = wzorzecKolumny.Wiersze.First().NrFunkcji;
                    string typkol = wzorzecKolumny.Wiersze.First().TypKol;
                    // These function numbers are the currency-symbol and currency-amount functions
                    // that WyliczWartosciKolumnWaluty fills with one line per currency, and, for
                    // Dekrety, the counter-account amount lists (190, 210). They produce
                    // multi-line text even when the template marks them numeric, so they stay text
                    // with right alignment and a newline flag.
                    if ((typkol == "N")
                    && ((rodzajDziennika == "DEKRETY"
                           && (numerFunkcji == 190 || numerFunkcji == 210
                               || numerFunkcji == 240 || numerFunkcji == 260
                               || numerFunkcji == 262 || numerFunkcji == 270))
                    || (rodzajDziennika == "DOWODY"
                           && (numerFunkcji == 100 || numerFunkcji == 110
                               || numerFunkcji == 115 || numerFunkcji == 120))
                    || (rodzajDziennika == "REJESTRY"
                           && (numerFunkcji == 70 || numerFunkcji == 80
                               || numerFunkcji == 85 || numerFunkcji == 90))
                    || (rodzajDziennika == "RDREJESTRU"
                           && (numerFunkcji == 60 || numerFunkcji == 70
                               || numerFunkcji == 75 || numerFunkcji == 80))))
                    {
                        typKolumny = typeof(string); //Kolumny Numeryczne maja byc jak tekst.
                        kolumnaDyna.ExtendedProperties.Add(DSDzienniki.KluczKolumnaWyrowanieDoPrawej, true);
                        kolumnaDyna.ExtendedProperties.Add(DSDzienniki.KluczKolumnaZawieraZnakiNowejLinii, true);
                    }
                    else if (typkol == "N")
                    {
                        // Other numeric functions get decimal columns. The aggregated journals add
                        // decree amounts into such columns, and WyliczSumy totals every decimal
                        // column.
                        typKolumny = typeof(decimal);
                    }
                    else if (typkol == "D")
                    {
                        // Any type code other than "N" or "D" leaves the column as text.
                        typKolumny = typeof(DateTime);
                    }

                    //Ale mimo ze wszystko jest konwencjonalne i numeryczne, to niech bedzie tekstem:
                    if (rodzajDziennika == "DEKRETY" && numerFunkcji == 232)
                    {
                        // Function 232 writes one "balance side" line per settlement, so it is
                        // text regardless of the template type. ExtendedProperties.Add throws on a
                        // duplicate key, which cannot happen here because 232 is not in the list
                        // handled above.
                        typKolumny = typeof(string);
                        kolumnaDyna.ExtendedProperties.Add(DSDzienniki.KluczKolumnaWyrowanieDoPrawej, true);
                        kolumnaDyna.ExtendedProperties.Add(DSDzienniki.KluczKolumnaZawieraZnakiNowejLinii, true);
                    }
                }

                // The type must be set before the column joins the table; the fill methods later
                // choose between text, number and date by reading this DataType.
                kolumnaDyna.DataType = typKolumny;

                //Opisy kolumn pochodzą z funkcji wzorca. Ponieważ jedna kolumna wydruku może składać się z wielu wierszy o funkcjach, łączymy je znakiem nowej linii.
                string colName = System.String.Join(Environment.NewLine, wzorzecKolumny.Wiersze.Select(w => (w.DzFunNzRaport1 + Environment.NewLine + w.DzFunNzRaport2).Trim()));
                // The function names, one line per template row, are stored as the full name.
                // DajKolumnyWzorcaJakoKolumnySort later reads them as the display names of sort
                // entries.
                string funName = System.String.Join(Environment.NewLine, wzorzecKolumny.Wiersze.Select(w => w.DzFunFunkcjaNz));

                kolumnaDyna.ExtendedProperties.Add(DSDzienniki.KluczKolumnaDynamiczna, true);
                kolumnaDyna.ExtendedProperties.Add(DSDzienniki.KluczKolumnaNazwa, colName);
                kolumnaDyna.ExtendedProperties.Add(DSDzienniki.KluczKolumnaNazwaPelna, funName);
                // The function numbers are stored in NrWierszaWyd order. Index 0 is the top row of
                // the column, and the sort conversions and the difference and currency lookups
                // rely on that.
                kolumnaDyna.ExtendedProperties.Add(DSDzienniki.KluczFunkcje, wzorzecKolumny.Wiersze.Select(w => w.NrFunkcji).ToArray());

                // From here on the column carries the dynamic flag, so the next call of this
                // method removes it again.
                dt.Columns.Add(kolumnaDyna);
            }
        }

        public void DajDaneDzienniki(ParametryDziennikow parametry, DSDzienniki ds, IRaportPostepu reporter = null)
        {
            // Fills a DSDzienniki for the given parameters. Source rows are read in one
            // transaction, a sorted account list and an optional document set are built, every
            // decree passing the document filter is spread into the four journal tables, and the
            // derived columns, sort order and extra sums follow. The two digit counts control zero
            // padding in function 130; both default to "3", and int.Parse throws if a stored value
            // is not a number.
            int okresO = this.okres.okresO;
            int ilCyfrNrKsDow = int.Parse(FKParGlob.DajWartoscParametru(this.okres.okresO, "10NrPoz", "3"));
            int ilCyfrNrDek = int.Parse(FKParGlob.DajWartoscParametru(this.okres.okresO, "20NrDek", "3"));

            DSKartotekiKsiegaGlowna dsKartoteki = new DSKartotekiKsiegaGlowna();

            // Only the four source tables are emptied here. The journal tables that the loop fills
            // are left as they are, and the aggregated ones find existing rows by key.
            ds.FKRejestry.Clear();
            ds.FKDekretyWaluta.Clear();
            ds.FKDekrety.Clear();
            ds.FKDowNag.Clear();

            string[] wybraneKonta;
            DSWybDok wybDok;
            // The object from the IoC container wraps every read, including creating and dropping
            // the temporary account table, in one database transaction that ends when the using
            // block is left.
            using (Testy.IoC.DajObiekt<ITransakcjaBD>()) //Wszystkie odczyty w jednej transakcji.
            {
                // Registers and register types are loaded first, because each decree later reaches
                // its register and register type through the parent relations FKRejestryRowParent
                // and FKRejestryRodzajeRowParent.
                FKRejestry.DajRejestryKontaDoDziennikow(okresO, ds);
                FKRejestryRodzaje.DajRodzajeRejestrowDoDziennikow(okresO, ds);

                // Accounts are filtered for the WgDefinicji method, or for Wprowadzany with at
                // least one entered definition row. Example: Wprowadzany with an empty definition
                // gives false, so every account is taken, which matches the "*" default that
                // DajParametryDlaObrotowkiZDziennikow builds for the same case.
                bool wyborKont = (parametry.WyborKontMetoda.HasValue && (parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji || (parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.Wprowadzany && parametry.WyborKontWprowadzanyDefinicja != null && parametry.WyborKontWprowadzanyDefinicja.Length > 0)));
                CntrlZarzadzanieRaportami cntrlZarzadRap = new CntrlZarzadzanieRaportami(upr, okres);
                if (wyborKont)
                {
                    //Załadujemy do tab. tmp. konta wybrane na bazie definicji.
                    cntrlZarzadRap.WyborKontTworzTabeleTymczasowa();
                    // For a private selection symbol the user's login is passed as the owner; for
                    // a shared one an empty string is passed.
                    if (parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji)
                    {
                        cntrlZarzadRap.DajKontaWgDefinicjiDoTabeliTymczasowej(okresO, parametry.WyborKontSymbol, parametry.WyborKontSymbolPrywatny ? upr.Login : "");
                    }
                    else
                    {
                        cntrlZarzadRap.DajKontaWgDefinicjiDoTabeliTymczasowej(okresO, parametry.WyborKontWprowadzanyDefinicja);
                    }

                    //Pobieramy konta z tmp.
                    DSWybKont dsWybKonta = new DSWybKont();
                    // The expanded account list is read back from the temporary table into the
                    // typed dataset. The rows flagged Dopisane are removed by the query below.
                    cntrlZarzadRap.DajKontaWgDefinicjiZTabeliTymczasowej(dsWybKonta.FKWyborKontRozwiniecie);

                    //Daj symbole kont.
                    wybraneKonta = dsWybKonta.FKWyborKontRozwiniecie
                        .Where(k => !k.IsKontoTPKNull() && !k.IsDopisaneNull() && !k.Dopisane) //Ograniczamy do kont wynikających z definicji.
                        .Select(k => k.KontoTPK)
                        .Distinct().ToArray();

                    // Sorting is required because the decree methods test accounts with
                    // Array.BinarySearch. The default comparer is used for both the sort and the
                    // search, so they agree.
                    Array.Sort(wybraneKonta);
                }
                else
                {
                    // A null list means no account filter; each decree method checks for null
                    // before searching.
                    wybraneKonta = null; //Bez wyboru - wszystkie.
                }


                // The loaders get the flag and join against the temporary table while it still
                // exists. That is why the table is dropped only after this call.
                DajDaneDzienniki(wyborKont, parametry, ds, dsKartoteki);


                if (wyborKont)
                {
                    // The temporary table is dropped only when it was created, and still inside
                    // the transaction scope.
                    cntrlZarzadRap.WyborKontUsunTabeleTymczasowa();
                }
            }


            // The total is one step per source decree plus four steps for the four ordering calls
            // below. Example: 1000 loaded decrees give 1004 steps, including decrees later skipped
            // by the document filter.
            RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, ds.FKDekrety.Count + 4);


            //Trzeba wyliczyć zestawy dokumentów do dalszej pracy.
            wybDok = null;
            if (parametry.WyborDokMetoda.HasValue)
            {
                // The ListaDowodow method goes this way only when it carries an entered
                // definition. An explicit list of document keys is handled further down instead.
                if (parametry.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji || (parametry.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.ListaDowodow && parametry.WyborDokWprowadzanyDefinicja != null && parametry.WyborDokWprowadzanyDefinicja.Length > 0))
                {
                    wybDok = new DSWybDok();
                    CntrlZarzadzanieRaportami cntrlZarzadRap = new CntrlZarzadzanieRaportami(upr, okres);
                    if (parametry.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji)
                    {
                        // Documents chosen by a stored definition go into wybDok.WyborDok, whose
                        // key (period, year, month, document number) the decree filter searches
                        // below.
                        cntrlZarzadRap.DajDokumentyWgDefinicji(okresO, parametry.WyborDokSymbol, parametry.WyborDokSymbolPrywatny, false, wybDok.WyborDok);
                    }
                    else
                    {
                        // Same target table as the stored-definition branch, but the definition
                        // rows come directly from the parameters.
                        cntrlZarzadRap.DajDokumentyWgDefinicji(okresO, parametry.WyborDokWprowadzanyDefinicja, false, wybDok.WyborDok);
                    }
                }
            }

            // This fallback runs only when no definition produced a set. If no method applies
            // either, wybDok stays null and every decree is kept.
            if (wybDok == null) //Nie wybrano dokumentow wg definicji.
            {
                if (parametry.WyborDokMetoda.HasValue)
                {
                    if (parametry.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.ListaDowodow && parametry.WyborDokListaDowodow != null && parametry.WyborDokListaDowodow.Length > 0)
                    {
                        wybDok = new DSWybDok();
                        for (int i = 0; i < parametry.WyborDokListaDowodow.Length; i++)
                        {
                            KluczDowodu kluczDowodu = parametry.WyborDokListaDowodow[i];
                            // Each explicit key becomes one WyborDok row. Period, year and month
                            // are narrowed to short to match the row signature used by the lookup.
                            wybDok.WyborDok.AddWyborDokRow((short)kluczDowodu.OkresO, (short)kluczDowodu.Rok, (short)kluczDowodu.Mies, kluczDowodu.DowodNr);
                        }
                    }
                }
            }


            //Wybieramy tlyko dokumenty ktore nas interesuja i ustawiamy w gotowym DataSet, a dla kazdego dekretu - jeszcze dodatkowo - kolumny z wyliczonymi wartosciami.
            for (int ik = 0; ik < ds.FKDekrety.Count; ik++)
            {
                // Every 50,000 decrees, starting at index 0, memory is collected and the message
                // queue is pumped so the window stays responsive during long loads. Any exception
                // from DoEvents is swallowed.
                if (ik % 50000 == 0)
                {
                    System.GC.Collect();
                    try
                    {
                        Application.DoEvents();
                    }
                    catch
                    {
                        //ignorujemy problem
                    }
                }
                // The step is reported before the filter, so skipped decrees move the progress bar
                // too and the total set at the start is reached.
                RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);

                DSDzienniki.FKDekretyRow dekret = ds.FKDekrety[ik];

                // The lookup uses the document key of the decree; with no document set every
                // decree passes.
                if (wybDok == null || wybDok.WyborDok.FindByOkresORokMiesDowodNr(dekret.OkresO, dekret.Rok, dekret.Mies, dekret.DowodNr) != null)
                {
                    // The index of the decree in FKDekrety is passed on because the
                    // counter-account lookup works against the whole FKDekrety table.
                    DodajDekretDoDziennikaDekrety(dekret, ds, ik, parametry, dsKartoteki, wybraneKonta, ilCyfrNrKsDow, ilCyfrNrDek);

                    // The aggregated methods return a row only when they created it. Each new row
                    // goes into edit mode once, stays in it while later decrees with the same key
                    // add their amounts, and is closed by the EndEdit loops at the end.
                    DataRow rowD = DodajDekretDoDziennikaDowody(dekret, ds, wybraneKonta);
                    if (rowD != null)
                        rowD.BeginEdit();

                    DataRow rowR = DodajDekretDoDziennikaRejestry(dekret, ds, wybraneKonta);
                    if (rowR != null)
                        rowR.BeginEdit();
                    
                    DataRow rowRD = DodajDekretDoDziennikaRdRejestru(dekret, ds, wybraneKonta);
                    if (rowRD != null)
                        rowRD.BeginEdit();
                }
            }

            // Currency text is built for the three aggregated journals over every visible row.
            // Dekrety is not included because its currency functions are filled per decree in
            // DodajDekretDoDziennikaDekrety.
            WyliczWartosciKolumnWaluty(ds, "DOWODY", false);
            WyliczWartosciKolumnWaluty(ds, "REJESTRY", false);
            WyliczWartosciKolumnWaluty(ds, "RDREJESTRU", false);

            // The Ma-Wn difference exists only for the aggregated journals; the method has no
            // DEKRETY branch.
            WyliczWartoscKolumnRoznicaMaWn(ds, "DOWODY", false);
            WyliczWartoscKolumnRoznicaMaWn(ds, "REJESTRY", false);
            WyliczWartoscKolumnRoznicaMaWn(ds, "RDREJESTRU", false);

            //Na tym etapie DataSet jest zestawiony - można dokonać sortowania i dodatkowych sum.
            ZastosujUporzadkowanieIDodatkoweSumyDzienniki(parametry, ds, "DEKRETY", false);
            // Each of the four ordering calls is followed by one progress step; these are the four
            // extra steps counted at the start.
            RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
            ZastosujUporzadkowanieIDodatkoweSumyDzienniki(parametry, ds, "DOWODY", false);
            RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
            ZastosujUporzadkowanieIDodatkoweSumyDzienniki(parametry, ds, "REJESTRY", false);
            RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
            ZastosujUporzadkowanieIDodatkoweSumyDzienniki(parametry, ds, "RDREJESTRU", false);
            RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);

            // Edit mode is closed on every row of the aggregated tables, including the sum rows
            // added by the ordering calls.
            foreach (DSDzienniki.DowodyRow rowD in ds.Dowody)
            {
                rowD.EndEdit();
            }
            foreach (DSDzienniki.RejestryRow rowR in ds.Rejestry)
            {
                rowR.EndEdit();
            }
            foreach (DSDzienniki.RdRejestruRow rowRD in ds.RdRejestru)
            {
                rowRD.EndEdit();
            }

            // The reporter may be null; the extension helpers are given it unchanged in every call
            // of this method.
            RaportPostepuRozszerzenia.RaportKoniecPracyEx(reporter);
        }

        /// <summary>
        /// Orders one journal and adds its extra sum rows. Old sum rows can be removed first, the
        /// sort is set on the default view, and an extra filter, if given, is ANDed in only while
        /// sums, currency text and differences for sum rows are computed. The original filter is
        /// put back at the end.
        /// </summary>
        public void ZastosujUporzadkowanieIDodatkoweSumyDzienniki(ParametryDziennikow parametry, DSDzienniki ds, string rodzajDziennika, bool usunPoprzednieSumy, string dodatkowyFiltr = null)
        {
            // The level column name is taken from Dekrety and used on whichever table is
            // processed, so all journal tables must share that column name.
            string nazwaKolumnyPoziomSum = ds.Dekrety.CustPoziomSumyColumn.ColumnName;

            DataTable dt = ds.DajTabeleDlaRodzajuDziennika(rodzajDziennika);
            if (usunPoprzednieSumy)
            {
                //Sumy (wiersze ktore mają inny poziom niż 0)
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    // The loop runs from the last row down, so RemoveAt does not shift rows that
                    // are still to be visited.
                    DataRow rSuma = dt.Rows[i];
                    // A null level counts as a data row and is kept; only levels above zero are
                    // treated as sum rows.
                    if (rSuma.IsNull(nazwaKolumnyPoziomSum) == false && (int)rSuma[nazwaKolumnyPoziomSum] > 0)
                    {
                        dt.Rows.RemoveAt(i);
                    }
                }
            }


            // The sort must be on the view before WyliczSumy runs, because WyliczSumy reads its
            // grouping key back from DefaultView.Sort.
            dt.DefaultView.Sort = DajSortowanieDoZastosowania(parametry, rodzajDziennika);


            string oldRowFilter = dt.DefaultView.RowFilter;
            if (!string.IsNullOrEmpty(dodatkowyFiltr))
            {
                if (!string.IsNullOrEmpty(oldRowFilter))
                {
                    // Example: an existing filter "A=1" and an extra filter "B=2" give "(A=1) AND
                    // (B=2)". With no existing filter, the extra one is used alone.
                    dt.DefaultView.RowFilter = "(" + oldRowFilter + ") AND (" + dodatkowyFiltr + ")";
                }
                else
                {
                    dt.DefaultView.RowFilter = dodatkowyFiltr;
                }
            }


            //Sumy i kolumny wyliczane dla wierszy sum, z uwzględnieniem dodatkowego filtra.
            WyliczSumy(ds, rodzajDziennika, parametry);
            WyliczWartosciKolumnWaluty(ds, rodzajDziennika, true);
            WyliczWartoscKolumnRoznicaMaWn(ds, rodzajDziennika, true);


            // The filter is restored so the extra filter limits only the sum calculation; the sum
            // rows stay in the table afterwards.
            dt.DefaultView.RowFilter = oldRowFilter;
        }

        public void ZapiszDoExcela(string nazwaPliku, ParametryDziennikow parametry, FKWartDomyslnePar[] parametryTab, DSDzienniki ds, string rodzajDziennika, IRaportPostepu reporter)
        {
            // The export helper is given this controller so it can call back into the same journal
            // logic for the requested journal type.
            ExcelDzienniki excelDzienniki = new ExcelDzienniki(upr, this, okres);
            excelDzienniki.ZapiszDoExcela(nazwaPliku, parametry, parametryTab, ds, rodzajDziennika, reporter);
        }

        /// <summary>
        /// Zapisuje obroty i salda do Excela, wzięte na podstawie dziennikow. Na podstawie dziennikow, powinien zostać przygotowany DataSet z obrotami i saldami. Wywołujący metodę musi zadbać, natomiast żeby DS był w zgodzie z Wyborem Kont z parametrów.
        /// </summary>
        /// <param name="nazwaPliku"></param>
        /// <param name="parametry"></param>
        /// <param name="parametryTab"></param>
        /// <param name="dane"></param>
        /// <param name="prezentacjaDict"></param>
        public void ZapiszDoExcelaObrotyISalda(string nazwaPliku, ParametryDziennikow parametry, FKWartDomyslnePar[] parametryTab, IEnumerable<KontaDoZestObrotySalda> dane, Dictionary<string, PrezentacjaKonta> prezentacjaDict)
        {
            // The temporary template must exist for the whole export, so creating it, building the
            // parameters, exporting and deleting it all run inside one transaction.
            using (IoC.DajObiekt<ITransakcjaBD>()) //Wszystkie operacje w jednej transakcji.
            {
                CntrlObrotySalda cntrlObrSalda = new CntrlObrotySalda(upr, okres);

                FKObrotySaldaWzorce wzorzec;
                FKObrotySaldaWzorceSzablony[] kolumnyWzorca;
                // The template is stored through report management and is looked up by its
                // generated symbol when the turnover parameters are built.
                StworzWzorzecTymczasowyDlaObrotowkiWgDziennika(out wzorzec, out kolumnyWzorca);

                ParametryRaportu parametryObrotow = DajParametryDlaObrotowkiZDziennikow(parametry, wzorzec, kolumnyWzorca);

                ExcelObrotySalda excelObrotSaldaCntrl = new ExcelObrotySalda(upr, cntrlObrSalda, okres);
                // The prepared turnover rows are passed to the export as they are. Their
                // consistency with the account selection is the caller's duty, as the summary
                // above states.
                excelObrotSaldaCntrl.ZapiszDoExcelaDzienniki(nazwaPliku, parametryObrotow, parametry, parametryTab, dane, prezentacjaDict);

                // Deleting the template in the same scope keeps a later call from ever seeing this
                // template.
                UsunWzorzecTymczasowyDlaObrotwkiWgDziennika(wzorzec);
            }
        }

        /// <summary>
        /// Loads the source rows for the journals: document headers, decrees, settlements, currency
        /// decrees and document dictionary entries, all with the same period, status, date and
        /// operator filters. Then it loads the counter-account data into the account dataset.
        /// </summary>
        private void DajDaneDzienniki(bool wyborKont,
                                    ParametryDziennikow parametry,
                                    DSDzienniki ds,
                                    DSKartotekiKsiegaGlowna dsKartoteki)
        {
            int okresO = this.okres.okresO;
            string[] statusDok = null;
            if (parametry.StatusDokumentow != null)
            {
                // A null status list passes null on to the loaders; otherwise each chosen status
                // is turned into its stored code.
                statusDok = parametry.StatusDokumentow.Select(s => s.DajKod()).ToArray();
            }
            FKDowNag.DajDowodyKontaDoDziennikow(okresO, parametry.OkresOd, parametry.OkresDo, wyborKont, statusDok,
                parametry.DataWystawieniaOd, parametry.DataWystawieniaDo, parametry.DataKsiegowaniaOd, parametry.DataKsiegowaniaDo,
                parametry.WybraniOperatorzySymbole, ds);
            FKDekrety.DajDekretyKontaDoDziennikow(okresO, parametry.OkresOd, parametry.OkresDo, wyborKont, statusDok,
                parametry.DataWystawieniaOd, parametry.DataWystawieniaDo, parametry.DataKsiegowaniaOd, parametry.DataKsiegowaniaDo,
                parametry.WybraniOperatorzySymbole, ds);
            FKRDekrety.DajRDekretyKontaDoDziennikow(okresO, parametry.OkresOd, parametry.OkresDo, wyborKont, statusDok,
                parametry.DataWystawieniaOd, parametry.DataWystawieniaDo, parametry.DataKsiegowaniaOd, parametry.DataKsiegowaniaDo,
                parametry.WybraniOperatorzySymbole, ds);
            FKDekretyWaluta.DajDekretyWalutaKontaDoDziennikow(okresO, parametry.OkresOd, parametry.OkresDo, wyborKont, statusDok,
                parametry.DataWystawieniaOd, parametry.DataWystawieniaDo, parametry.DataKsiegowaniaOd, parametry.DataKsiegowaniaDo,
                parametry.WybraniOperatorzySymbole, ds);
            FKDowObEw.DajDowodyObEwKontaDoDziennikow(okresO, parametry.OkresOd, parametry.OkresDo, wyborKont, statusDok,
                parametry.DataWystawieniaOd, parametry.DataWystawieniaDo, parametry.DataKsiegowaniaOd, parametry.DataKsiegowaniaDo,
                parametry.WybraniOperatorzySymbole, ds);

            // The counter-account data goes into the separate account dataset, which
            // DodajDekretDoDziennikaDekrety hands to the counter-account lookup for functions 180
            // to 210.
            XTPKPrzeciwstawne.DajXTPKPrzeciwstawneDlaKontaDoKartoteki(okresO, wyborKont, dsKartoteki);
        }

        /// <summary>
        /// Dodaje dekret do tabeli dekrety.
        /// </summary>
        /// <param name="dekret"></param>
        /// <param name="ds"></param>
        private void DodajDekretDoDziennikaDekrety(DSDzienniki.FKDekretyRow dekret, DSDzienniki ds,
            int indexDekretu,
            ParametryDziennikow parametry,
            DSKartotekiKsiegaGlowna dsKartoteki,
            string[] wybraneKonta,
            int ilCyfrNrKsDow, int ilCyfrNrDek)
        {
            // Builds one Dekrety row for one source decree. Sides outside the account selection
            // are left empty, currency amounts go into "WalWN|SYM|" or "WalMA|SYM|" columns, and
            // each dynamic column is filled from its template functions. Only the first currency
            // row of the decree is read.
            CntrlObslugaDowodow cntrlObslugaDowodow = new CntrlObslugaDowodow(upr, okres);

            DSDzienniki.FKDowNagRow dowod = dekret.FKDowNagRowParent;
            DSDzienniki.FKDekretyWalutaRow dekretyWaluta = dekret.GetFKDekretyWalutaRows().FirstOrDefault();
            DSDzienniki.FKRDekretyRow[] rozrDekretu = dekret.GetFKRDekretyRows();
            // Settlements are ordered by position and, within a position, by side in descending
            // order, so "WN" comes before "MA". Example: (1, MA), (2, WN), (1, WN) become (1, WN),
            // (1, MA), (2, WN). Functions 230 to 234 all read this one array, so their lines
            // align.
            Array.Sort(rozrDekretu, (rd1, rd2) =>
            {
                int porownanie = rd1.NrPozycjiRozr.CompareTo(rd2.NrPozycjiRozr);
                if (porownanie == 0)
                {
                    porownanie = rd2.ZStrony.CompareTo(rd1.ZStrony);
                }
                return porownanie;
            });

            // The register is reached through the document header, which depends on FKRejestry
            // having been loaded before the decrees.
            DSDzienniki.FKRejestryRow rej = dowod.FKRejestryRowParent;


            var nowyRow = ds.Dekrety.NewDekretyRow();
            nowyRow.OkresO = dekret.OkresO;
            nowyRow.Rok = dekret.Rok;
            nowyRow.Mies = dekret.Mies;
            nowyRow.DowodNr = dekret.DowodNr;
            nowyRow.NrPozycjiKs = dekret.NrPozycjiKs;
            nowyRow.NrDekretu = dekret.NrDekretu;
            nowyRow.DekretOpis = dekret.DekretOpis;
            nowyRow.DowodOpis = dowod.DowodOpis;
            nowyRow.DowodLpDz = dowod.DowodLpDz;
            nowyRow.DekretLpDz = dekret.DekretLpDz;
            // An empty GUID marks a data row. Sum rows get a fresh GUID in StworzWierszSumy, so
            // both kinds of row can share the other key values.
            nowyRow.CustGUIDSumy = "";

            //Przeliczenie.
            string strKontoWN = null;
            string strKontoMA = null;
            string strKontoWNNazwa = null;
            string strKontoMANazwa = null;
            string strKontoWNTpKonta = null;
            string strKontoMATpKonta = null;

            decimal? kwotaWN = null;
            decimal? kwotaMA = null;

            decimal? kwotaWalWN = null;
            decimal? kwotaWalMA = null;

            string strSyWalWN = null;
            string strSyWalMA = null;

            // A side is kept only when its account is present and either no filter is set or the
            // sorted list holds it. Example: a decree Wn 201 / Ma 131 with selection {201} keeps
            // the Wn side only, and its Ma amount becomes 0 below.
            if (!dekret.IsKontoWNNull())
            {
                if (wybraneKonta == null || Array.BinarySearch<string>(wybraneKonta, dekret.KontoWN) >= 0)
                {
                    strKontoWN = dekret.KontoWN;
                    strKontoWNNazwa = dekret.IsKontoWNNazwaNull() ? "" : dekret.KontoWNNazwa;
                    strKontoWNTpKonta = dekret.KontoWNTpKonta;

                    kwotaWN = dekret.DekretKwotaWN;
                    // The currency symbol and amount are taken only for a side that passed the
                    // filter. So strSyWalWN is non-null only when dekretyWaluta exists, which lets
                    // cases 250 and 255 read dekretyWaluta without a null check.
                    if (dekretyWaluta != null)
                    {
                        kwotaWalWN = dekretyWaluta.DekretKwotaWalWN;
                        strSyWalWN = dekretyWaluta.IsSyWalWNNull() ? null : dekretyWaluta.SyWalWN;
                    }
                }
            }

            if (!dekret.IsKontoMANull())
            {
                if (wybraneKonta == null || Array.BinarySearch<string>(wybraneKonta, dekret.KontoMA) >= 0)
                {
                    strKontoMA = dekret.KontoMA;
                    strKontoMANazwa = dekret.IsKontoMANazwaNull() ? "" : dekret.KontoMANazwa;
                    strKontoMATpKonta = dekret.KontoMATpKonta;

                    kwotaMA = dekret.DekretKwotaMA;
                    if (dekretyWaluta != null)
                    {
                        kwotaWalMA = dekretyWaluta.DekretKwotaWalMA;
                        strSyWalMA = dekretyWaluta.IsSyWalMANull() ? null : dekretyWaluta.SyWalMA;
                    }
                }
            }

            // A filtered-out side leaves the account columns DBNull, while its amount is stored as
            // zero below.
            if (strKontoWN != null)
            {
                nowyRow.KontoWN = strKontoWN;
                nowyRow.KontoWNTpKonta = strKontoWNTpKonta;
            }
            if (strKontoMA != null)
            {
                nowyRow.KontoMA = strKontoMA;
                nowyRow.KontoMATpKonta = strKontoMATpKonta;
            }
            nowyRow.DekretKwotaWN = kwotaWN ?? 0;
            nowyRow.DekretKwotaMA = kwotaMA ?? 0;



            //Przeliczenie walut - niektóre kolumny zostawią puste.
            if (strSyWalWN != null)
            {
                // The key uses the upper-case currency symbol between pipes, e.g. "WalWN|EUR|".
                // The column is created on first use with KolumnaWaluty metadata, which later code
                // uses to find the side and symbol.
                string colKeyWalWN = "WalWN" + "|" + strSyWalWN.ToUpper() + "|";
                DataColumn koll;
                if (ds.Dekrety.Columns[colKeyWalWN] == null)
                {
                    KolumnaWaluty kolW = new KolumnaWaluty()
                    {
                        Strona = "WN",
                        SyWaluty = strSyWalWN.ToUpper(),
                    };
                    koll = ds.Dekrety.Columns.Add(colKeyWalWN, typeof(decimal));
                    koll.ExtendedProperties.Add(DSDzienniki.KluczKolumnaDopisanaWaluty, kolW);
                }
                else
                {
                    koll = ds.Dekrety.Columns[colKeyWalWN];
                }

                // The row is new, so the previous value is normally DBNull and the result equals
                // the currency amount. The same read-add-write pattern adds up decrees in the
                // aggregated tables.
                decimal poprzedniaWart = 0;
                if (!nowyRow.IsNull(koll))
                {
                    poprzedniaWart = ((decimal)nowyRow[koll]);
                }
                nowyRow[koll] = poprzedniaWart + (kwotaWalWN ?? 0);
            }

            if (strSyWalMA != null)
            {
                string colKeyWalMA = "WalMA" + "|" + strSyWalMA.ToUpper() + "|";
                DataColumn koll;
                if (ds.Dekrety.Columns[colKeyWalMA] == null)
                {
                    KolumnaWaluty kolW = new KolumnaWaluty()
                    {
                        Strona = "MA",
                        SyWaluty = strSyWalMA.ToUpper(),
                    };
                    koll = ds.Dekrety.Columns.Add(colKeyWalMA, typeof(decimal));
                    koll.ExtendedProperties.Add(DSDzienniki.KluczKolumnaDopisanaWaluty, kolW);
                }
                else
                {
                    koll = ds.Dekrety.Columns[colKeyWalMA];
                }

                decimal poprzedniaWart = 0;
                if (!nowyRow.IsNull(koll))
                {
                    poprzedniaWart = ((decimal)nowyRow[koll]);
                }
                nowyRow[koll] = poprzedniaWart + (kwotaWalMA ?? 0);
            }


            //Kolumny dynamiczne.
            List<string> strOpisKontoPrzeciwstawneWN = null;
            List<decimal> strKwotaKontoPrzeciwstawneWN = null;
            List<string> strOpisKontoPrzeciwstawneMA = null;
            List<decimal> strKwotaKontoPrzeciwstawneMA = null;

            CntrlKartoteki cntrlKartoteki = new CntrlKartoteki(upr, okres);

            // Currency columns were added before this loop, so the column collection is not
            // changed while it is being enumerated.
            foreach (DataColumn koll in ds.Dekrety.Columns)
            {
                if (koll.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna))
                {
                    short[] funkcje = (short[])koll.ExtendedProperties[DSDzienniki.KluczFunkcje];
                    // Only the text flag is used below; it decides whether a number or date is
                    // written into the text builder.
                    bool czyStringDlaKolumnySumujacej = koll.DataType == typeof(string);
                    bool czyDecimalDlaKolumnySumujacej = koll.DataType == typeof(decimal);
                    bool czyDateDlaKolumnySumujacej = koll.DataType == typeof(DateTime);

                    //Wartości kolejnych funkcji kolumny rozdzielane są znakiem nowej linii.
                    StringBuilder wartKolumny = new StringBuilder();
                    // A column collects text lines in the builder, while numeric and date
                    // functions only set these two variables. A later function in the same column
                    // overwrites the value set by an earlier one.
                    decimal? wartKolumnaNum = null;
                    DateTime? wartDateTime = null;

                    // Functions run in template row order, so in a multi-function column each text
                    // value becomes one line in that order.
                    foreach (short funkcja in funkcje)
                    {
                        switch (funkcja)
                        {
                            case 10: //Rok i miesiąc.
                                wartKolumny.AppendFormat(ObsDokFunkcje.DajOpisRokMiesiac(dekret.Rok, dekret.Mies)).AppendLine();
                                break;
                            case 20: //Nr dowodu.
                                wartKolumny.AppendLine(dekret.DowodNr);
                                break;
                            case 30: //Status dowodu.
                                wartKolumny.AppendLine(cntrlObslugaDowodow.DajOpisStatusuDowodu(dowod.DowodStatus));
                                break;
                            case 34: //Symbol danych dowodu.
                                wartKolumny.AppendLine(dowod.SyDanych);
                                break;
                            case 36: //Data sporządzenia dowodu.
                                wartDateTime = dowod.DowodDtSporzadzenia;
                                break;
                            case 40: //Data operacji dowodu.
                                wartDateTime = dowod.DowodDtOperacji;
                                break;
                            case 50: //Lp dekretu w dzienniku.
                                // The decree's journal number is padded to seven digits, e.g. 42
                                // becomes "0000042". A null number gives an empty line.
                                wartKolumny.Append(dekret.IsDekretLpDzNull() ? "" : dekret.DekretLpDz.ToString("0000000")).AppendLine();
                                break;
                            case 60: //Lp dowodu w dzienniku.
                                wartKolumny.Append(dowod.DowodLpDzKolWpr).AppendLine();
                                break;
                            case 70: //Treść dowodu.
                                wartKolumny.AppendLine(dowod.DowodTresc);
                                break;
                            case 80: //Symbol rejestru.
                                wartKolumny.AppendLine(dowod.SyRejestru);
                                break;
                            case 85: //Rodzaj rejestru.
                                wartKolumny.AppendLine(rej.RdRejestru);
                                break;
                            case 90: //Symbol dokumentu.
                                wartKolumny.AppendLine(dowod.IsSyDokumentuNull() ? "" : dowod.SyDokumentu);
                                break;
                            case 100: //Nr dokumentu dekretu.
                                wartKolumny.AppendLine(dekret.DekretDokNr);
                                break;
                            case 101: //Nr KSeF.
                                wartKolumny.AppendLine(dekret.NrKsef);
                                break;
                            case 110: //Data wystawienia.
                                wartDateTime = dekret.DekretDokDtWys;
                                break;
                            case 120: //Treść dekretu.
                                wartKolumny.AppendLine(dekret.DekretTresc);
                                break;
                            case 125: //Opis dekretu.
                                wartKolumny.AppendLine(dekret.DekretOpis);
                                break;
                            case 127: //Opis dowodu.
                                wartKolumny.AppendLine(dowod.DowodOpis);
                                break;
                            case 130: //Nr księgowy.
                                // The format strings are as many zeros as the configured digit
                                // counts. Example: counts 3 and 3 with position 7 and decree 2
                                // give "007/002".
                                wartKolumny.Append(dekret.NrPozycjiKs.ToString("".PadLeft(ilCyfrNrKsDow, '0'))).Append("/").Append(dekret.NrDekretu.ToString("".PadLeft(ilCyfrNrDek, '0'))).AppendLine();
                                break;
                            case 140: //Symbol konta Wn.
                                wartKolumny.AppendLine(strKontoWN ?? "");
                                break;
                            case 145: //Nazwa konta Wn.
                                wartKolumny.AppendLine(strKontoWNNazwa ?? "");
                                break;
                            case 150: //Kwota Wn.
                                wartKolumnaNum = kwotaWN;
                                break;
                            case 160: //Symbol konta Ma.
                                wartKolumny.AppendLine(strKontoMA ?? "");
                                break;
                            case 165: //Nazwa konta Ma.
                                wartKolumny.AppendLine(strKontoMANazwa ?? "");
                                break;
                            case 170: //Kwota Ma.
                                wartKolumnaNum = kwotaMA;
                                break;
                            case 180: //Konta przeciwstawne Wn.
                                // The lookup fills both the description list and the amount list.
                                // Functions 180 and 190 therefore share one call per decree side:
                                // whichever runs first triggers it, and the other reuses the
                                // lists. Without a counter-account symbol nothing is appended, and
                                // the fallback below decides the line.
                                if (strKontoWN != null)
                                {
                                    if (strOpisKontoPrzeciwstawneWN == null && !string.IsNullOrEmpty(parametry.KontaPrzeciwstawneSymbol))
                                    {
                                        cntrlKartoteki.WyznaczKontoPrzeciwstawne(StronaEnum.WN, parametry.KontaPrzeciwstawneSymbol, dekret.KontoWN, indexDekretu, dsKartoteki, ds.FKDekrety, out strOpisKontoPrzeciwstawneWN, out strKwotaKontoPrzeciwstawneWN);
                                    }
                                    if (strOpisKontoPrzeciwstawneWN != null)
                                    {
                                        wartKolumny.AppendLine(string.Join(System.Environment.NewLine, strOpisKontoPrzeciwstawneWN));
                                    }
                                }
                                else
                                {
                                    wartKolumny.AppendLine("");
                                }
                                break;
                            case 190: //Kwoty kont przeciwstawnych Wn.
                                if (strKontoWN != null)
                                {
                                    if (strKwotaKontoPrzeciwstawneWN == null && !string.IsNullOrEmpty(parametry.KontaPrzeciwstawneSymbol))
                                    {
                                        cntrlKartoteki.WyznaczKontoPrzeciwstawne(StronaEnum.WN, parametry.KontaPrzeciwstawneSymbol, dekret.KontoWN, indexDekretu, dsKartoteki, ds.FKDekrety, out strOpisKontoPrzeciwstawneWN, out strKwotaKontoPrzeciwstawneWN);
                                    }
                                    if (strKwotaKontoPrzeciwstawneWN != null)
                                    {
                                        // Each counter-account amount is formatted with the "n"
                                        // format, one per line, in the same order as the
                                        // descriptions of case 180.
                                        wartKolumny.AppendLine(string.Join(System.Environment.NewLine, strKwotaKontoPrzeciwstawneWN.Select(o => o.ToString("n"))));
                                    }
                                }
                                else
                                {
                                    wartKolumny.AppendLine("");
                                }
                                break;
                            case 200: //Konta przeciwstawne Ma.
                                if (strKontoMA != null)
                                {
                                    if (strOpisKontoPrzeciwstawneMA == null && !string.IsNullOrEmpty(parametry.KontaPrzeciwstawneSymbol))
                                    {
                                        cntrlKartoteki.WyznaczKontoPrzeciwstawne(StronaEnum.MA, parametry.KontaPrzeciwstawneSymbol, dekret.KontoMA, indexDekretu, dsKartoteki, ds.FKDekrety, out strOpisKontoPrzeciwstawneMA, out strKwotaKontoPrzeciwstawneMA);
                                    }
                                    if (strOpisKontoPrzeciwstawneMA != null)
                                    {
                                        wartKolumny.AppendLine(string.Join(System.Environment.NewLine, strOpisKontoPrzeciwstawneMA));
                                    }
                                }
                                else
                                {
                                    wartKolumny.AppendLine("");
                                }
                                break;
                            case 210: //Kwoty kont przeciwstawnych Ma.
                                if (strKontoMA != null)
                                {
                                    if (strKwotaKontoPrzeciwstawneMA == null && !string.IsNullOrEmpty(parametry.KontaPrzeciwstawneSymbol))
                                    {
                                        cntrlKartoteki.WyznaczKontoPrzeciwstawne(StronaEnum.MA, parametry.KontaPrzeciwstawneSymbol, dekret.KontoMA, indexDekretu, dsKartoteki, ds.FKDekrety, out strOpisKontoPrzeciwstawneMA, out strKwotaKontoPrzeciwstawneMA);
                                    }
                                    if (strKwotaKontoPrzeciwstawneMA != null)
                                    {
                                        wartKolumny.AppendLine(string.Join(System.Environment.NewLine, strKwotaKontoPrzeciwstawneMA.Select(o => o.ToString("n"))));
                                    }
                                }
                                else
                                {
                                    wartKolumny.AppendLine("");
                                }
                                break;
                            case 220: //Dowód słownikowy.
                                // Each dictionary entry of the document becomes a line "SySlow -
                                // Analityka"; a document without entries gives an empty line.
                                wartKolumny.AppendLine(String.Join(System.Environment.NewLine, dowod.GetFKDowObEwRows().Select(d => d.SySlow + " - " + d.Analityka).ToArray()));
                                break;
                            case 230: //Termin zapłaty.
                                // One line per settlement: the due date if set, else the payment
                                // date, else a blank line. The blank keeps the lines aligned with
                                // the pair numbers and amounts of the other settlement functions.
                                if (rozrDekretu != null && rozrDekretu.Length > 0)
                                {
                                    for (int j = 0; j < rozrDekretu.Length; j++)
                                    {
                                        DSDzienniki.FKRDekretyRow r = rozrDekretu[j];
                                        if (!r.IsDekretTermZaplNull())
                                        {
                                            wartKolumny.AppendLine(r.DekretTermZapl.ToShortDateString());
                                        }
                                        else if (!r.IsDekretDtZaplatyNull())
                                        {
                                            wartKolumny.AppendLine(r.DekretDtZaplaty.ToShortDateString());
                                        }
                                        else
                                        {
                                            wartKolumny.AppendLine();
                                        }
                                    }
                                }
                                else
                                {
                                    wartKolumny.AppendLine("");
                                }
                                break;
                            case 231: //Nr pary rozrachunku.
                                if (rozrDekretu != null && rozrDekretu.Length > 0)
                                {
                                    wartKolumny.AppendLine(string.Join(System.Environment.NewLine, rozrDekretu.Select(rd => rd.NrPary)));
                                }
                                else
                                {
                                    wartKolumny.AppendLine("");
                                }
                                break;
                            case 232: //Pozostało do rozrachowania.
                                if (rozrDekretu != null && rozrDekretu.Length > 0)
                                {
                                    for (int j = 0; j < rozrDekretu.Length; j++)
                                    {
                                        DSDzienniki.FKRDekretyRow r = rozrDekretu[j];
                                        // The side comparison ignores case, so "wn" selects the Wn
                                        // balance too. Each line is the remaining balance with two
                                        // decimals followed by the side, e.g. "150.00 WN" in a
                                        // culture that uses a dot.
                                        if (string.Equals(r.ZStrony, "WN", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            wartKolumny.AppendLine(r.SaldoRozlWN.ToString("N2") + " " + r.ZStrony);
                                        }
                                        else
                                        {
                                            wartKolumny.AppendLine(r.SaldoRozlMA.ToString("N2") + " " + r.ZStrony);
                                        }
                                    }
                                }
                                else
                                {
                                    wartKolumny.AppendLine("");
                                }
                                break;

                            case 233: //Kwota rozrachunku.
                                if (rozrDekretu != null && rozrDekretu.Length > 0)
                                {
                                    for (int j = 0; j < rozrDekretu.Length; j++)
                                    {
                                        DSDzienniki.FKRDekretyRow r = rozrDekretu[j];
                                        if (string.Equals(r.ZStrony, "WN", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            wartKolumny.AppendLine(r.DekretWN.ToString("N2") + " " + r.ZStrony);
                                        }
                                        else
                                        {
                                            wartKolumny.AppendLine(r.DekretMA.ToString("N2") + " " + r.ZStrony);
                                        }
                                    }
                                }
                                else
                                {
                                    wartKolumny.AppendLine("");
                                }
                                break;
                            case 234: //Symbol transakcji.
                                if (rozrDekretu != null && rozrDekretu.Length > 0)
                                {
                                    for (int j = 0; j < rozrDekretu.Length; j++)
                                    {
                                        DSDzienniki.FKRDekretyRow r = rozrDekretu[j];

                                        wartKolumny.AppendLine(r.SyRozrachTran + " - " + r.ZStrony);
                                    }
                                }
                                else
                                {
                                    wartKolumny.AppendLine("");
                                }
                                break;
                            case 240: //Symbol waluty Wn.
                                if (strSyWalWN != null)
                                {
                                    wartKolumny.AppendLine(strSyWalWN);
                                }
                                else
                                {
                                    wartKolumny.AppendLine("");
                                }
                                break;
                            case 250: //Kurs waluty Wn.
                                if (strSyWalWN != null)
                                {
                                    // The rate is converted to decimal here. Because strSyWalWN is
                                    // set only together with dekretyWaluta, this line cannot meet
                                    // a missing currency row.
                                    wartKolumnaNum = Convert.ToDecimal(dekretyWaluta.KursWN);
                                }
                                break;
                            case 255: //Data kursu waluty Wn.
                                if (strSyWalWN != null && !dekretyWaluta.IsDekretDataKursuWNNull())
                                {
                                    wartDateTime = dekretyWaluta.DekretDataKursuWN;
                                }
                                break;
                            case 260: //Kwota waluty Wn.
                                if (strSyWalWN != null)
                                {
                                    wartKolumnaNum = kwotaWalWN;
                                }
                                break;
                            case 262: //Symbol waluty Ma.
                                if (strSyWalMA != null)
                                {
                                    wartKolumny.AppendLine(strSyWalMA);
                                }
                                else
                                {
                                    wartKolumny.AppendLine("");
                                }
                                break;
                            case 264: //Kurs waluty Ma.
                                if (strSyWalMA != null)
                                {
                                    wartKolumnaNum = Convert.ToDecimal(dekretyWaluta.KursMA);
                                }
                                break;
                            case 266: //Data kursu waluty Ma.
                                if (strSyWalMA != null && !dekretyWaluta.IsDekretDataKursuMANull())
                                {
                                    wartDateTime = dekretyWaluta.DekretDataKursuMA;
                                }
                                break;
                            case 270: //Kwota waluty Ma.
                                if (strSyWalMA != null)
                                {
                                    wartKolumnaNum = kwotaWalMA;
                                }
                                break;
                            case 280: //Operator rejestrujący.
                                if (!string.IsNullOrEmpty(dowod.OperRejestrujacy))
                                {
                                    wartKolumny.AppendLine(upr.DajOpisUzytkownika(dowod.OperRejestrujacy));
                                }
                                else
                                {
                                    wartKolumny.AppendLine("");
                                }
                                break;
                            case 290: //Data rejestracji.
                                wartDateTime = dowod.DowodDtrejestracji;
                                break;
                            case 300: //Operator zatwierdzający.
                                if (!string.IsNullOrEmpty(dowod.OperZatwierdzajacy))
                                {
                                    wartKolumny.AppendLine(upr.DajOpisUzytkownika(dowod.OperZatwierdzajacy));
                                }
                                else
                                {
                                    wartKolumny.AppendLine("");
                                }
                                break;
                            case 310: //Data zatwierdzenia.
                                if (!dowod.IsDowodDtZatwierdzeniaNull())
                                {
                                    wartDateTime = dowod.DowodDtZatwierdzenia;
                                }
                                break;
                            case 320: //Operator księgujący.
                                if (!string.IsNullOrEmpty(dowod.OperKsiegujacy))
                                {
                                    wartKolumny.AppendLine(upr.DajOpisUzytkownika(dowod.OperKsiegujacy));
                                }
                                else
                                {
                                    wartKolumny.AppendLine("");
                                }
                                break;
                            case 330: //Data księgowania.
                                if (!dowod.IsDowodDtKsiegowaniaNull())
                                {
                                    wartDateTime = dowod.DowodDtKsiegowania;
                                }
                                break;
                            case 340: //Operator zmiany.
                                // The editing operator is used when set and not blank; otherwise
                                // the registering operator stands in. If both are missing, an
                                // empty line is written.
                                string operZmiany = "";
                                if ((!dowod.IsOperEdycjiNull()) && !(string.IsNullOrWhiteSpace(dowod.OperEdycji)))
                                {
                                    operZmiany = dowod.OperEdycji;
                                }
                                else if (!string.IsNullOrWhiteSpace(dowod.OperRejestrujacy))
                                {
                                    operZmiany = dowod.OperRejestrujacy;
                                }
                                if (!string.IsNullOrEmpty(operZmiany))
                                {
                                    wartKolumny.AppendLine(upr.DajOpisUzytkownika(operZmiany));
                                }

                                else
                                {
                                    wartKolumny.AppendLine("");
                                }
                                break;
                            case 350: //Data zmiany.
                                if (!dowod.IsDowodDtEdycjiNull())
                                {
                                    wartDateTime = dowod.DowodDtEdycji;
                                }
                                else
                                {
                                    // Without an edit date, the registration date is shown,
                                    // matching the fallback of the operator-of-change function.
                                    wartDateTime = dowod.DowodDtrejestracji;
                                }
                                break;

                            default:
                                //Jakas nieobsluzona funkcja. Wyrzucanie w tym miejscu bledu nie jest dobrym rozwiazaniem, ponieważ prezentujemy wzorce wydruków i zaawansowany administrator może korzystac z konstruktu, których jeszcze nie opisaliśmy w dziennikach.
                                break;
                        }

                        //Typy numeryczne i Data oraz wszystkie inne dla których nie uzupełniona została zmienna wartKolumny - mogą mieć jednak uzupełnioną wartKolumnaNum lub wartDateTime.
                        //Tekstowe działania złożone także skorzystają z wartKolumny.
                        if (wartKolumny.Length == 0 & czyStringDlaKolumnySumujacej)
                        {
                            // The check looks at the whole builder, so it acts only while no text
                            // has been appended for this column yet. A number becomes
                            // "n"-formatted text, a date becomes a short date, and otherwise an
                            // empty line is added to keep the line count.
                            if (wartKolumnaNum != null)
                            {
                                wartKolumny.AppendLine(wartKolumnaNum.Value.ToString("n"));
                            }
                            else if (wartDateTime != null)
                            {
                                wartKolumny.AppendLine(wartDateTime.Value.ToShortDateString());
                            }
                            else
                            {
                                wartKolumny.AppendLine();
                            }
                        }
                    }

                    // Only one trailing newline is removed. Example: "A\r\nB\r\n" on Windows
                    // becomes "A\r\nB". Text takes priority over a number or date set for the same
                    // column.
                    if (wartKolumny.Length > 0)
                    {
                        int lnrl = System.Environment.NewLine.Length;
                        if (wartKolumny.ToString(wartKolumny.Length - lnrl, lnrl) == System.Environment.NewLine)
                        {
                            wartKolumny.Remove(wartKolumny.Length - lnrl, lnrl);
                        }
                        string warto = wartKolumny.ToString();
                        nowyRow[koll] = warto;
                    }
                    else if (wartKolumnaNum != null)
                    {
                        // A number or date is written only when no text was produced, which for
                        // text columns the fallback above prevents.
                        nowyRow[koll] = wartKolumnaNum.Value;
                    }
                    else if (wartDateTime != null)
                    {
                        nowyRow[koll] = wartDateTime.Value;
                    }
                }
            }


            // The row joins the table only after every column is set, so its key is checked once
            // with its final values.
            ds.Dekrety.AddDekretyRow(nowyRow);
        }

        /// <summary>
        /// Adds one decree to the Dowody row of its document, creating the row on the first decree.
        /// Amounts and currency columns are added up, text columns are filled from the first decree
        /// only, and numeric dynamic columns accumulate. The return value is the row when it was
        /// just created, else null.
        /// </summary>
        private DataRow DodajDekretDoDziennikaDowody(DSDzienniki.FKDekretyRow dekret, DSDzienniki ds, string[] wybraneKonta)
        {
            // The helper is used only for the status description of function 30 and is created
            // again for every decree.
            CntrlObslugaDowodow cntrlObslugaDowodow = new CntrlObslugaDowodow(upr, okres);

            DSDzienniki.FKDowNagRow dowod = dekret.FKDowNagRowParent;
            DSDzienniki.FKDekretyWalutaRow dekretyWaluta = dekret.GetFKDekretyWalutaRows().FirstOrDefault();
            DSDzienniki.FKRejestryRow rej = dowod.FKRejestryRowParent;
            // The register type row is needed only for function 64, its name.
            DSDzienniki.FKRejestryRodzajeRow rRod = rej.FKRejestryRodzajeRowParent;
            //---

            bool czyNowy = false;
            //Typy w decimal jako tryb sumowania.
            Type typeofString = typeof(string);

            //Przeliczenie.
            string strSyWalWN = null;
            string strSyWalMA = null;

            decimal? kwotaWN = null;
            decimal? kwotaMA = null;

            decimal? kwotaWalWN = null;
            decimal? kwotaWalMA = null;

            // Same side filter as in the Dekrety method, so the totals of a document include only
            // sides whose account passed the selection.
            if (!dekret.IsKontoWNNull())
            {
                if (wybraneKonta == null || Array.BinarySearch<string>(wybraneKonta, dekret.KontoWN) >= 0)
                {
                    string strKontoWN = dekret.KontoWN;
                    string strKontoWNTpKonta = dekret.KontoWNTpKonta;

                    kwotaWN = dekret.DekretKwotaWN;
                    if (dekretyWaluta != null)
                    {
                        kwotaWalWN = dekretyWaluta.DekretKwotaWalWN;
                        strSyWalWN = dekretyWaluta.IsSyWalWNNull() ? null : dekretyWaluta.SyWalWN;
                    }
                }
            }

            if (!dekret.IsKontoMANull())
            {
                if (wybraneKonta == null || Array.BinarySearch<string>(wybraneKonta, dekret.KontoMA) >= 0)
                {
                    string strKontoMA = dekret.KontoMA;
                    string strKontoMATpKonta = dekret.KontoMATpKonta;

                    kwotaMA = dekret.DekretKwotaMA;
                    if (dekretyWaluta != null)
                    {
                        kwotaWalMA = dekretyWaluta.DekretKwotaWalMA;
                        strSyWalMA = dekretyWaluta.IsSyWalMANull() ? null : dekretyWaluta.SyWalMA;
                    }
                }
            }

            //Wiersz dowodu sumujący kwoty dekretów.
            DSDzienniki.DowodyRow nowyRow = ds.Dowody.FindByCustGUIDSumyDowodNrMiesRokOkresO("", dekret.DowodNr, dekret.Mies, dekret.Rok, dekret.OkresO);
            // The lookup key includes an empty GUID, so it finds only the data row of this
            // document and never a sum row that shares the document number.
            if (nowyRow == null)
            {
                nowyRow = ds.Dowody.NewDowodyRow();
                nowyRow.OkresO = dekret.OkresO;
                nowyRow.DowodNr = dekret.DowodNr;
                nowyRow.Rok = dekret.Rok;
                nowyRow.Mies = dekret.Mies;
                nowyRow.DekretKwotaWN = 0;
                nowyRow.DekretKwotaMA = 0;
                nowyRow.SyRejestru = dowod.SyRejestru;
                nowyRow.DowodLpDz = dowod.DowodLpDz;
                nowyRow.CustGUIDSumy = "";
                nowyRow.DowodOpis = dowod.DowodOpis;
                czyNowy = true;

            }
            // Example: two decrees of one document with Wn 100 and 50 leave DekretKwotaWN at 150;
            // a filtered side adds 0.
            nowyRow.DekretKwotaWN += kwotaWN ?? 0;
            nowyRow.DekretKwotaMA += kwotaMA ?? 0;

            //Przeliczenie walut - niektóre kolumny zostawią puste.
            if (strSyWalWN != null)
            {
                string colKeyWalWN = "WalWN" + "|" + strSyWalWN.ToUpper() + "|";
                DataColumn koll;
                if (ds.Dowody.Columns[colKeyWalWN] == null)
                {
                    KolumnaWaluty kolW = new KolumnaWaluty()
                    {
                        Strona = "WN",
                        SyWaluty = strSyWalWN.ToUpper(),
                    };
                    koll = ds.Dowody.Columns.Add(colKeyWalWN, typeof(decimal));
                    koll.ExtendedProperties.Add(DSDzienniki.KluczKolumnaDopisanaWaluty, kolW);
                }
                else
                {
                    koll = ds.Dowody.Columns[colKeyWalWN];
                }

                // Example: EUR Wn amounts of 10 and 5 from two decrees of one document give 15 in
                // "WalWN|EUR|"; a decree in another currency adds to a column of its own.
                decimal poprzedniaWart = 0;
                if (!nowyRow.IsNull(koll))
                {
                    poprzedniaWart = ((decimal)nowyRow[koll]);
                }
                nowyRow[koll] = poprzedniaWart + (kwotaWalWN ?? 0);
            }

            if (strSyWalMA != null)
            {
                string colKeyWalMA = "WalMA" + "|" + strSyWalMA.ToUpper() + "|";
                DataColumn koll;
                if (ds.Dowody.Columns[colKeyWalMA] == null)
                {
                    KolumnaWaluty kolW = new KolumnaWaluty()
                    {
                        Strona = "MA",
                        SyWaluty = strSyWalMA.ToUpper(),
                    };
                    koll = ds.Dowody.Columns.Add(colKeyWalMA, typeof(decimal));
                    koll.ExtendedProperties.Add(DSDzienniki.KluczKolumnaDopisanaWaluty, kolW);
                }
                else
                {
                    koll = ds.Dowody.Columns[colKeyWalMA];
                }

                decimal poprzedniaWart = 0;
                if (!nowyRow.IsNull(koll))
                {
                    poprzedniaWart = ((decimal)nowyRow[koll]);
                }
                nowyRow[koll] = poprzedniaWart + (kwotaWalMA ?? 0);
            }



            //Kolumny dynamiczne - sumy do dziennika dowodów.
            foreach (DataColumn koll in ds.Dowody.Columns)
            {
                if (koll.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna))
                {
                    // On an existing row, text columns are skipped, so descriptions come from the
                    // first decree of the document. Numeric columns still add up and date columns
                    // are rewritten.
                    if (koll.DataType == typeofString && czyNowy == false)
                    {
                        //Kolumny tekstowe, tylko przy nowym wierszu dowodu
                    }
                    else
                    {
                        short[] funkcje = (short[])koll.ExtendedProperties[DSDzienniki.KluczFunkcje];
                        bool czyStringDlaKolumnySumujacej = koll.DataType == typeof(string);
                        bool czyDecimalDlaKolumnySumujacej = koll.DataType == typeof(decimal);
                        bool czyDateDlaKolumnySumujacej = koll.DataType == typeof(DateTime);

                        //Wartości kolejnych funkcji kolumny rozdzielane są znakiem nowej linii.
                        StringBuilder wartKolumny = new StringBuilder();
                        decimal? wartKolumnaNum = null;
                        DateTime? wartDateTime = null;


                        foreach (short funkcja in funkcje)
                        {
                            // These function numbers belong to the Dowody template and differ from
                            // the Dekrety numbers; for example 80 is the Wn amount here but the
                            // register symbol in Dekrety.
                            switch (funkcja)
                            {
                                case 10: //Rok i miesiąc.
                                    wartKolumny.AppendFormat(ObsDokFunkcje.DajOpisRokMiesiac(dekret.Rok, dekret.Mies)).AppendLine();
                                    break;
                                case 20: //Nr dowodu.
                                    wartKolumny.AppendLine(dekret.DowodNr);
                                    break;
                                case 30: //Status dowodu.
                                    wartKolumny.AppendLine(cntrlObslugaDowodow.DajOpisStatusuDowodu(dowod.DowodStatus));
                                    break;
                                case 34: //Symbol danych dowodu.
                                    wartKolumny.AppendLine(dowod.SyDanych);
                                    break;
                                case 36: //Data operacji dowodu.
                                    wartDateTime = dowod.DowodDtOperacji;
                                    break;
                                case 40: //Data sporządzenia dowodu.
                                    wartDateTime = dowod.DowodDtSporzadzenia;
                                    break;
                                case 50: //Lp dowodu w dzienniku.
                                    wartKolumny.Append(dowod.DowodLpDz).AppendLine();
                                    break;
                                case 60: //Treść dowodu.
                                    wartKolumny.AppendLine(dowod.DowodTresc);
                                    break;
                                case 61: //Symbol rejestru.
                                    wartKolumny.AppendLine(rej.SyRejestru);
                                    break;
                                case 62: //Nazwa rejestru.
                                    wartKolumny.AppendLine(rej.NzRejestru);
                                    break;
                                case 63: //Rodzaj rejestru.
                                    wartKolumny.AppendLine(rej.RdRejestru);
                                    break;
                                case 64: //Nazwa rodzaju rejestru.
                                    wartKolumny.AppendLine(rRod.NzRodzRej);
                                    break;
                                case 66: //Symbol dokumentu.
                                    wartKolumny.AppendLine(dowod.IsSyDokumentuNull() ? "" : dowod.SyDokumentu);
                                    break;
                                case 67: //Opis dowodu.
                                    wartKolumny.AppendLine(dowod.DowodOpis);
                                    break;
                                case 70: //Dowód słownikowy.
                                    wartKolumny.AppendLine(String.Join(System.Environment.NewLine, dowod.GetFKDowObEwRows().Select(d => d.SySlow + " - " + d.Analityka).ToArray()));
                                    break;
                                case 80: //Kwota Wn.
                                    wartKolumnaNum = kwotaWN;
                                    break;
                                case 90: //Kwota Ma.
                                    wartKolumnaNum = kwotaMA;
                                    break;
                                case 95: //Różnica Ma-Wn - wyliczana później.
                                    // Cases 95 to 120 deliberately add nothing: the difference and
                                    // currency columns are filled later by
                                    // WyliczWartoscKolumnRoznicaMaWn and
                                    // WyliczWartosciKolumnWaluty.
                                    break;
                                case 100: //Kolumny walut - wyliczane później.
                                    break;
                                case 110:
                                    break;
                                case 115:
                                    break;
                                case 120:
                                    break;
                                case 130: //Operator rejestrujący.
                                    if (!string.IsNullOrEmpty(dowod.OperRejestrujacy))
                                    {
                                        wartKolumny.AppendLine(upr.DajOpisUzytkownika(dowod.OperRejestrujacy));
                                    }
                                    else
                                    {
                                        wartKolumny.AppendLine("");
                                    }
                                    break;
                                case 140: //Data rejestracji.
                                    wartDateTime = dowod.DowodDtrejestracji;
                                    break;
                                case 150: //Operator zatwierdzający.
                                    if (!string.IsNullOrEmpty(dowod.OperZatwierdzajacy))
                                    {
                                        wartKolumny.AppendLine(upr.DajOpisUzytkownika(dowod.OperZatwierdzajacy));
                                    }
                                    else
                                    {
                                        wartKolumny.AppendLine("");
                                    }
                                    break;
                                case 160: //Data zatwierdzenia.
                                    if (!dowod.IsDowodDtZatwierdzeniaNull())
                                    {
                                        wartDateTime = dowod.DowodDtZatwierdzenia;
                                    }
                                    break;
                                case 170: //Operator księgujący.
                                    if (!string.IsNullOrEmpty(dowod.OperKsiegujacy))
                                    {
                                        wartKolumny.AppendLine(upr.DajOpisUzytkownika(dowod.OperKsiegujacy));
                                    }
                                    else
                                    {
                                        wartKolumny.AppendLine("");
                                    }
                                    break;
                                case 180: //Data księgowania.
                                    if (!dowod.IsDowodDtKsiegowaniaNull())
                                    {
                                        wartDateTime = dowod.DowodDtKsiegowania;
                                    }
                                    break;
                                case 190: //Operator wprowadzający.
                                    if (!string.IsNullOrEmpty(dowod.Oper))
                                    {
                                        wartKolumny.AppendLine(upr.DajOpisUzytkownika(dowod.Oper));
                                    }
                                    else
                                    {
                                        wartKolumny.AppendLine("");
                                    }
                                    break;
                                case 200: //Data wprowadzenia.
                                    wartDateTime = dowod.DataCzas;
                                    break;

                                default:
                                    //Jakas nieobsluzona funkcja. Wyrzucanie w tym miejscu bledu nie jest dobrym rozwiazaniem, ponieważ prezentujemy wzorce wydruków i zaawansowany administrator może korzystac z konstruktu, których jeszcze nie opisaliśmy w dziennikach.
                                    break;
                            }

                            //Typy numeryczne i Data oraz wszystkie inne dla których nie uzupełniona została zmienna wartKolumny - mogą mieć jednak uzupełnioną wartKolumnaNum lub wartDateTime.
                            //Tekstowe działania złożone także skorzystają z wartKolumny.
                            if (wartKolumny.Length == 0 && czyStringDlaKolumnySumujacej)
                            {
                                // The fallback turns a number or date into text only in text
                                // columns, so the line stays even when the template marks a
                                // numeric function as text.
                                if (wartKolumnaNum != null)
                                {
                                    wartKolumny.AppendLine(wartKolumnaNum.Value.ToString("n"));
                                }
                                else if (wartDateTime != null)
                                {
                                    wartKolumny.AppendLine(wartDateTime.Value.ToShortDateString());
                                }
                                else
                                {
                                    wartKolumny.AppendLine();
                                }
                            }
                        }

                        if (wartKolumny.Length > 0)
                        {
                            int lnrl = System.Environment.NewLine.Length;
                            if (wartKolumny.ToString(wartKolumny.Length - lnrl, lnrl) == System.Environment.NewLine)
                            {
                                wartKolumny.Remove(wartKolumny.Length - lnrl, lnrl);
                            }
                            string warto = wartKolumny.ToString();
                            nowyRow[koll] = warto;
                        }
                        else if (wartKolumnaNum != null)
                        {
                            // Example: a Wn-amount column gets 100 from the first decree and 50
                            // from the second, ending at 150 for the document.
                            decimal oldVal = 0;
                            if (nowyRow.IsNull(koll) == false)
                            {
                                oldVal = (decimal)nowyRow[koll];
                            }
                            nowyRow[koll] = oldVal + wartKolumnaNum.Value;
                        }
                        else if (wartDateTime != null)
                        {
                            nowyRow[koll] = wartDateTime.Value;
                        }
                    }
                }
            }


            // Only a newly created row is added to the table and returned; an existing row is
            // already in it and in edit mode.
            if (czyNowy)
            {
                ds.Dowody.AddDowodyRow(nowyRow);
                return nowyRow;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Adds one decree to the Rejestry row of its register, year, month and period, creating
        /// the row on the first decree. Amounts, currency columns and numeric dynamic columns are
        /// added up; text columns are filled only when the row is new. Only a new row is returned.
        /// </summary>
        private DataRow DodajDekretDoDziennikaRejestry(DSDzienniki.FKDekretyRow dekret, DSDzienniki ds, string[] wybraneKonta)
        {
            DSDzienniki.FKDowNagRow dowod = dekret.FKDowNagRowParent;
            DSDzienniki.FKRejestryRow rej = dowod.FKRejestryRowParent;
            DSDzienniki.FKDekretyWalutaRow dekretyWaluta = dekret.GetFKDekretyWalutaRows().FirstOrDefault();

            //---

            bool czyNowy = false;
            //Typy w decimal jako tryb sumowania.
            Type typeofString = typeof(string);

            //Przeliczenie.
            string strSyWalWN = null;
            string strSyWalMA = null;

            decimal? kwotaWN = null;
            decimal? kwotaMA = null;

            decimal? kwotaWalWN = null;
            decimal? kwotaWalMA = null;

            if (!dekret.IsKontoWNNull())
            {
                // Same side filter as the other methods, so register totals include only sides
                // whose account passed the selection.
                if (wybraneKonta == null || Array.BinarySearch<string>(wybraneKonta, dekret.KontoWN) >= 0)
                {
                    string strKontoWN = dekret.KontoWN;
                    string strKontoWNTpKonta = dekret.KontoWNTpKonta;

                    kwotaWN = dekret.DekretKwotaWN;
                    if (dekretyWaluta != null)
                    {
                        kwotaWalWN = dekretyWaluta.DekretKwotaWalWN;
                        strSyWalWN = dekretyWaluta.IsSyWalWNNull() ? null : dekretyWaluta.SyWalWN;
                    }
                }
            }

            if (!dekret.IsKontoMANull())
            {
                if (wybraneKonta == null || Array.BinarySearch<string>(wybraneKonta, dekret.KontoMA) >= 0)
                {
                    string strKontoMA = dekret.KontoMA;
                    string strKontoMATpKonta = dekret.KontoMATpKonta;

                    kwotaMA = dekret.DekretKwotaMA;
                    if (dekretyWaluta != null)
                    {
                        kwotaWalMA = dekretyWaluta.DekretKwotaWalMA;
                        strSyWalMA = dekretyWaluta.IsSyWalMANull() ? null : dekretyWaluta.SyWalMA;
                    }
                }
            }


            // The empty GUID in the key keeps the lookup on data rows; sum rows have GUIDs and are
            // never matched.
            DSDzienniki.RejestryRow nowyRow = ds.Rejestry.FindByCustGUIDSumyMiesRokSyRejestruOkresO("", dekret.Mies, dekret.Rok, dowod.SyRejestru, dekret.OkresO);
            if (nowyRow == null)
            {
                nowyRow = ds.Rejestry.NewRejestryRow();
                nowyRow.OkresO = dekret.OkresO;
                nowyRow.RdRejestru = rej.RdRejestru;
                nowyRow.SyRejestru = dowod.SyRejestru;
                nowyRow.Rok = dekret.Rok;
                nowyRow.Mies = dekret.Mies;
                nowyRow.CustGUIDSumy = "";
                nowyRow.DekretKwotaWN = 0;
                nowyRow.DekretKwotaMA = 0;
                czyNowy = true;
            }

            // Example: decrees in one register and month with Ma 70 and 30 give DekretKwotaMA 100
            // on that register row.
            nowyRow.DekretKwotaWN += kwotaWN ?? 0;
            nowyRow.DekretKwotaMA += kwotaMA ?? 0;

            //Przeliczenie walut - niektóre kolumny zostawią puste.
            if (strSyWalWN != null)
            {
                string colKeyWalWN = "WalWN" + "|" + strSyWalWN.ToUpper() + "|";
                DataColumn koll;
                if (ds.Rejestry.Columns[colKeyWalWN] == null)
                {
                    KolumnaWaluty kolW = new KolumnaWaluty()
                    {
                        Strona = "WN",
                        SyWaluty = strSyWalWN.ToUpper(),
                    };
                    koll = ds.Rejestry.Columns.Add(colKeyWalWN, typeof(decimal));
                    koll.ExtendedProperties.Add(DSDzienniki.KluczKolumnaDopisanaWaluty, kolW);
                }
                else
                {
                    koll = ds.Rejestry.Columns[colKeyWalWN];
                }

                // The currency value is accumulated per register row exactly as in Dowody, under
                // the same "WalWN|SYM|" key.
                decimal poprzedniaWart = 0;
                if (!nowyRow.IsNull(koll))
                {
                    poprzedniaWart = ((decimal)nowyRow[koll]);
                }
                nowyRow[koll] = poprzedniaWart + (kwotaWalWN ?? 0);
            }

            if (strSyWalMA != null)
            {
                string colKeyWalMA = "WalMA" + "|" + strSyWalMA.ToUpper() + "|";
                DataColumn koll;
                if (ds.Rejestry.Columns[colKeyWalMA] == null)
                {
                    KolumnaWaluty kolW = new KolumnaWaluty()
                    {
                        Strona = "MA",
                        SyWaluty = strSyWalMA.ToUpper(),
                    };
                    koll = ds.Rejestry.Columns.Add(colKeyWalMA, typeof(decimal));
                    koll.ExtendedProperties.Add(DSDzienniki.KluczKolumnaDopisanaWaluty, kolW);
                }
                else
                {
                    koll = ds.Rejestry.Columns[colKeyWalMA];
                }

                decimal poprzedniaWart = 0;
                if (!nowyRow.IsNull(koll))
                {
                    poprzedniaWart = ((decimal)nowyRow[koll]);
                }
                nowyRow[koll] = poprzedniaWart + (kwotaWalMA ?? 0);
            }



            //Kolumny dynamiczne - sumy do dziennika rejestrów.
            foreach (DataColumn koll in ds.Rejestry.Columns)
            {
                if (koll.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna))
                {
                    // Text columns are skipped for existing rows, so register descriptions come
                    // from the first decree of the register and month.
                    if (koll.DataType == typeofString && czyNowy == false)
                    {
                        //Kolumny tekstowe, tylko przy nowym wierszu rejestru
                    }
                    else
                    {
                        short[] funkcje = (short[])koll.ExtendedProperties[DSDzienniki.KluczFunkcje];
                        bool czyDecimalDlaKolumnySumujacej = koll.DataType == typeof(decimal);

                        //Wartości kolejnych funkcji kolumny rozdzielane są znakiem nowej linii.
                        StringBuilder wartKolumny = new StringBuilder();
                        decimal? wartKolumnaNum = null;

                        foreach (short funkcja in funkcje)
                        {
                            // These numbers follow the Rejestry template numbering. Cases 65 to 90
                            // are difference and currency functions, filled after the loop, so
                            // they add nothing here.
                            switch (funkcja)
                            {
                                case 10: //Rok i miesiąc.
                                    wartKolumny.AppendFormat(ObsDokFunkcje.DajOpisRokMiesiac(dekret.Rok, dekret.Mies)).AppendLine();
                                    break;
                                case 20: //Symbol rejestru.
                                    wartKolumny.AppendLine(rej.SyRejestru);
                                    break;
                                case 30: //Nazwa rejestru.
                                    wartKolumny.AppendLine(rej.NzRejestru);
                                    break;
                                case 40: //Rodzaj rejestru.
                                    wartKolumny.AppendLine(rej.RdRejestru);
                                    break;
                                case 50: //Kwota Wn.
                                    wartKolumnaNum = kwotaWN;
                                    break;
                                case 60: //Kwota Ma.
                                    wartKolumnaNum = kwotaMA;
                                    break;
                                case 65: //Różnica Ma-Wn - wyliczana później.
                                    break;
                                case 70:
                                    break;
                                case 80:
                                    break;
                                case 85:
                                    break;
                                case 90:
                                    break;

                                default:
                                    //Jakas nieobsluzona funkcja. Wyrzucanie w tym miejscu bledu nie jest dobrym rozwiazaniem, ponieważ prezentujemy wzorce wydruków i zaawansowany administrator może korzystac z konstruktu, których jeszcze nie opisaliśmy w dziennikach.
                                    break;
                            }

                            //Wartość numeryczna w kolumnie nienumerycznej trafia do tekstu.
                            if (wartKolumny.Length == 0 && wartKolumnaNum != null && !czyDecimalDlaKolumnySumujacej)
                            {
                                // A number goes into the text only for a non-decimal column, and
                                // only if no text was added yet. There is no date handling,
                                // because this journal has no date functions.
                                wartKolumny.AppendLine(wartKolumnaNum.Value.ToString("n"));
                            }
                        }

                        if (wartKolumny.Length > 0)
                        {
                            int lnrl = System.Environment.NewLine.Length;
                            if (wartKolumny.ToString(wartKolumny.Length - lnrl, lnrl) == System.Environment.NewLine)
                            {
                                wartKolumny.Remove(wartKolumny.Length - lnrl, lnrl);
                            }
                            string warto = wartKolumny.ToString();
                            nowyRow[koll] = warto;
                        }
                        else if (wartKolumnaNum != null)
                        {
                            // Numeric columns accumulate across the decrees of the register row,
                            // starting from 0 when the cell is DBNull.
                            decimal oldVal = 0;
                            if (nowyRow.IsNull(koll) == false)
                            {
                                oldVal = (decimal)nowyRow[koll];
                            }
                            nowyRow[koll] = oldVal + wartKolumnaNum.Value;
                        }
                    }
                }
            }


            // Only a new row is added and returned, so each key gets one BeginEdit.
            if (czyNowy)
            {
                ds.Rejestry.AddRejestryRow(nowyRow);
                return nowyRow;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Adds one decree to the RdRejestru row of its register type, year, month and period. The
        /// pattern is the same as for Rejestry but with a coarser key, so several registers of one
        /// type share a row.
        /// </summary>
        private DataRow DodajDekretDoDziennikaRdRejestru(DSDzienniki.FKDekretyRow dekret, DSDzienniki ds, string[] wybraneKonta)
        {
            // The register is reached through the document header, and its type through the
            // register, so both lookup tables must have been loaded first.
            DSDzienniki.FKRejestryRow rej = dekret.FKDowNagRowParent.FKRejestryRowParent;
            DSDzienniki.FKRejestryRodzajeRow rRej = rej.FKRejestryRodzajeRowParent;
            DSDzienniki.FKDekretyWalutaRow dekretyWaluta = dekret.GetFKDekretyWalutaRows().FirstOrDefault();
            //---

            bool czyNowy = false;
            //Typy w decimal jako tryb sumowania.
            Type typeofString = typeof(string);

            //Przeliczenie.
            string strSyWalWN = null;
            string strSyWalMA = null;

            decimal? kwotaWN = null;
            decimal? kwotaMA = null;

            decimal? kwotaWalWN = null;
            decimal? kwotaWalMA = null;

            if (!dekret.IsKontoWNNull())
            {
                if (wybraneKonta == null || Array.BinarySearch<string>(wybraneKonta, dekret.KontoWN) >= 0)
                {
                    string strKontoWN = dekret.KontoWN;
                    string strKontoWNTpKonta = dekret.KontoWNTpKonta;

                    kwotaWN = dekret.DekretKwotaWN;
                    if (dekretyWaluta != null)
                    {
                        kwotaWalWN = dekretyWaluta.DekretKwotaWalWN;
                        strSyWalWN = dekretyWaluta.IsSyWalWNNull() ? null : dekretyWaluta.SyWalWN;
                    }
                }
            }

            if (!dekret.IsKontoMANull())
            {
                if (wybraneKonta == null || Array.BinarySearch<string>(wybraneKonta, dekret.KontoMA) >= 0)
                {
                    string strKontoMA = dekret.KontoMA;
                    string strKontoMATpKonta = dekret.KontoMATpKonta;

                    kwotaMA = dekret.DekretKwotaMA;
                    if (dekretyWaluta != null)
                    {
                        kwotaWalMA = dekretyWaluta.DekretKwotaWalMA;
                        strSyWalMA = dekretyWaluta.IsSyWalMANull() ? null : dekretyWaluta.SyWalMA;
                    }
                }
            }


            // The key includes the register type and no register symbol, so decrees of different
            // registers of one type add into the same row.
            DSDzienniki.RdRejestruRow nowyRow = ds.RdRejestru.FindByCustGUIDSumyMiesRokRdRejestruOkresO("", dekret.Mies, dekret.Rok, rej.RdRejestru, dekret.OkresO);
            if (nowyRow == null)
            {
                nowyRow = ds.RdRejestru.NewRdRejestruRow();
                nowyRow.OkresO = dekret.OkresO;
                nowyRow.RdRejestru = rej.RdRejestru;
                nowyRow.Rok = dekret.Rok;
                nowyRow.Mies = dekret.Mies;
                nowyRow.CustGUIDSumy = "";
                nowyRow.DekretKwotaWN = 0;
                nowyRow.DekretKwotaMA = 0;
                czyNowy = true;
            }

            // Example: register R1 with Wn 40 and register R2 of the same type with Wn 60 in one
            // month give 100 on the type row.
            nowyRow.DekretKwotaWN += kwotaWN ?? 0;
            nowyRow.DekretKwotaMA += kwotaMA ?? 0;

            //Przeliczenie walut - niektóre kolumny zostawią puste.
            if (strSyWalWN != null)
            {
                string colKeyWalWN = "WalWN" + "|" + strSyWalWN.ToUpper() + "|";
                DataColumn koll;
                if (ds.RdRejestru.Columns[colKeyWalWN] == null)
                {
                    KolumnaWaluty kolW = new KolumnaWaluty()
                    {
                        Strona = "WN",
                        SyWaluty = strSyWalWN.ToUpper(),
                    };
                    koll = ds.RdRejestru.Columns.Add(colKeyWalWN, typeof(decimal));
                    koll.ExtendedProperties.Add(DSDzienniki.KluczKolumnaDopisanaWaluty, kolW);
                }
                else
                {
                    koll = ds.RdRejestru.Columns[colKeyWalWN];
                }

                decimal poprzedniaWart = 0;
                if (!nowyRow.IsNull(koll))
                {
                    poprzedniaWart = ((decimal)nowyRow[koll]);
                }
                nowyRow[koll] = poprzedniaWart + (kwotaWalWN ?? 0);
            }

            if (strSyWalMA != null)
            {
                string colKeyWalMA = "WalMA" + "|" + strSyWalMA.ToUpper() + "|";
                DataColumn koll;
                if (ds.RdRejestru.Columns[colKeyWalMA] == null)
                {
                    KolumnaWaluty kolW = new KolumnaWaluty()
                    {
                        Strona = "MA",
                        SyWaluty = strSyWalMA.ToUpper(),
                    };
                    koll = ds.RdRejestru.Columns.Add(colKeyWalMA, typeof(decimal));
                    koll.ExtendedProperties.Add(DSDzienniki.KluczKolumnaDopisanaWaluty, kolW);
                }
                else
                {
                    koll = ds.RdRejestru.Columns[colKeyWalMA];
                }

                decimal poprzedniaWart = 0;
                if (!nowyRow.IsNull(koll))
                {
                    poprzedniaWart = ((decimal)nowyRow[koll]);
                }
                nowyRow[koll] = poprzedniaWart + (kwotaWalMA ?? 0);
            }



            //Kolumny dynamiczne - sumy do dziennika rodzajów rejestrów.
            foreach (DataColumn koll in ds.RdRejestru.Columns)
            {
                if (koll.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna))
                {
                    // Text columns are filled only from the first decree that created the type
                    // row.
                    if (koll.DataType == typeofString && czyNowy == false)
                    {
                        //Kolumny tekstowe, tylko przy nowym wierszu rodzaju rejestru
                    }
                    else
                    {
                        short[] funkcje = (short[])koll.ExtendedProperties[DSDzienniki.KluczFunkcje];
                        bool czyDecimalDlaKolumnySumujacej = koll.DataType == typeof(decimal);

                        //Wartości kolejnych funkcji kolumny rozdzielane są znakiem nowej linii.
                        StringBuilder wartKolumny = new StringBuilder();
                        decimal? wartKolumnaNum = null;

                        foreach (short funkcja in funkcje)
                        {
                            // These numbers follow the RdRejestru template numbering; cases 55 to
                            // 80 are difference and currency functions filled after the loop.
                            switch (funkcja)
                            {
                                case 10: //Rok i miesiąc.
                                    wartKolumny.AppendFormat(ObsDokFunkcje.DajOpisRokMiesiac(dekret.Rok, dekret.Mies)).AppendLine();
                                    break;
                                case 20: //Rodzaj rejestru.
                                    wartKolumny.AppendLine(rej.RdRejestru);
                                    break;
                                case 30: //Nazwa rodzaju rejestru.
                                    wartKolumny.AppendLine(rRej.NzRodzRej);
                                    break;
                                case 40: //Kwota Wn.
                                    wartKolumnaNum = kwotaWN;
                                    break;
                                case 50: //Kwota Ma.
                                    wartKolumnaNum = kwotaMA;
                                    break;
                                case 55: //Różnica Ma-Wn - wyliczana później.
                                    break;
                                case 60:
                                    break;
                                case 70:
                                    break;
                                case 75:
                                    break;
                                case 80:
                                    break;

                                default:
                                    //Jakas nieobsluzona funkcja. Wyrzucanie w tym miejscu bledu nie jest dobrym rozwiazaniem, ponieważ prezentujemy wzorce wydruków i zaawansowany administrator może korzystac z konstruktu, których jeszcze nie opisaliśmy w dziennikach.
                                    break;
                            }

                            //Wartość numeryczna w kolumnie nienumerycznej trafia do tekstu.
                            if (wartKolumny.Length == 0 && wartKolumnaNum != null && !czyDecimalDlaKolumnySumujacej)
                            {
                                // As in Rejestry, a number is turned into text only for
                                // non-decimal columns that have no text yet.
                                wartKolumny.AppendLine(wartKolumnaNum.Value.ToString("n"));
                            }
                        }

                        if (wartKolumny.Length > 0)
                        {
                            int lnrl = System.Environment.NewLine.Length;
                            if (wartKolumny.ToString(wartKolumny.Length - lnrl, lnrl) == System.Environment.NewLine)
                            {
                                wartKolumny.Remove(wartKolumny.Length - lnrl, lnrl);
                            }
                            string warto = wartKolumny.ToString();
                            nowyRow[koll] = warto;
                        }
                        else if (wartKolumnaNum != null)
                        {
                            // Numeric columns accumulate across every decree of the register type
                            // and month.
                            decimal oldVal = 0;
                            if (nowyRow.IsNull(koll) == false)
                            {
                                oldVal = (decimal)nowyRow[koll];
                            }
                            nowyRow[koll] = oldVal + wartKolumnaNum.Value;
                        }
                    }
                }
            }


            if (czyNowy)
            {
                ds.RdRejestru.AddRdRejestruRow(nowyRow);
                return nowyRow;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Wylicza różnicę obrotów Ma i Wn w kolumnie, której jedyną funkcją jest funkcja różnicy Ma-Wn dla danego rodzaju dziennika.
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="rodzajDziennika"></param>
        /// <param name="tylkoDlaSum"></param>
        private void WyliczWartoscKolumnRoznicaMaWn(DSDzienniki ds, string rodzajDziennika, bool tylkoDlaSum)
        {
            // Dispatches to the column search with the difference function number and the Wn and
            // Ma amount column names of the journal type. Dekrety has no branch, so nothing is
            // computed for it. With the sum-only flag, the level column name is passed so that
            // only sum rows are updated.
            DataTable dt = ds.DajTabeleDlaRodzajuDziennika(rodzajDziennika);

            //Sumy:
            string oczyscKolPosSum = null;
            // Passing the level column name switches the inner method to sum rows only; a null
            // name makes it process every visible row.
            if (tylkoDlaSum)
            {
                oczyscKolPosSum = ds.Dekrety.CustPoziomSumyColumn.ColumnName;
            }

            if (rodzajDziennika == "DOWODY")
            {
                WyliczWartoscKolumnRoznicaMaWn(dt, (short)95, ds.Dowody.DekretKwotaWNColumn.ColumnName, ds.Dowody.DekretKwotaMAColumn.ColumnName, oczyscKolPosSum);
            }
            else if (rodzajDziennika == "REJESTRY")
            {
                WyliczWartoscKolumnRoznicaMaWn(dt, (short)65, ds.Rejestry.DekretKwotaWNColumn.ColumnName, ds.Rejestry.DekretKwotaMAColumn.ColumnName, oczyscKolPosSum);
            }
            else if (rodzajDziennika == "RDREJESTRU")
            {
                WyliczWartoscKolumnRoznicaMaWn(dt, (short)55, ds.RdRejestru.DekretKwotaWNColumn.ColumnName, ds.Rejestry.DekretKwotaMAColumn.ColumnName, oczyscKolPosSum);
            }
        }

        /// <summary>
        /// Wylicza różnicę obrotów Ma i Wn w kolumnie, której jedyną funkcją jest funkcjaRoznicaMaWn.
        /// </summary>
        private void WyliczWartoscKolumnRoznicaMaWn(DataTable dt, short funkcjaRoznicaMaWn, string nazwaKolumnyObrotyWN, string nazwaKolumnyObrotyMA, string nazwaKolumnyPoziomSum = null)
        {
            //Kolumna poziomu sum - jeśli wskazana, liczymy tylko dla wierszy sum.
            DataColumn kolumnaPoziomSum = null;
            // Writes Ma minus Wn into the dynamic column whose only function is the difference
            // function. Example: Wn 300 and Ma 120 give -180. A multi-function column that
            // contains the function does not qualify.
            if (!string.IsNullOrEmpty(nazwaKolumnyPoziomSum))
            {
                kolumnaPoziomSum = dt.Columns[nazwaKolumnyPoziomSum];
            }

            DataColumn kollRoznMaWn = null;

            //Przeszukujemy kolumny dynamiczne i znajdujemy te, ktorej jedyna funkcja to funkcja roznicy.
            foreach (DataColumn kol in dt.Columns)
            {
                if (kol.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna))
                {
                    short[] kolFunkcje = (short[])kol.ExtendedProperties[DSDzienniki.KluczFunkcje];
                    // If several columns qualify, the last one in table order is used.
                    if (kolFunkcje.Length == 1 && kolFunkcje[0] == funkcjaRoznicaMaWn)
                    {
                        //ROZNICA MA-WN
                        kollRoznMaWn = kol;
                    }
                }
            }
            // Without a qualifying column the template does not show the difference and the rows
            // stay untouched.
            if (kollRoznMaWn == null)
            {
                return;
            }

            // Walking the default view means the current row filter and sort apply, so rows hidden
            // by the temporary extra filter are not updated.
            foreach (object rowView in dt.DefaultView)
            {
                DataRow r = ((DataRowView)rowView).Row;

                if (kolumnaPoziomSum == null || (int)r[kolumnaPoziomSum] != 0)
                {
                    decimal kollWN = 0;
                    decimal kollMA = 0;
                    // A DBNull amount counts as zero, so a row with only a Ma amount of 50 gets a
                    // difference of 50.
                    if (!r.IsNull(nazwaKolumnyObrotyWN))
                    {
                        kollWN = ((decimal)r[nazwaKolumnyObrotyWN]);
                    }
                    if (!r.IsNull(nazwaKolumnyObrotyMA))
                    {
                        kollMA = ((decimal)r[nazwaKolumnyObrotyMA]);
                    }

                    r[kollRoznMaWn] = kollMA - kollWN;
                }
            }
        }


        /// <summary>
        /// Wylicza wartości, które są waluty w odpowiedniej kolumnie.
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="rodzajDziennika"></param>
        /// <param name="tylkoDlaSum"></param>
        public void WyliczWartosciKolumnWaluty(DSDzienniki ds, string rodzajDziennika, bool tylkoDlaSum)
        {
            // Maps each journal type to its four function numbers: Wn symbols, Wn amounts, Ma
            // symbols, Ma amounts. These are the same numbers kept as text when
            // UtworzKolumnyDzienniki creates the columns. An unknown type does nothing.
            DataTable dt = ds.DajTabeleDlaRodzajuDziennika(rodzajDziennika);

            //Sumy:
            string oczyscKolPosSum = null;
            if (tylkoDlaSum)
            {
                oczyscKolPosSum = ds.Dekrety.CustPoziomSumyColumn.ColumnName;
            }

            if (rodzajDziennika == "DEKRETY")
            {
                // For Dekrety this runs only from ZastosujUporzadkowanieIDodatkoweSumyDzienniki
                // with the sum-only flag, so it fills sum rows while data rows keep their
                // per-decree values.
                WyliczWartosciKolumnWaluty(dt, (short)240, (short)260, (short)262, (short)270, oczyscKolPosSum); //Dziennik dekretów
            }
            else if (rodzajDziennika == "DOWODY")
            {
                WyliczWartosciKolumnWaluty(dt, (short)100, (short)110, (short)115, (short)120, oczyscKolPosSum); //Dziennik dowodów
            }
            else if (rodzajDziennika == "REJESTRY")
            {
                WyliczWartosciKolumnWaluty(dt, (short)70, (short)80, (short)85, (short)90, oczyscKolPosSum); //Dziennik rejestrów
            }
            else if (rodzajDziennika == "RDREJESTRU")
            {
                WyliczWartosciKolumnWaluty(dt, (short)60, (short)70, (short)75, (short)80, oczyscKolPosSum); //Dziennik Rodzajów Rejestrów.
            }
        }

        /// <summary>
        /// Wylicza wartości, które są waluty w odpowiedniej kolumnie.
        /// </summary>
        private void WyliczWartosciKolumnWaluty(DataTable dt, short funkcjaWNSymbole, short funkcjaWNObroty, short funkcjaMASymbole, short funkcjaMAObroty)
        {
            // Convenience overload with no level column, so every visible row of the table is
            // processed.
            WyliczWartosciKolumnWaluty(dt, funkcjaWNSymbole, funkcjaWNObroty, funkcjaMASymbole, funkcjaMAObroty, null);
        }

        /// <summary>
        /// Wylicza wartości, które są waluty w odpowiedniej kolumnie.
        /// </summary>
        private void WyliczWartosciKolumnWaluty(DataTable dt, short funkcjaWNSymbole, short funkcjaWNObroty, short funkcjaMASymbole, short funkcjaMAObroty, string nazwaKolumnyPoziomSum)
        {
            //Kolumna poziomu sum - jeśli wskazana, liczymy tylko dla wierszy sum.
            DataColumn kolumnaPoziomSum = null;
            // Finds the single-function columns for the four currency functions, then writes one
            // line per currency with a non-zero amount into them. The lines of symbols and of
            // amounts for each side come in the same order, so the two columns line up.
            if (!string.IsNullOrEmpty(nazwaKolumnyPoziomSum))
            {
                kolumnaPoziomSum = dt.Columns[nazwaKolumnyPoziomSum];
            }

            DataColumn collWnSym = null;
            DataColumn collWnObr = null;
            DataColumn collMaSym = null;
            DataColumn collMaObr = null;

            //Przeszukujemy kolumny dynamiczne z jedną funkcją i znajdujemy te, ktore odpowiadaja wskazanym funkcjom.
            foreach (DataColumn kol in dt.Columns)
            {
                if (kol.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna))
                {
                    short[] kolFunkcje = (short[])kol.ExtendedProperties[DSDzienniki.KluczFunkcje];
                    if (kolFunkcje.Length == 1)
                    {
                        short funkcja = kolFunkcje[0];
                        if (funkcja == funkcjaWNSymbole)
                        {
                            collWnSym = kol;
                        }
                        if (funkcja == funkcjaWNObroty)
                        {
                            collWnObr = kol;
                        }
                        if (funkcja == funkcjaMASymbole)
                        {
                            collMaSym = kol;
                        }
                        if (funkcja == funkcjaMAObroty)
                        {
                            collMaObr = kol;
                        }
                    }
                }
            }


            // If the template uses none of the four functions, the currency columns are not read
            // at all.
            if (collWnSym == null && collWnObr == null && collMaSym == null && collMaObr == null)
            {
                return; //Nie wskazywano funkcji wymagającej działania w kodzie.
            }

            //Dopisane kolumny walut, sortowane wg strony malejąco i symbolu waluty.
            var colsSy = dt.Columns.Cast<DataColumn>().Where(k => k.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDopisanaWaluty))
                .Select(k => new { k = k, metadane = (KolumnaWaluty)k.ExtendedProperties[DSDzienniki.KluczKolumnaDopisanaWaluty] })
                .OrderByDescending(a => a.metadane.Strona)
                .ThenBy(a => a.metadane.SyWaluty)
                .Select(a => new { Strona = a.metadane.Strona, SyWaluty = a.metadane.SyWaluty, Kolumna = a.k })
                .ToArray();

            // Walking the default view means the current filter and sort apply; with a level
            // column, only sum rows are rewritten.
            foreach (object rowView in dt.DefaultView)
            {
                DataRow r = ((DataRowView)rowView).Row;

                if (kolumnaPoziomSum == null || (int)r[kolumnaPoziomSum] != 0)
                {
                    StringBuilder sbWnSym = new StringBuilder();
                    StringBuilder sbWnObr = new StringBuilder();
                    StringBuilder sbMaSym = new StringBuilder();
                    StringBuilder sbMaObr = new StringBuilder();

                    foreach (var item in colsSy)
                    {
                        if (!r.IsNull(item.Kolumna))
                        {
                            decimal walObr = ((decimal)r[item.Kolumna]);
                            // Zero amounts are skipped. Example: EUR Wn 10, USD Wn 0 and EUR Ma 5
                            // give Wn "EUR" with "10.00" and Ma "EUR" with "5.00" in a culture
                            // that uses a dot.
                            if (walObr != 0)
                            {
                                if (item.Strona == "WN")
                                {
                                    sbWnSym.AppendLine(item.SyWaluty);
                                    sbWnObr.AppendLine(walObr.ToString("n"));
                                }
                                else
                                {
                                    sbMaSym.AppendLine(item.SyWaluty);
                                    sbMaObr.AppendLine(walObr.ToString("n"));
                                }
                            }
                        }
                    }

                    if (collWnSym != null)
                    {
                        // Trim removes the last newline; a row without currency amounts gets an
                        // empty string, not DBNull.
                        r[collWnSym] = sbWnSym.ToString().Trim();
                    }

                    if (collWnObr != null)
                    {
                        r[collWnObr] = sbWnObr.ToString().Trim();
                    }

                    if (collMaSym != null)
                    {
                        r[collMaSym] = sbMaSym.ToString().Trim();
                    }

                    if (collMaObr != null)
                    {
                        r[collMaObr] = sbMaObr.ToString().Trim();
                    }
                }
            }
        }

        /// <summary>
        /// Adds subtotal rows after each group of data rows in view order. The groups come from the
        /// sort columns listed in the extra-sum parameters, and every decimal column is added up. A
        /// change in a sort column closes the totals of that column and of every tracked column
        /// after it. Sum rows get level "key length minus position", so earlier sort columns give
        /// higher levels.
        /// </summary>
        public void WyliczSumy(DSDzienniki ds, string rodzajDziennika, ParametryDziennikow parametry)
        {
            if (parametry.DodatkoweSumyNrKolumn(rodzajDziennika) == null || parametry.DodatkoweSumyNrKolumn(rodzajDziennika).Length == 0)
            {
                return; //Brak dodatkowych sum.
            }

            DataTable dt = ds.DajTabeleDlaRodzajuDziennika(rodzajDziennika);

            // The grouping key is read back from the view sort set just before, so a caller must
            // set DefaultView.Sort before calling.
            string sortDataTableRaw = dt.DefaultView.Sort;
            string[] kolumnySortowania = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(sortDataTableRaw)
                .Where(k => k.Nazwa != ds.Dekrety.CustPoziomSumyColumn.ColumnName && k.Nazwa != ds.Dekrety.ExprSumaCalkowitaColumn.ColumnName) //Kolumny z sumami nie mogą być brane do sortowania, ponieważ maja inny poziom z nimi związany.
                .Select(k => k.Nazwa)
                .ToArray();


            // Every decimal column of the table is totalled: the static amounts, currency columns
            // and numeric dynamic columns.
            string[] kolDoWyliczSum = DajKolumnyKtoreMoznaSumowacDodatkoweSumy(ds, rodzajDziennika);

            //Indeksy kolumn dodatkowych sum w sortowaniu. Sortujemy je do wyszukiwania binarnego.
            int[] nrKolSort = parametry.DodatkoweSumyNrKolumn(rodzajDziennika)
                .Select(k => kolumnySortowania.FirstIndexOf(kolSort => kolSort == k))
                .ToArray();
            // The positions are sorted so each later membership test can use Array.BinarySearch.
            Array.Sort(nrKolSort);

            //Wartosci klucza sortowania w wierszu biezacym.
            object[] wartKolSorts = new object[kolumnySortowania.Length];
            //Wartosci klucza sortowania w wierszu nastepnym.
            object[] wartKolSortsPrev = new object[kolumnySortowania.Length];


            // Only tracked key positions get a dictionary, each starting every decimal column at
            // 0; untracked positions are never looked up.
            Dictionary<int, Dictionary<string, decimal>> sumyGlob = new Dictionary<int, Dictionary<string, decimal>>();
            for (int j = 0; j < wartKolSorts.Length; j++)
            {
                //Tylko dla kolumn dodatkowych sum.
                if (Array.BinarySearch(nrKolSort, j) >= 0)
                {
                    //Sumy do kolumn decymalnych.
                    Dictionary<string, decimal> dictCol = new Dictionary<string, decimal>();
                    foreach (string kolumnaListaWynikow in kolDoWyliczSum)
                    {
                        dictCol.Add(kolumnaListaWynikow, 0);
                    }

                    sumyGlob.Add(j, dictCol);
                }
            }


            // The rows are copied into an array first, so sum rows added to the table during the
            // loop do not change the iteration. Rows with a level other than zero, including old
            // sum rows, are left out.
            DataRow[] rowIterator = dt.DefaultView.Cast<DataRowView>()
                .Select(r => r.Row)
                .Where(r => (int)r[ds.Dowody.CustPoziomSumyColumn.ColumnName] == 0) //Tylko wiersze danych, bez sum.
                .ToArray();
            for (int i = 0; i < rowIterator.Length; i++)
            {
                DataRow row = rowIterator[i];

                // The key of the current row is read only for the first row; later it is copied
                // from the next-row key computed in the previous step.
                if (i == 0)
                {
                    WypelnijWartosciKluczaSortowaniaDoSum(row, kolumnySortowania, wartKolSorts);
                }
                else
                {
                    //Klucz wiersza biezacego zostal wyliczony w poprzednim kroku jako klucz wiersza nastepnego.
                    Array.Copy(wartKolSortsPrev, wartKolSorts, wartKolSorts.Length);
                }

                // The amounts of each row are added to every tracked level at once, so a higher
                // level holds the total of all groups below it since its own last reset.
                for (int j = 0; j < wartKolSorts.Length; j++)
                {
                    //Przetwarzamy tylko podzbiór, taki jak w dodatkowych sumach.
                    if (Array.BinarySearch(nrKolSort, j) >= 0)
                    {
                        Dictionary<string, decimal> sumy = sumyGlob[j];

                        foreach (string kol in kolDoWyliczSum)
                        {
                            if (!row.IsNull(kol))
                            {
                                decimal ww = sumy[kol];
                                // The value goes through its text form and is parsed back with the
                                // current culture before it is added.
                                sumy[kol] = ww + decimal.Parse(row[kol].ToString());

                            }
                        }

                    }



                }
                //Poniżej blok pisany bez goto i od razu poziomami :) 
                {
                    DataRow rowNext = null;
                    if (i < rowIterator.Length - 1)
                    {
                        rowNext = rowIterator[i + 1];
                        WypelnijWartosciKluczaSortowaniaDoSum(rowNext, kolumnySortowania, wartKolSortsPrev);
                    }

                    {
                        //Wartości potrzebne żeby wypełnić sumy. 

                        int zmianaWartosciKtoregoIndexu = 0;
                        // The last row closes every tracked level, because the change index stays
                        // 0. Example: key [X, Y, Z], tracked {0, 1}, rows (1,1,a)=10, (1,1,b)=5,
                        // (1,2,c)=7. After row 2 the Y total of 15 is closed at level 2. After row
                        // 3 the Y total of 7 closes at level 2 and the X total of 22 at level 3.
                        if (rowNext == null || CzyJestZmianaWartosci(wartKolSorts, wartKolSortsPrev, out zmianaWartosciKtoregoIndexu))
                        {
                            // The loop goes from the deepest key position back to the changed one,
                            // so inner subtotals are added before outer ones.
                            for (int j = wartKolSorts.Length - 1; j >= zmianaWartosciKtoregoIndexu; j--)
                            {
                                //Przetwarzamy tylko podzbiór, taki jak w dodatkowych sumach.
                                if (Array.BinarySearch(nrKolSort, j) >= 0)
                                {
                                    //Sumy
                                    Dictionary<string, decimal> sumy = sumyGlob[j];
                                    //Tworzenie wiersza z sumami.
                                    DataRow rowSuma = StworzWierszSumy(ds, rodzajDziennika, (wartKolSorts.Length - j), "", false, true);

                                    // The sum row copies every key value of the last row of the
                                    // group, including deeper columns; DBNull values are left
                                    // unset.
                                    foreach (string kol in kolumnySortowania)
                                    {
                                        if (!row.IsNull(kol))
                                        {
                                            rowSuma[kol] = row[kol];
                                        }
                                    }

                                    // Each total is written and reset together, so the next group
                                    // of this level starts from zero while higher levels keep
                                    // running.
                                    foreach (string col in kolDoWyliczSum)
                                    {
                                        // Every decimal column of the row gets its total,
                                        // including zero when no data row of the group had a value
                                        // there.
                                        rowSuma[col] = sumy[col];
                                        sumy[col] = 0;
                                    }

                                }



                            }

                        }
                    }
                }



            }
        }

        /// <summary>
        /// Tworzy pusty wiersz z odpowiednimi poziomami sum kolumn.
        /// </summary>
        public DataRow StworzWierszSumy(DSDzienniki ds, string rodzajDziennika, int poziomSumy, string nazwaSumy, bool wstawZera, bool dodajWierszDoTabeli)
        {
            // Creates a sum row for a journal type: key fields are zero or empty, the level and
            // name are set, and a fresh GUID goes into CustGUIDSumy. Any type other than the first
            // three names falls into the RdRejestru branch.
            DataRow dr = null;
            if (rodzajDziennika == "DEKRETY")
            {
                DSDzienniki.DekretyRow row = ds.Dekrety.NewDekretyRow();
                row.OkresO = 0;
                row.Rok = 0;
                row.Mies = 0;
                row.DowodNr = "";
                row.NrPozycjiKs = 0;
                row.NrDekretu = 0;
                row.DekretKwotaWN = 0;
                row.DekretKwotaMA = 0;
                // The GUID keeps the primary key unique, because every sum row otherwise has the
                // same zero and empty key values.
                row.CustGUIDSumy = System.Guid.NewGuid().ToString();
                row.CustPoziomSumy = poziomSumy;
                row.CustNazwaSumy = nazwaSumy;

                // A caller may get a detached row to fill before adding it itself; WyliczSumy asks
                // for an attached row.
                if (dodajWierszDoTabeli)
                {
                    ds.Dekrety.AddDekretyRow(row);
                }

                dr = row;

            }
            else if (rodzajDziennika == "DOWODY")
            {
                DSDzienniki.DowodyRow row = ds.Dowody.NewDowodyRow();
                row.OkresO = 0;
                row.Rok = 0;
                row.Mies = 0;
                row.DowodNr = "";
                row.SyRejestru = "";
                row.DekretKwotaWN = 0;
                row.DekretKwotaMA = 0;
                row.CustGUIDSumy = System.Guid.NewGuid().ToString();
                row.CustPoziomSumy = poziomSumy;
                row.CustNazwaSumy = nazwaSumy;

                if (dodajWierszDoTabeli)
                {
                    ds.Dowody.AddDowodyRow(row);
                }

                dr = row;
            }
            else if (rodzajDziennika == "REJESTRY")
            {
                DSDzienniki.RejestryRow row = ds.Rejestry.NewRejestryRow();
                row.OkresO = 0;
                row.Rok = 0;
                row.Mies = 0;
                row.RdRejestru = "";
                row.SyRejestru = "";
                row.DekretKwotaWN = 0;
                row.DekretKwotaMA = 0;
                row.CustGUIDSumy = System.Guid.NewGuid().ToString();
                row.CustPoziomSumy = poziomSumy;
                row.CustNazwaSumy = nazwaSumy;

                if (dodajWierszDoTabeli)
                {
                    ds.Rejestry.AddRejestryRow(row);
                }

                dr = row;
            }
            else //"RDREJESTRU"
            {
                DSDzienniki.RdRejestruRow row = ds.RdRejestru.NewRdRejestruRow();
                row.OkresO = 0;
                row.Rok = 0;
                row.Mies = 0;
                row.RdRejestru = "";
                row.DekretKwotaWN = 0;
                row.DekretKwotaMA = 0;
                row.CustGUIDSumy = System.Guid.NewGuid().ToString();
                row.CustPoziomSumy = poziomSumy;
                row.CustNazwaSumy = nazwaSumy;

                if (dodajWierszDoTabeli)
                {
                    ds.RdRejestru.AddRdRejestruRow(row);
                }

                dr = row;
            }


            // Zeros go only into decimal columns still null after the defaults above, so a caller
            // gets a row ready for adding.
            if (wstawZera)
            {
                Type typeofDecimal = typeof(decimal);
                //Tylko sumy numeryczne.
                foreach (DataColumn koll in ds.DajTabeleDlaRodzajuDziennika(rodzajDziennika).Columns)
                {
                    if (koll.DataType == typeofDecimal && dr.IsNull(koll))
                    {
                        dr[koll] = 0;
                    }
                }
            }


            return dr;
        }

        /// <summary>
        /// With no side, the function argument is never read, so null is allowed here.
        /// </summary>
        public void DodajWiersze(DataRow zrodlo, DataRow cel)
        {
            DodajWiersze(zrodlo, cel, null, null);
        }

        /// <summary>
        /// Adds the decimal values of the dynamic and currency columns of one row into another.
        /// Target columns are matched by position, so both tables need the same column layout. With
        /// a side given, currency columns of the other side and dynamic columns whose first
        /// function differs are skipped; funkcjaObrotyPLNZeStrony must then have a value.
        /// </summary>
        public void DodajWiersze(DataRow zrodlo, DataRow cel, string strona, short? funkcjaObrotyPLNZeStrony)
        {
            DataColumnCollection collsZrodlo = zrodlo.Table.Columns;
            DataColumnCollection collsCel = cel.Table.Columns;
            for (int i = 0; i < collsZrodlo.Count; i++)
            {
                DataColumn kolZrodlo = collsZrodlo[i];
                if (kolZrodlo.DataType == typeof(decimal) && !zrodlo.IsNull(kolZrodlo) && (kolZrodlo.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna) || kolZrodlo.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDopisanaWaluty)))
                {
                    // Example: side "WN" with function 150 adds "WalWN|EUR|" and a dynamic column
                    // whose first function is 150, and skips "WalMA|EUR|" and any other dynamic
                    // column.
                    if (strona != null)
                    {
                        if (kolZrodlo.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDopisanaWaluty))
                        {
                            if (((KolumnaWaluty)kolZrodlo.ExtendedProperties[DSDzienniki.KluczKolumnaDopisanaWaluty]).Strona != strona)
                            {
                                continue;
                            }
                        }
                        else if (((short[])kolZrodlo.ExtendedProperties[DSDzienniki.KluczFunkcje])[0] != funkcjaObrotyPLNZeStrony.Value)
                        {
                            continue;
                        }
                    }

                    DataColumn kolCel = collsCel[i];

                    decimal valZrodlo = (decimal)zrodlo[kolZrodlo];
                    // A DBNull target counts as zero, so the first addition copies the source
                    // value.
                    decimal valCel = cel.IsNull(kolCel) ? 0 : (decimal)cel[kolCel];

                    cel[kolCel] = valCel + valZrodlo;
                }
            }
        }

        /// <summary>
        /// Daje do tlumaczenia funkcje w zadanym języku. 
        /// </summary>
        public void DajFunkcjeDoTlumaczeniaWJezyku(string syJezyka, DSFKDziennikiTlum dsTlum)
        {
            // The table is cleared first, so the form shows only the rows loaded for this
            // language.
            dsTlum.FKDziennikiFunkcjeJez.Clear();
            FKDziennikiFunkcjeJez.DajFunkcjeDoTlumaczeniaWJezyku(syJezyka, dsTlum.FKDziennikiFunkcjeJez);
        }
        /// <summary>
        /// Usuwa tłumaczenie w zadanym języku dla zadanej funkcji. Tłumaczenie do usunięcia określone jest przez 3 składowe tabeli FKDziennikiFunkcjeJez samego rekordu.
        /// </summary>
        public void UsunTlumaczenieFunkcji(FKDziennikiFunkcjeJez tlumaczenie)
        {
            // Removing a translation that does not exist does nothing and raises no error.
            if (FKDziennikiFunkcjeJez.CzyIstnieje(tlumaczenie.wzrDzRodz, tlumaczenie.nrFunkcji, tlumaczenie.syJezyka))
            {
                tlumaczenie.Usun();
            }
        }

        /// <summary>
        /// Wprowadza zmiany do tablicy FKDziennikiFunkcjeJez. Jeśli brak rekordu to dodaje elemenet, w przeciwnym przypadku zmienia. Sposób identyfikacji konstruują składowe wzorzecplanu, nrfunkcji oraz syJezyka.
        /// </summary>
        public void ZapiszTlumaczenieFunkcji(FKDziennikiFunkcjeJez tlumaczenie)
        {
            // An existing record gets only the modifier fields; a new one also gets the creator
            // fields, all from the current login and the current time.
            if (FKDziennikiFunkcjeJez.CzyIstnieje(tlumaczenie.wzrDzRodz, tlumaczenie.nrFunkcji, tlumaczenie.syJezyka))
            {
                tlumaczenie.oper = upr.Login;
                tlumaczenie.dataCzas = DateTime.Now;
                tlumaczenie.Modyfikuj();
            }
            else
            {
                tlumaczenie.operZaloz = upr.Login;
                tlumaczenie.dataCzasZaloz = DateTime.Now;
                tlumaczenie.oper = upr.Login;
                tlumaczenie.dataCzas = DateTime.Now;
                tlumaczenie.Dopisz();
            }
        }

        /// <summary>
        /// Turns the Dekrety data rows into FKDekrety_Kwoty rows and computes turnover and balances
        /// per account through a temporary two-column template. The template is created and deleted
        /// inside one transaction.
        /// </summary>
        public KontaDoZestObrotySalda[] DajDaneObrotyISalda(ParametryDziennikow parametry, DSDzienniki ds)
        {
            CntrlObrotySalda cntrl = new CntrlObrotySalda(upr, okres);
            KontaDoZestObrotySalda[] daneObrotyIsaldo;
            using (IoC.DajObiekt<ITransakcjaBD>()) //Wszystkie operacje w jednej transakcji.
            {
                FKObrotySaldaWzorce wzorzec;
                FKObrotySaldaWzorceSzablony[] kolumnyWzorca;
                StworzWzorzecTymczasowyDlaObrotowkiWgDziennika(out wzorzec, out kolumnyWzorca);

                ParametryRaportu parametryObrotow = DajParametryDlaObrotowkiZDziennikow(parametry, wzorzec, kolumnyWzorca);

                // Only currency columns are picked here; dynamic template columns are not used for
                // turnover.
                DataColumn[] kolumnyDyn = ds.Dekrety.Columns.Cast<DataColumn>()
                    .Where(kol => kol.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDopisanaWaluty))
                    .ToArray();

                DSFKDekrety dsKwoty = new DSFKDekrety();
                foreach (DSDzienniki.DekretyRow row in ds.Dekrety)
                {
                    // Only data rows are passed on; sum rows would be counted twice.
                    if (row.CustPoziomSumy == 0)
                    {
                        DSFKDekrety.FKDekrety_KwotyRow rk = dsKwoty.FKDekrety_Kwoty.NewFKDekrety_KwotyRow();

                        rk.OkresO = (short)row.OkresO;
                        rk.Rok = (short)row.Rok;
                        rk.Mies = (short)row.Mies;
                        rk.DowodNr = row.DowodNr;
                        rk.NrPozycjiKs = (short)row.NrPozycjiKs;
                        rk.NrDekretu = (short)row.NrDekretu;

                        if (!row.IsKontoWNNull())
                        {
                            rk.KontoWN = row.KontoWN;
                        }
                        if (!row.IsKontoMANull())
                        {
                            rk.KontoMA = row.KontoMA;
                        }
                        rk.DekretKwotaWN = row.DekretKwotaWN;
                        rk.DekretKwotaMA = row.DekretKwotaMA;

                        // Each Dekrety row is a new row holding only its own currency per side, so
                        // at most one Wn column and one Ma column are non-null per row.
                        foreach (DataColumn kolDyn in kolumnyDyn)
                        {
                            if (!row.IsNull(kolDyn))
                            {
                                KolumnaWaluty kolW = (KolumnaWaluty)kolDyn.ExtendedProperties[DSDzienniki.KluczKolumnaDopisanaWaluty];
                                if (kolW.Strona == "WN")
                                {
                                    rk.DekretKwotaWalWN = (decimal)row[kolDyn];
                                    rk.SyWalWN = kolW.SyWaluty;
                                }
                                else if (kolW.Strona == "MA")
                                {
                                    rk.DekretKwotaWalMA = (decimal)row[kolDyn];
                                    rk.SyWalMA = kolW.SyWaluty;
                                }
                            }
                        }

                        dsKwoty.FKDekrety_Kwoty.AddFKDekrety_KwotyRow(rk);
                    }
                }

                // The turnover calculation gets the temporary template through the parameters, so
                // it must run before the template is deleted.
                daneObrotyIsaldo = cntrl.NaliczKwotyZestObrotySalda(this.okres.okresO, parametryObrotow, dsKwoty);
                UsunWzorzecTymczasowyDlaObrotwkiWgDziennika(wzorzec);
            }
            return daneObrotyIsaldo;
        }

        /// <summary>
        /// Filters and aggregates turnover rows with the same temporary-template parameters as
        /// DajDaneObrotyISalda. For the KontaDoPoziomu level kind, the filter runs with the level
        /// set to 99, and the finally block puts the original level back before aggregation.
        /// </summary>
        public KontaDoZestObrotySalda[] FiltrujDaneObrotyISalda(ParametryDziennikow parametry, KontaDoZestObrotySalda[] daneObrotyISalda)
        {
            CntrlObrotySalda cntrl = new CntrlObrotySalda(upr, okres);
            using (IoC.DajObiekt<ITransakcjaBD>()) //Wszystkie operacje w jednej transakcji.
            {
                FKObrotySaldaWzorce wzorzec;
                FKObrotySaldaWzorceSzablony[] kolumnyWzorca;
                StworzWzorzecTymczasowyDlaObrotowkiWgDziennika(out wzorzec, out kolumnyWzorca);

                ParametryRaportu parametryObrotow = DajParametryDlaObrotowkiZDziennikow(parametry, wzorzec, kolumnyWzorca);

                KontaDoZestObrotySalda[] accountsArrAfterFilter;
                if (parametryObrotow.PoziomKontRodzaj == PoziomKontEnum.KontaDoPoziomu)
                {
                    int poziomKontBackup = parametryObrotow.PoziomKontPoziom;
                    parametryObrotow.PoziomKontPoziom = 99;
                    try
                    {
                        accountsArrAfterFilter = cntrl.FiltrujDaneDoZostawienia(okres.okresO, parametryObrotow, daneObrotyISalda);
                    }
                    finally
                    {
                        parametryObrotow.PoziomKontPoziom = poziomKontBackup;
                    }
                }
                else
                {
                    accountsArrAfterFilter = cntrl.FiltrujDaneDoZostawienia(okres.okresO, parametryObrotow, daneObrotyISalda);
                }
                // Aggregation always runs with the level from the parameters, because the change
                // made for filtering has already been undone.
                accountsArrAfterFilter = cntrl.AgregujDaneDoZestawieniaWgKont(parametryObrotow, accountsArrAfterFilter, false);
                UsunWzorzecTymczasowyDlaObrotwkiWgDziennika(wzorzec);

                return accountsArrAfterFilter;
            }
        }

        public void StworzWzorzecTymczasowyDlaObrotowkiWgDziennika(out FKObrotySaldaWzorce wzorzec, out FKObrotySaldaWzorceSzablony[] kolumnyWzorca)
        {
            CntrlZarzadzanieRaportami cntrlZarzadWydruk = new CntrlZarzadzanieRaportami(upr, okres);

            // The symbol is the GUID in hex without hyphens, cut to its first 30 characters, so
            // each call gets a new symbol. The single-character codes come from the first
            // character of the enum codes.
            wzorzec = new FKObrotySaldaWzorce(okres.okresO, upr.Login, System.Guid.NewGuid().ToString().Replace("-", "").Substring(0, 30), 'K', RodzajRaportuEnum.Kolumny.DajKod()[0], OkresRaportuEnum.DlaKolumnyWiersza.DajKod()[0], "Obroty dla dzienników", "Tymczasowa definicja", false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            // The two columns, numbered 1 and 2, take the "ObrotyWNOkr" and "ObrotyMAOkr"
            // functions. DajParametryDlaObrotowkiZDziennikow reads them by index 0 and 1.
            kolumnyWzorca = new FKObrotySaldaWzorceSzablony[] {
                new FKObrotySaldaWzorceSzablony(wzorzec.okresO, wzorzec.operator_, wzorzec.wzrObrSaldaSymb, 1, "ObrotyWNOkr", upr.Login, DateTime.Now, upr.Login, DateTime.Now),
                new FKObrotySaldaWzorceSzablony(wzorzec.okresO, wzorzec.operator_, wzorzec.wzrObrSaldaSymb, 2, "ObrotyMAOkr", upr.Login, DateTime.Now, upr.Login, DateTime.Now),
            };
            // The template is stored through report management, so it exists beyond this method
            // and must be removed with UsunWzorzecTymczasowyDlaObrotwkiWgDziennika.
            cntrlZarzadWydruk.DopiszWzorzecWydrukow(wzorzec, kolumnyWzorca);
        }

        public void UsunWzorzecTymczasowyDlaObrotwkiWgDziennika(FKObrotySaldaWzorce wzorzec)
        {
            CntrlZarzadzanieRaportami cntrlZarzadWydruk = new CntrlZarzadzanieRaportami(upr, okres);
            // Removes the stored template that the creator method added.
            cntrlZarzadWydruk.UsunWzorzecWydrukow(wzorzec);
        }

        public ParametryRaportu DajParametryDlaObrotowkiZDziennikow(ParametryDziennikow parametryDziennikow, FKObrotySaldaWzorce wzorzec, FKObrotySaldaWzorceSzablony[] kolumnyWzorca)
        {
            // Reporting periods are loaded only to supply a default range when the journal
            // parameters leave one end open.
            DSObrotySalda ds = new DSObrotySalda();
            FKOkresySprawozdawcze.DajWszystkoOkresOSkrot(okres.okresO, ds.FKOkresySprawozdawcze);

            RokMiesiac mialOkresOd;
            if (parametryDziennikow.OkresOd.HasValue)
            {
                mialOkresOd = parametryDziennikow.OkresOd.Value;
            }
            else
            {
                // With no start period, the earliest reporting period (lowest year, then month) is
                // used; with no end period, the latest one is used below.
                mialOkresOd = ds.FKOkresySprawozdawcze
                    .OrderBy(o => o.Rok).ThenBy(o => o.Mies).Select(o => new RokMiesiac(o.Rok, o.Mies))
                    .FirstOrDefault();
            }

            RokMiesiac mialOkresDo;
            if (parametryDziennikow.OkresDo.HasValue)
            {
                mialOkresDo = parametryDziennikow.OkresDo.Value;
            }
            else
            {
                mialOkresDo = ds.FKOkresySprawozdawcze
                    .OrderByDescending(o => o.Rok).ThenByDescending(o => o.Mies).Select(o => new RokMiesiac(o.Rok, o.Mies))
                    .FirstOrDefault();
            }



            ParametryRaportu parametryObrotow = new ParametryRaportu();
            // The turnover function symbol is fixed, and the template fields below take the
            // generated template with its private flag.
            parametryObrotow.FunkcjaSymbol = "FK-EWObrotyKD-03";
            parametryObrotow.PoziomKontPoziom = parametryDziennikow.PoziomKontPoziom;
            parametryObrotow.PoziomKontRodzaj = parametryDziennikow.PoziomKontRodzaj;
            if (wzorzec != null)
            {
                parametryObrotow.WzorzecPrezentacji = wzorzec.wzrObrSaldaSymb;
                parametryObrotow.WzorzecPrezentacjiPrywatny = true;
            }

            parametryObrotow.WyborKontMetoda = parametryDziennikow.WyborKontMetoda;
            parametryObrotow.WyborKontSymbol = parametryDziennikow.WyborKontSymbol;
            parametryObrotow.WyborKontSymbolPrywatny = parametryDziennikow.WyborKontSymbolPrywatny;
            parametryObrotow.WyborKontWprowadzanyDefinicja = parametryDziennikow.WyborKontWprowadzanyDefinicja;

            //Brak wprowadzonej definicji - wszystkie konta.
            if (parametryObrotow.WyborKontMetoda.HasValue && parametryObrotow.WyborKontMetoda.Value == WyborKontMetodaEnum.Wprowadzany)
            {
                if (parametryObrotow.WyborKontWprowadzanyDefinicja == null || parametryObrotow.WyborKontWprowadzanyDefinicja.Length == 0)
                {
                    parametryObrotow.WyborKontWprowadzanyDefinicja = new FKWyborKontDef[] { new FKWyborKontDef(okres.okresO, upr.Login, System.Guid.NewGuid().ToString().Replace("-", "").Substring(0, 30), 1, 'M', WybKontDzialanieEnum.Plus.DajKod()[0], "*", "", "", "", upr.Login, DateTime.Now, upr.Login, DateTime.Now) };
                }
            }

            // A one-element array holds the default value of the enum.
            parametryObrotow.RodzajKont = new RodzajKontEnum[1];
            parametryObrotow.Rozrachunkowe = RozrachunkoweEnum.NiezdefiniowanyWybor;
            parametryObrotow.ObiektyEwidencyjne = ObiektyEwidencyjneEnum.Niezdefiniowane;
            parametryObrotow.Waluta = WalutaEnum.PLNIInne;
            if (wzorzec != null && kolumnyWzorca != null)
            {
                // Both template columns get the same period range, one for Wn turnover and one for
                // Ma.
                parametryObrotow.OkresyKolumny = new FKWartDomObrotyOkresy[]{ new FKWartDomObrotyOkresy(wzorzec.okresO, wzorzec.operator_, wzorzec.wzrObrSaldaSymb, kolumnyWzorca[0].wzrObrSaldaNrKolWiersza, kolumnyWzorca[0].funObrSaldaSymb,
                        (int?)mialOkresOd.Rok, (int?)mialOkresOd.Miesiac, (int?)mialOkresDo.Rok, (int?)mialOkresDo.Miesiac,
                        null, null, upr.Login, DateTime.Now, upr.Login, DateTime.Now),
                     new FKWartDomObrotyOkresy(wzorzec.okresO, wzorzec.operator_, wzorzec.wzrObrSaldaSymb, kolumnyWzorca[1].wzrObrSaldaNrKolWiersza, kolumnyWzorca[1].funObrSaldaSymb,
                        (int?)mialOkresOd.Rok, (int?)mialOkresOd.Miesiac, (int?)mialOkresDo.Rok, (int?)mialOkresDo.Miesiac,
                        null, null, upr.Login, DateTime.Now, upr.Login, DateTime.Now)
                };
            }
            // Accounts whose values are all zero are left out of the turnover result.
            parametryObrotow.BezZerowychKont = BezZerowychKontEnum.BezKontZWszystkimiWartosciamiZerowymi;

            return parametryObrotow;
        }

        private void WypelnijWartosciKluczaSortowaniaDoSum(DataRow dane, string[] kolumnySort, object[] wartosci)
        {
            // DBNull becomes null, so keys can be compared with Object.Equals without special
            // cases.
            for (int j = 0; j < kolumnySort.Length; j++)
            {
                string col = kolumnySort[j];
                if (dane.IsNull(col))
                {
                    wartosci[j] = null;
                }
                else
                {
                    wartosci[j] = dane[col];
                }
            }
        }

        private string[] DajKolumnyKtoreMoznaSumowacDodatkoweSumy(DSDzienniki ds, string rodzajDziennika)
        {
            Type typeofDecimal = typeof(decimal);

            // Returns the names of every decimal column of the journal table in column order;
            // WyliczSumy totals exactly these.
            return ds.DajTabeleDlaRodzajuDziennika(rodzajDziennika).Columns.Cast<DataColumn>()
                .Where(k => k.DataType == typeofDecimal)
                .Select(k => k.ColumnName)
                .ToArray();
        }

        private bool CzyJestZmianaWartosci(object[] wartosci1, object[] wartosci2, out int indeksZmiany)
        {
            // Returns the first position where the keys differ, comparing boxed values with
            // Object.Equals. Example: [1, 1, "a"] and [1, 2, "c"] give true with index 1. Equal
            // keys give false with index -1.
            for (int i = 0; i < wartosci1.Length; i++)
            {
                object o1 = wartosci1[i];
                object o2 = wartosci2[i];

                if (!Object.Equals(o1, o2))
                {
                    indeksZmiany = i;
                    return true;
                }
            }

            indeksZmiany = -1;
            return false;
        }
    }
}
