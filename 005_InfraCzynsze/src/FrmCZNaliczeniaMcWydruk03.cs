/*
 * Builds and shows a monthly charges printout: a selection dialog supplies a dataset and filter
 * values, the dataset is filled through CZNaliczeniaMc.DajDaneWydruk03, and its rows are folded
 * into a Podsumowanie1 summary table plus an overall total. The four C1Report definitions created
 * in InitializeComponent are then bound to the data and handed to FrmWydruk, which displays them.
 * The permissions and period from the constructor are only passed through to FrmWydruk.
 */
using C1.Win.C1Report;
using Infra.Automaty;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;
using System.Collections.Generic;
using System.Windows.Forms;
using Wydruki.Prezentacja;

namespace Infra.Czynsze
    {
    public partial class FrmCZNaliczeniaMcWydruk03 : Form
        {
        #region Definicje
        /// <summary>
        /// Permissions passed unchanged to FrmWydruk; the form does not check them itself.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Period passed to FrmWydruk as the period the printout covers.
        /// </summary>
        private XOkresy okres;
        #endregion

        #region Konstruktor

        /// <summary>
        /// InitializeComponent must run first because it creates the four report objects that
        /// PokazWydruk later binds.
        /// </summary>
        public FrmCZNaliczeniaMcWydruk03(Uprawnienia upr, XOkresy okres)
            {
            InitializeComponent();

            this.okres = okres;
            this.upr   = upr;
            }
        #endregion

        #region Metody

        /// <summary>
        /// Does nothing further if the selection dialog is not confirmed with OK, and stops with an
        /// information toast when the filled dataset has no CZLokatorzy rows.
        /// </summary>
        public void PokazWydruk(IWin32Window oknoRodzica)
            {

            DSCZNaliczeniaMcWydruk01    ds = null;
            bool      rbnSkladniki  = false; // false - zestawienie składników, wartość ogólem, true - wartość per składnik | rok mc.
            bool      rbnBudynki    = false; // false - bez sumowania na budynki, 
                                             // true  - z zestawianiem 
            string    grpSkladnikow = "";

            // Negative city and street codes and an empty or whitespace building mean no filter;
            // the selection text below prints "Wszystkie" for them.
            int       rNrMiasta     = -1;
            int       rKodUlicy     = -1;
            string    rBudynek      = "";
            int       rOdRok        =  0;
            int       rDoRok        =  0;
            int       rOdMc         =  0;
            int       rDoMc         =  0;

            // Every value used below is read from the dialog before it is disposed at the end of
            // this using block.
            using (FrmCZNaliczeniaMcWydruk03Wybor f1 = new FrmCZNaliczeniaMcWydruk03Wybor())
                {
                if (f1.ShowDialog(oknoRodzica) == DialogResult.OK)
                    {
                    ds            = f1.DaneWprowadzoneDS;
                    grpSkladnikow = f1.DaneWprowadzoneGrupaSkladnikow;
                    rbnBudynki    = f1.DaneWprowadzoneSumyNaBudynki;
                    rbnSkladniki  = f1.DaneWprowadzoneRbnSkladniki;

                    rNrMiasta     = f1.DaneWprowadzoneNrMiasta;
                    rKodUlicy     = f1.DaneWprowadzoneKodUlicy;
                    rBudynek      = f1.DaneWprowadzoneBudynek;
                    rOdRok        = f1.DaneWprowadzoneRokOd;
                    rDoRok        = f1.DaneWprowadzoneRokDo;
                    rOdMc         = f1.DaneWprowadzoneMcOd;
                    rDoMc         = f1.DaneWprowadzoneMcDo;
                    }
                else
                    return;
                }

            // The group name is looked up with the fixed kind 'K' and reused both in the selection
            // text and as the label of the group total rows.
            string grupy        = CZGrupySkladnikow.DajObiekt('K', grpSkladnikow).nzGrupy;
            // A street is looked up only when a city is also given, because CZSlUlic.DajObiekt
            // needs both codes; for example city 3 with street -1 prints "Ulica: Wszystkie".
            string raportWyboru =   "Grupa składników: "       + grupy                                                                         + 
                                  " Miejscowość: "           + (rNrMiasta < 0 ? "Wszystkie" : XSlMiast.DajObiekt(rNrMiasta).nMiasta)         +
                                  ", Ulica: "                + (rNrMiasta < 0 || rKodUlicy < 0 ? "Wszystkie": CZSlUlic.DajObiekt(rNrMiasta, rKodUlicy).ulica) +
                                  ", Budynek: "              + (string.IsNullOrWhiteSpace(rBudynek) ? "Wszystkie" : CZBudynki.DajObiekt(rBudynek).kodBudynku) +
                                  ", Okres od(mc/rok): "     + rOdMc.ToString()    + "/" + rOdRok.ToString()                + 
                                  ", Okres do(mc/rok): "     + rDoMc.ToString()    + "/" + rDoRok.ToString();

            // Fills the CZLokatorzy table of the dataset from the dialog in place; the loop below
            // reads and rewrites those rows.
            CZNaliczeniaMc.DajDaneWydruk03  (ds,                       ds.CZLokatorzy.TableName,
                                             rNrMiasta,                rKodUlicy,                rBudynek,
                                             rbnSkladniki,             rOdRok,                   rOdMc,                     rDoRok,                  rDoMc,     rbnBudynki,     grpSkladnikow);

            decimal sumaOgolem = 0;
            // Empties the summary so that it holds only what the loop below adds from the freshly
            // filled rows.
            ds.Podsumowanie1.Clear();

            // Summary rows are keyed by building and name; for example with per-building sums and
            // no per-component view, two rows of building B1 worth 100 and 50 become one summary
            // row (B1, "", 150), while without per-building sums every row falls into the single
            // key ("", "").
            foreach (DSCZNaliczeniaMcWydruk01.CZLokatorzyRow rowLokat in ds.CZLokatorzy)
                {
                if (rbnSkladniki)
                    {
                    // In per-component mode only rows with a component code go into the summary;
                    // rows without one feed the overall total instead.
                    if (!rowLokat.IsKodSkladnikaNull())
                        {
                        string nazwaSkladnika = rowLokat.IsKodBudynkuNull() ? "" : rowLokat.NazwaSkladnika;
                        string kodBudynku     = rbnBudynki ? rowLokat.KodBudynku : "";

                        DSCZNaliczeniaMcWydruk01.Podsumowanie1Row rowP1 = ds.Podsumowanie1.FindByKodBudynkuKodSkladnika(kodBudynku, nazwaSkladnika);                        

                        if (rowP1 == null)
                            ds.Podsumowanie1.AddPodsumowanie1Row(kodBudynku, nazwaSkladnika, rowLokat.WartoscBrutto);
                        else
                            rowP1.Wartosc += rowLokat.WartoscBrutto;
                            

                        // Summarized rows get an empty TypZasobu, unlike the total rows in the
                        // else branch, which keep their value.
                        rowLokat.TypZasobu = "";
                        }
                    else
                        {
                        // Rows without a component code are relabelled with the group name so they
                        // print as group totals.
                        sumaOgolem += rowLokat.WartoscBrutto;
                        rowLokat.NazwaSkladnika = "Grupa: " + grupy;
                        }
                    }
                else
                    {
                    string nazwaSkladnika = "";
                    string kodBudynku     = rbnBudynki ? rowLokat.KodBudynku : "";

                    DSCZNaliczeniaMcWydruk01.Podsumowanie1Row rowP1 = ds.Podsumowanie1.FindByKodBudynkuKodSkladnika(kodBudynku, nazwaSkladnika);

                    if (rowP1 == null)
                        ds.Podsumowanie1.AddPodsumowanie1Row(kodBudynku, nazwaSkladnika, rowLokat.WartoscBrutto);
                    else
                        rowP1.Wartosc += rowLokat.WartoscBrutto;

                    rowLokat.TypZasobu    = "";
                    sumaOgolem           += rowLokat.WartoscBrutto;
                    rowLokat.NazwaSkladnika = "Grupa: " + grupy;
                    }
                }
                
            // Checked only after the loop, so an empty table leaves Podsumowanie1 empty and the
            // total at zero, and no report is shown.
            if (ds.CZLokatorzy.Rows.Count == 0)
                {
                InfraToastNotifier.Informacja ("Brak danych według zadanych parametrów", "");
                return;
                }

            // One BindingSource over CZLokatorzy feeds all four reports and FrmWydruk, so they all
            // share the same current position.
            BindingSource bsLokatorzy    = new BindingSource(ds, "CZLokatorzy");
            BindingSource bsPodsumowanie = new BindingSource(ds, ds.Podsumowanie1.TableName);


            rptDetale.DataSource.Recordset                        = bsLokatorzy;
            rptRapWyboru.DataSource.Recordset                     = bsLokatorzy;
            rptTabelaNaglowkow.DataSource.Recordset               = bsLokatorzy;
            rptTabelaNumerow.DataSource.Recordset                 = bsLokatorzy;

            // The footer subreport named "SubReport" shows the per-building and per-component
            // summary built above.
            rptDetale.Sections[SectionTypeEnum.Footer].Fields["SubReport"].Subreport.DataSource.Recordset     = bsPodsumowanie;
            // The total is written as fixed text with two decimals, for example 1234.5 becomes
            // 1234.50.
            rptDetale.Sections[SectionTypeEnum.Footer].Fields["SubReport"].Subreport.Fields["SumaCzynsz"].Text = sumaOgolem.ToString("f2");
        
            // The per-building header is hidden when sums are not split by building, because every
            // summary row then has an empty building code.
            if (rbnBudynki == false)
                rptDetale.Sections[SectionTypeEnum.Footer].Fields["SubReport"].Subreport.Sections["SumaBudynek_Header"].Visible = false;

            // Without the per-component view the summary detail lines are hidden and only the
            // subreport footer is shown.
            if (rbnSkladniki == false)
                {
                rptDetale.Sections[SectionTypeEnum.Footer].Fields["SubReport"].Subreport.Sections["Detail"].Visible = false;
                rptDetale.Sections[SectionTypeEnum.Footer].Fields["SubReport"].Subreport.Sections["Footer"].Visible = true;
                }



            // The selection text appears only in the report bound to rptRapWyboru.
            rptRapWyboru.Fields["RaportWyboru"].Text              = raportWyboru;


            // The module code and operation identifier tie the printout to its place in FrmWydruk;
            // the reports are passed in fixed positions, with null for the slots this printout
            // does not use.
            using (FrmWydruk f1 = new FrmWydruk(oknoRodzica, upr,
                                                "CZM",              //  Moduł w ramach którego uruchomione ma być okno Wydruków.
                                                "CZ-OL-005",        //  Identyfikator operatu w module do którego mają należeć wszystkie "operaty" generowane w tym oknie.
                                                rptRapWyboru,
                                                null,
                                                rptTabelaNaglowkow,
                                                rptTabelaNumerow,
                                                rptDetale,
                                                null,
                                                null,
                                                false,
                                                null,
                                                bsLokatorzy,        //  bsRaport              - BindingSource do pozycji szczegółowych.
                                                new Dictionary<string, string>(),      //  Parametry do raportu
                                                okres,              // Okres za jaki drukujemu.
                                                new string[0] { }))
                {
                // The window is shown only when FrmWydruk has not already set Anuluj during
                // construction.
                if (!f1.Anuluj)
                f1.ShowDialog(oknoRodzica);
                }
            }

        #endregion Metody
        }
    }
