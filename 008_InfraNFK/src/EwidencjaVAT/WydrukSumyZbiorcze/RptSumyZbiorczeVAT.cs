/*
 * Builds and shows a printout of VAT-register totals grouped by total definitions, using C1Report
 * definitions that this form only hosts. PokazWyborParametrowSumyZbiorcze creates the FrmWydruk
 * parameter window and keeps it in cWydruk. PokazWydruk then needs that window: it filters the
 * definition rows, builds the header, number and value columns from the FKVatSumy columns, scales
 * the reports, and shows the preview. While the report prints, rptDetale_StartSection binds each
 * definition's totals to the sums subreport and resizes its field. rptSumy_StartSection then
 * styles each totals row, and the section handlers switch the column-caption flags of cWydruk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1Report;
using System.Linq;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.OkresySprawozdawcze;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;
using Infra.XInfra;
using Wydruki.Prezentacja;

namespace Infra.NFK.EwidencjaVAT.WydrukSumyZbiorcze
{
    /// <summary>
    /// Form that only hosts the C1Report definitions and builds the VAT-register totals printout.
    /// PokazWyborParametrowSumyZbiorcze must run first, then PokazWydruk.
    /// </summary>
    public class RptSumyZbiorczeVAT : Form
    {
        /// <summary>
        /// Permissions object, passed on to FrmWydruk and to the controllers created while the
        /// report is filled.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Print window created by PokazWyborParametrowSumyZbiorcze and used by every later step;
        /// it owns the main report and the localized texts read through DajTekst.
        /// </summary>
        private FrmWydruk cWydruk;
        /// <summary>
        /// Definition rows bound to rptDetale, filtered by the grid filter and, optionally, by the
        /// chosen definition's key.
        /// </summary>
        private BindingSource bds;
        private DSSumyZbiorczeVAT ds;
        /// <summary>
        /// Copy of the caller's parameters, read by WypelnijRaportWyboru and
        /// CzyWydrukZWieluMiesiecy.
        /// </summary>
        private ParametryEwVAT parametryRaportu;
        private CntrlEwidencjaVAT cntrl;
        /// <summary>
        /// Row filter expression kept from the parameter step so that PokazWydruk can apply it to
        /// the definition rows.
        /// </summary>
        private string dodatkowyFiltrZGrida;
        /// <summary>
        /// Set when only the selected definition is printed, so that the selection summary can
        /// state it.
        /// </summary>
        private Boolean wydrukTylkoWybranejDefinicji = false; // N-WA2019-0281
        /// <summary>
        /// Column managers: upper and lower header rows, column numbers, definition rows, and the
        /// rows of the sums subreport.
        /// </summary>
        private MenedzerKolumnRaportu menNaglowkiGora;  //CR-WA-2019-0385
        private MenedzerKolumnRaportu menNaglowkiDol;
        private MenedzerKolumnRaportu menNumery;
        private MenedzerKolumnRaportu menDetale;
        private MenedzerKolumnRaportu menDetaleSumy;
        /// <summary>
        /// Accounting period passed to the controllers; its dates fill in a missing month range.
        /// </summary>
        private XOkresy okres;

        /// <summary>
        /// InitializeComponent must run first, because the subreport hooked below is found by field
        /// name in the loaded rptDetale definition.
        /// </summary>
        public RptSumyZbiorczeVAT(Uprawnienia upr, CntrlEwidencjaVAT cntrl, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;

            // The sums subreport raises its own section events; these two handlers style each
            // totals row and switch the column-caption flags of cWydruk.
            RptDetalePolePodraportSumy.Subreport.StartSection += new ReportEventHandler(rptSumy_StartSection);
            RptDetalePolePodraportSumy.Subreport.EndSection += new ReportEventHandler(rptSumy_EndSection);
        }

        /// <summary>
        /// CR-WA-2019-0385
        /// Metoda odpowiedzialna za okno z parametrami wydruku
        /// - wybór wzorca z grida + do tego dodatkowe filtry w FrmWydruk
        /// </summary>
        public Boolean PokazWyborParametrowSumyZbiorcze(string dodatkowyFiltrZGrida, Dictionary<string, string> tabelaTranslacjiDoFiltra, IWin32Window oknoRodzica)
        {
            // Kept so that PokazWydruk can apply the same filter to the real definition rows.
            this.dodatkowyFiltrZGrida = dodatkowyFiltrZGrida;
            // The binding source has no data. It only carries the grid filter into FrmWydruk
            // together with the translation table.
            var bdsTemp = new BindingSource();

            bdsTemp.Filter = dodatkowyFiltrZGrida;

            // The five hosted reports and ZwrocParametryAutoSkalowania go to FrmWydruk, which
            // becomes the owner of the main report used later.
            cWydruk = new FrmWydruk(oknoRodzica, upr, "NFK", "FK-VAT-REJESTRY-SUMY", rptRaportWyboru, rptLegenda, rptTabelaNaglowkow, rptTabelaNumerow, rptDetale, null, null, false, ZwrocParametryAutoSkalowania, bdsTemp, tabelaTranslacjiDoFiltra, okres, new string[0]);

            // Anuluj is read right after construction. A cancelled window is disposed here, and
            // false tells the caller not to go on to PokazWydruk.
            var res = !cWydruk.Anuluj;
            if (cWydruk.Anuluj)
            {
                cWydruk.Dispose();
            }

            return res;
        }

        //CR-WA2019-0275-02
        public void PokazWydruk(ParametryEwVAT parametry, DSSumyZbiorczeVAT ds, DSSumyZbiorczeVAT.FKVatSumyWzorzecRow wybranyWzorzec, IWin32Window oknoRodzica)
        {
            parametryRaportu = parametry;
            if (cWydruk == null)
            {
                // cWydruk is created only by PokazWyborParametrowSumyZbiorcze. Without it there is
                // no main report to configure.
                throw new InvalidOperationException("Przed wydrukowaniem trzeba wywołać PokazWyborParametrow!");
            }
            // Created but not used further in this method.
            var cntrlZarzadzanieRaportamiWyEwidencjaVAT = new CntrlZarzadzanieRaportami(upr, okres);
            // Clears the column-description and column-number flags when the main report starts;
            // see RaportGlowny_StartReport.
            cWydruk.RaportGlowny.StartReport += new EventHandler(RaportGlowny_StartReport);

            // The instance works on a clone, so it does not keep the caller's parameter object.
            parametry = ((ParametryEwVAT)parametry.Clone());
            parametryRaportu = parametry;
            this.ds = ds;

            // Binds to the FKVatSumyWzorzec table, so each detail row of rptDetale is one total
            // definition.
            bds = new BindingSource(ds, ds.FKVatSumyWzorzec.TableName);

            var filtr = dodatkowyFiltrZGrida;

            // N-WA2019-0281 dodatkowy filtr 
            if (wybranyWzorzec != null && cWydruk.DajWartoscOpcji("60Wyb", "FALSE").ToUpper() == "TRUE")
            {
                // Builds one "column=value" term per primary-key column. String values are quoted
                // and their apostrophes doubled. For example, string Symbol "O'K" and integer Id 5
                // give "Symbol='O''K'" and "Id=5".
                var filtrZWierszaWybranejDefinicji = ds.FKVatSumyWzorzec.PrimaryKey
                            .Select(c => new
                            {
                                c,
                                czyString = c.DataType == typeof(String)
                            })
                            .Select(a => new { a, wartosc = a.czyString ? "'" + wybranyWzorzec[a.c].ToString().Replace("'", "''") + "'" : wybranyWzorzec[a.c].ToString() })
                            .Select(a => a.a.c.ColumnName + "=" + a.wartosc);
                // The key terms are joined with AND, then combined with any grid filter as "(key)
                // AND (grid)", so both conditions must hold.
                var filtrKlucza = String.Join(" AND ", filtrZWierszaWybranejDefinicji);
                if (String.IsNullOrWhiteSpace(filtr))
                {
                    filtr = filtrKlucza;
                }
                else
                {
                    filtr = "(" + filtrKlucza + ") AND (" + filtr + ")";
                }

                wydrukTylkoWybranejDefinicji = true;
            }
            bds.Filter = filtr;

            //inicjujemy menedżery kolumn
            menNaglowkiGora = new MenedzerKolumnRaportu(rptTabelaNaglowkow, SectionTypeEnum.Header, RptNaglowekPoleMenedzerKolumnGora);
            menNaglowkiDol = new MenedzerKolumnRaportu(rptTabelaNaglowkow, SectionTypeEnum.Header, RptNaglowekPoleMenedzerKolumnDol);

            menNumery = new MenedzerKolumnRaportu(rptTabelaNumerow, SectionTypeEnum.Header, RptNumeryPoleManedzerKolumn);

            // The definition-row manager has no layout field. It is only used to read the current
            // row in rptDetale_StartSection.
            menDetale = new MenedzerKolumnRaportu(rptDetale, SectionTypeEnum.Detail, null, false);

            menDetaleSumy = new MenedzerKolumnRaportu(RptDetalePolePodraportSumy.Subreport, SectionTypeEnum.Detail, RptDetaleSumyPoleMenedzerKolumn);

            // Runs before the columns are built; it needs parametryRaportu and cWydruk, which are
            // set above.
            WypelnijRaportWyboru();

            // CR-WA-2019-0385

            Func<DataColumn, bool> czyColKolumnaDynamiczna = col => col.ExtendedProperties.ContainsKey(DSSumyZbiorczeVAT.KluczKolumnaDynamiczna);

            // Widths in report units. Jaki VAT gets 700, Lp 490, Symbol i nazwa 4200, and each
            // dynamic column 910.
            const float uniwersalnaSzerokosc = 70f;
            var kolumny = new List<DataColumn>();
            var szerokosci = new List<float>();
            kolumny.Add(ds.FKVatSumy.ExprJakiVatColumn); szerokosci.Add(10 * uniwersalnaSzerokosc);
            kolumny.Add(ds.FKVatSumy.CustPrezLpColumn); szerokosci.Add(7 * uniwersalnaSzerokosc);
            kolumny.Add(ds.FKVatSumy.CustPrezSymbolINazwaColumn); szerokosci.Add(60 * uniwersalnaSzerokosc);
            // Only columns tagged with KluczKolumnaDynamiczna are added, and they keep their
            // DataTable order. Column order is what pairs each one with its period and its
            // net/VAT/gross kind.
            foreach (DataColumn col in ds.FKVatSumy.Columns)
            {
                if (czyColKolumnaDynamiczna(col))
                {
                    kolumny.Add(col);
                    szerokosci.Add(13 * uniwersalnaSzerokosc);
                }
            }


            // - nagłówek górny (abcdef - zmieniane)
            var i = 0;
            while (i < kolumny.Count)
            {
                var k = kolumny[i];
                string opis = null;
                // Keys follow the first column of each cell: nagGora0, nagGora1 and nagGora2, then
                // nagGora3, nagGora6 and so on.
                var klucz = "nagGora" + i;
                float szer = 0;
                if (i < 3)
                {
                    szer = szerokosci[i];
                    if (k.ColumnName == ds.FKVatSumy.ExprJakiVatColumn.ColumnName)
                    {
                        opis = "Jaki VAT";
                    }
                    else if (k.ColumnName == ds.FKVatSumy.CustPrezLpColumn.ColumnName)
                    {
                        opis = "Lp";
                    }
                    else if (k.ColumnName == ds.FKVatSumy.CustPrezSymbolINazwaColumn.ColumnName)
                    {
                        opis = "Symbol i nazwa";
                    }

                    i++;
                }
                else
                {
                    // A period cell spans its three columns, for example 910 * 3 = 2730. Its
                    // caption is the period description stored on the first column of the triple.
                    szer = szerokosci[i] + szerokosci[i + 1] + szerokosci[i + 2];
                    opis = (string)k.ExtendedProperties[DSSumyZbiorczeVAT.KluczOpisOkresu];
                    i += 3;
                }

                var kol = new KolumnaStala(klucz, opis);
                kol.KolorTla = Color.LightGray;
                kol.Anchor = AnchorEnum.TopAndBottom;
                kol.StylKolumny.SizeType = SizeType.Absolute;
                kol.StylKolumny.Width = szer;
                kol.MarginesLewo = 50;
                kol.MarginesPrawo = 50;
                kol.Wyrownanie = C1.Win.C1Report.FieldAlignEnum.CenterTop;

                menNaglowkiGora.DodajKolumne(kol);
            }

            // - nagłówek dolny (netto, vat, brutto - zmieniane, pierwsze 3 puste)
            i = 0;
            foreach (var k in kolumny)
            {
                string tekst;
                if (i < 3)
                {
                    tekst = "";
                }
                else
                {
                    // The net/VAT/gross caption comes from an extended property on the column. An
                    // unrecognized value breaks into an attached debugger and leaves the caption
                    // empty.
                    var ktora = (string)k.ExtendedProperties[DSSumyZbiorczeVAT.KluczNettoVatBrutto];
                    if (ktora == DSSumyZbiorczeVAT.WartoscNetto)
                    {
                        tekst = "Netto";
                    }
                    else if (ktora == DSSumyZbiorczeVAT.WartoscVat)
                    {
                        tekst = "VAT";
                    }
                    else if (ktora == DSSumyZbiorczeVAT.WartoscBrutto)
                    {
                        tekst = "Brutto";
                    }
                    else
                    {
                        System.Diagnostics.Debugger.Break();
                        tekst = "";
                    }

                }

                var kol = new KolumnaStala("nag" + i, tekst);
                kol.KolorTla = Color.LightGray;
                kol.Anchor = AnchorEnum.TopAndBottom;
                kol.StylKolumny.SizeType = SizeType.Absolute;
                kol.StylKolumny.Width = szerokosci[i];
                kol.MarginesLewo = 50;
                kol.MarginesPrawo = 50;
                kol.Wyrownanie = C1.Win.C1Report.FieldAlignEnum.CenterTop;

                menNaglowkiDol.DodajKolumne(kol);

                //numerki
                var kolNumer = new KolumnaStala("nr" + i, (i + 1).ToString());
                kolNumer.MarginesLewo = 50;
                kolNumer.MarginesPrawo = 50;
                kolNumer.Wyrownanie = C1.Win.C1Report.FieldAlignEnum.CenterBottom;

                menNumery.DodajKolumne(kolNumer);

                //wartości
                var kolWartosc = new KolumnaWyliczana("det " + k.ColumnName, k.ColumnName);
                kolWartosc.MarginesLewo = 50;
                kolWartosc.MarginesPrawo = 50;
                if (k.DataType == typeof(String))
                {
                    kolWartosc.Wyrownanie = FieldAlignEnum.LeftTop;
                }
                else
                {
                    kolWartosc.Wyrownanie = FieldAlignEnum.RightTop;

                    if (k.DataType == typeof(decimal))
                    {
                        kolWartosc.Format = "N2";
                    }
                }

                menDetaleSumy.DodajKolumne(kolWartosc);

                i++;
            }

            // The number row and the value row are both synchronized to the lower header, which
            // has the same columns in the same order.
            menNumery.SynchronizujKolumnyWgManagera(menNaglowkiDol);
            menDetaleSumy.SynchronizujKolumnyWgManagera(menNaglowkiDol);


            // Places the header and number tables inside the sums subreport, so they are printed
            // with each definition's block of totals.
            RptDetaleSumyPolePodraportNaglowki.Subreport = rptTabelaNaglowkow;
            RptDetaleSumyPolePodraportNumery.Subreport = rptTabelaNumerow;

            rptDetale.DataSource.Recordset = bds;


            // Fits the main report to the page, then each hosted report to the main report. It
            // then scales everything to 0.7 (fonts and height included, subreports too) and
            // shrinks the margins to 200.
            var skalowanie = new SkalowanieRaportow();
            skalowanie.DostosujSzerokoscDoStrony(cWydruk.RaportGlowny);

            skalowanie.DostosujSzerokoscDoRaportu(rptRaportWyboru, cWydruk.RaportGlowny);
            skalowanie.DostosujSzerokoscDoRaportu(rptTabelaNaglowkow, cWydruk.RaportGlowny);
            skalowanie.DostosujSzerokoscDoRaportu(rptTabelaNumerow, cWydruk.RaportGlowny);
            skalowanie.DostosujSzerokoscDoRaportu(rptDetale, cWydruk.RaportGlowny);
            skalowanie.DostosujSzerokoscDoRaportu(rptLegenda, cWydruk.RaportGlowny);


            var paramSkalowania = new ParametrySkalowania();
            paramSkalowania.SkalowacPodraporty = true;
            paramSkalowania.WspolczynnikSkalowania = 0.7;
            paramSkalowania.SkalujCzcionke = true;
            paramSkalowania.SkalujWPionie = true;


            skalowanie.SkalujRaport(cWydruk.RaportGlowny, paramSkalowania);

            skalowanie.MinimalizujMarginesy(cWydruk.RaportGlowny, 200);


            //CR-WA-2019-0385 Tworzenie uniwersalnej tabeli
            #region


            var szerokoscObszaruObliczonaZKolumn = menNaglowkiDol.SzerokoscObszaruObliczonaZKolumn;

            // When the columns need more width than the header area offers, the main report is
            // passed to ObrocRaport.
            if (menNaglowkiDol.SzerokoscObszaru < szerokoscObszaruObliczonaZKolumn)
            {
                skalowanie.ObrocRaport(cWydruk.RaportGlowny);
            }

            // The horizontal lines get the total width of the columns, so they end at the last
            // column.
            RptNaglowekPoleLiniaGora.Width = szerokoscObszaruObliczonaZKolumn;
            RptNaglowekPoleLiniaDol.Width = szerokoscObszaruObliczonaZKolumn;

            RptNumeryPoleLiniaDol.Width = szerokoscObszaruObliczonaZKolumn;
            RptDetaleSumyPoleLiniaDol.Width = szerokoscObszaruObliczonaZKolumn;
            RptDetalePoleTxtWzorzecSumy.Width = szerokoscObszaruObliczonaZKolumn;

            #endregion

            // Prepares the column areas, so that the left edge of the fourth column, the first
            // dynamic one, can be read. At least one dynamic column is required, or First throws.
            menNaglowkiDol.PrzygotujKolumny();
            var lewaPierwszaKolumna = menNaglowkiDol.Kolumny.Skip(3).First().ObszarKolumny.Left;

            // The middle line starts above the first period column and runs to the end, separating
            // the period captions from the net/VAT/gross captions.
            var szerokoscLiniiSrodek = szerokoscObszaruObliczonaZKolumn - lewaPierwszaKolumna;
            RptNaglowekPoleLiniaSrodek.Width = szerokoscLiniiSrodek;
            RptNaglowekPoleLiniaSrodek.Left = lewaPierwszaKolumna;


            // The sums subreport layout is made 5 units wider than the columns.
            RptDetalePolePodraportSumy.Subreport.Layout.Width = szerokoscObszaruObliczonaZKolumn + 5;

            // The preview is modal. The print window is disposed as soon as it closes.
            cWydruk.ShowDialog(oknoRodzica);
            cWydruk.Dispose();

        }

        /// <summary>
        /// Fills the two text fields of rptRaportWyboru: the period description, and a summary of
        /// the document, variant and VAT-status choices.
        /// </summary>
        private void WypelnijRaportWyboru()
        {
            //Wdrożenie 1019 dokończenie
            var okresOp = okres;
            if (parametryRaportu.OkresRodzaj == OkresVATRodzajEnum.OkresObrachunkowy)
            {
                // Texts 9996 and 9997 start the lower-cased "from" and "to" parts. Each part then
                // gets the day (if any), the two-digit month, the month name and the year.
                var fromOd = cWydruk.DajTekst(9996).ToLower();
                var fromDo = cWydruk.DajTekst(9997).ToLower();
                var mcOd = parametryRaportu.OkresMiesiacOd;
                var dzienOd = default(int?);
                var mcDo = parametryRaportu.OkresMiesiacDo;
                var dzienDo = default(int?);

                // Without a starting month, the period start date is used. Its day is shown only
                // when it is not the 1st; for example day 15 of month 3 gives "15.03 (month name)
                // year r.".
                if (mcOd == null)
                {
                    mcOd = new RokMiesiac(okresOp.dataOd);
                    if (okresOp.dataOd.Day != 1)
                    {
                        dzienOd = okresOp.dataOd.Day;
                    }
                }


                // Month numbers outside 1 to 12 are described by FUNOkresyOperatoraOpisSkrot
                // instead of a month name.
                if (mcOd.Value.Miesiac >= 1 && mcOd.Value.Miesiac <= 12)
                {
                    if (dzienOd != null)
                    {
                        fromOd += $" {dzienOd}.{mcOd.Value.Miesiac:00} ({DajNazweMiesiacaTlum(mcOd.Value.Miesiac)}) {mcOd.Value.Rok} r.";
                    }
                    else
                    {
                        fromOd += $" {mcOd.Value.Miesiac:00} ({DajNazweMiesiacaTlum(mcOd.Value.Miesiac)}) {mcOd.Value.Rok} r.";
                    }
                }
                else
                {
                    fromOd += $" {ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(mcOd.Value.Miesiac)} {mcOd.Value.Rok} r.";
                }

                // Without an ending month, the period end date is used. Its day is shown only when
                // it is not the last day of that month.
                if (mcDo == null)
                {
                    mcDo = new RokMiesiac(okresOp.dataDo);
                    if (okresOp.dataDo.Day != mcDo.Value.KoniecMiesiaca.Day)
                    {
                        dzienDo = okresOp.dataDo.Day;
                    }
                }
                if (mcDo.Value.Miesiac >= 1 && mcDo.Value.Miesiac <= 12)
                {
                    if (dzienDo != null)
                    {
                        fromDo += $" {dzienDo.Value}.{mcDo.Value.Miesiac:00} ({DajNazweMiesiacaTlum(mcDo.Value.Miesiac)}) {mcDo.Value.Rok} r.";
                    }
                    else
                    {
                        fromDo += $" {mcDo.Value.Miesiac:00} ({DajNazweMiesiacaTlum(mcDo.Value.Miesiac)}) {mcDo.Value.Rok} r.";
                    }
                }
                else
                {
                    fromDo += $" {ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(mcDo.Value.Miesiac)} {mcDo.Value.Rok} r.";
                }

                string napisOkresu;
                var okresySkrot = new DSOkresySprawozdawczeSkrot();
                var cntrlOkresySprawozdawcze = new CntrlOkresySprawozdawcze(upr, okres);
                cntrlOkresySprawozdawcze.DajOkresySkrot(okresOp.okresO, okresySkrot);
                // Compares periods as Rok * 100 + Mies, so month 4 of year Y is Y*100+4. A missing
                // start becomes Y*100, which takes every month of the start year. A missing end
                // becomes Y*100+99, which takes every month of the end year.
                var okresyRaportu = from o in okresySkrot.FKOkresySprawozdawcze
                                    let rokMc = o.Rok * 100 + o.Mies
                                    let poczatekRaportu = parametryRaportu.OkresMiesiacOd.HasValue ? parametryRaportu.OkresMiesiacOd.Value.Rok * 100 + parametryRaportu.OkresMiesiacOd.Value.Miesiac : okres.dataOd.Year * 100
                                    let koniecRaportu = parametryRaportu.OkresMiesiacDo.HasValue ? parametryRaportu.OkresMiesiacDo.Value.Rok * 100 + parametryRaportu.OkresMiesiacDo.Value.Miesiac : okres.dataDo.Year * 100 + 99
                                    where poczatekRaportu <= rokMc && !(rokMc > koniecRaportu)
                                    select o;
                // If every period in range has a status starting with "Z", text 15 is used,
                // otherwise text 16. An empty range also gives text 15, because All is true on no
                // items.
                if (okresyRaportu.All(o => o.Status.StartsWith("Z")))
                {
                    napisOkresu = cWydruk.DajTekst(15);
                }
                else
                {
                    napisOkresu = cWydruk.DajTekst(16);
                }
                RaportWyboruPoleOkresRaportu.Text = $"{cWydruk.DajTekst(9995)} {cWydruk.DajTekst(10).ToLower()} {fromOd} {fromDo} ({napisOkresu})";
            }
            else if (parametryRaportu.OkresRodzaj == OkresVATRodzajEnum.OkresPodatkowy)
            {
                string napisTypOkresu;
                // In the tax-period mode the description is either a month or a quarter. "(BRAK)"
                // marks a missing month or quarter.
                if (parametryRaportu.OkresOkres == OkresVATOkresEnum.Miesiac)
                {
                    napisTypOkresu = cWydruk.DajTekst(18).ToLower();
                }
                else
                {
                    napisTypOkresu = cWydruk.DajTekst(19);
                }
                string napisOkresu;
                if (parametryRaportu.OkresOkres == OkresVATOkresEnum.Miesiac)
                {
                    if (parametryRaportu.OkresMiesiacOd != null)
                    {
                        napisOkresu = $"{parametryRaportu.OkresMiesiacOd.Value.Miesiac:00} ({DajNazweMiesiacaTlum(parametryRaportu.OkresMiesiacOd.Value.Miesiac)}) {parametryRaportu.OkresMiesiacOd.Value.Rok} r.";
                    }
                    else
                    {
                        napisOkresu = "(BRAK)";
                    }
                }
                else
                {
                    if (parametryRaportu.OkresKwartal != null)
                    {
                        napisOkresu = $"{parametryRaportu.OkresKwartal.Value.Kwartal} / {parametryRaportu.OkresKwartal.Value.Rok} r.";
                    }
                    else
                    {
                        napisOkresu = "(BRAK)";
                    }
                }
                RaportWyboruPoleOkresRaportu.Text = $"{cWydruk.DajTekst(9995)} {cWydruk.DajTekst(17).ToLower()} {napisTypOkresu} {napisOkresu}";
            }

            var sbDok = new StringBuilder();
            // Lists the chosen document statuses, one text per group. Each of the first two groups
            // is shown when either of its two enum values is present.
            if (parametryRaportu.StatusDokumentow != null && parametryRaportu.StatusDokumentow.Length != 0)
            {
                sbDok.Append(cWydruk.DajTekst(410)).Append(":");
                if (parametryRaportu.StatusDokumentow.Contains(StatusDokumentowEnum.Zaksiegowany) || parametryRaportu.StatusDokumentow.Contains(StatusDokumentowEnum.ZaksiegowanyMcZamkniety))
                {
                    sbDok.Append(" ").Append(cWydruk.DajTekst(420));
                }
                if (parametryRaportu.StatusDokumentow.Contains(StatusDokumentowEnum.ZbilansowanyZatwierdzony) || parametryRaportu.StatusDokumentow.Contains(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony))
                {
                    sbDok.Append(" ").Append(cWydruk.DajTekst(430));
                }
                if (parametryRaportu.StatusDokumentow.Contains(StatusDokumentowEnum.Niezbilansowany))
                {
                    sbDok.Append(" ").Append(cWydruk.DajTekst(440));
                }
                sbDok.AppendLine();
            }
            if (parametryRaportu.WyborDokMetoda != null)
            {
                // The document-selection line is written for a named definition, or for an entered
                // definition with at least one range.
                if ((parametryRaportu.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji) || ((parametryRaportu.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.Wprowadzany) && (parametryRaportu.WyborDokWprowadzanyDefinicja != null) && parametryRaportu.WyborDokWprowadzanyDefinicja.Length != 0))
                {
                    sbDok.Append(cWydruk.DajTekst(444)).Append(": ");
                    if (parametryRaportu.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji)
                    {
                        // A named definition prints as "P|symbol" when private and "G|symbol"
                        // otherwise.
                        sbDok.Append((parametryRaportu.WyborDokSymbolPrywatny ? "P" : "G") + "|" + parametryRaportu.WyborDokSymbol);
                    }
                    else if (parametryRaportu.WyborDokWprowadzanyDefinicja != null)
                    {
                        foreach (FKWyborDokDef zakres in parametryRaportu.WyborDokWprowadzanyDefinicja)
                        {
                            switch (zakres.wyborDokWg)
                            {
                                case "10RR":
                                    sbDok.Append(cWydruk.DajTekst(1004)).Append(" ");
                                    break;
                                case "20SR":
                                    sbDok.Append(cWydruk.DajTekst(1005)).Append(" ");
                                    break;
                                case "30RD":
                                    sbDok.Append(cWydruk.DajTekst(1006)).Append(" ");
                                    break;
                                case "40DK":
                                    sbDok.Append(cWydruk.DajTekst(1007)).Append(" ");
                                    break;
                            }
                            // Each range prints as its kind's text, then the action in
                            // parentheses, then its bounds.
                            sbDok.Append("(").Append(zakres.wyborDokDzialanie.Value).Append(")");
                            // Register-type ranges print the key and the register-type name looked
                            // up for the period, then skip the bound-kind switch.
                            if (zakres.wyborDokWg == "10RR")
                            {
                                var fkRegRod = FKRejestryRodzaje.DajObiekt(okresOp.okresO, zakres.wyborDokKlucz);
                                sbDok.Append(zakres.wyborDokKlucz).Append("-").Append(fkRegRod.nzRodzRej).Append(";");
                                continue;
                            }
                            // Other ranges print by bound kind: 'P' a from/to range, 'M' a mask,
                            // 'L' a single key.
                            switch (zakres.wyborDokRodzDef.Value)
                            {
                                case 'P':
                                    sbDok.Append(cWydruk.DajTekst(9996)).Append(" ").Append(zakres.wyborDokKluczOd).Append(" ").Append(cWydruk.DajTekst(9997)).Append(zakres.wyborDokKluczDo).Append(";");
                                    break;
                                case 'M':
                                    sbDok.Append(zakres.wyborDokKluczMaska).Append(";");
                                    break;
                                case 'L':
                                    sbDok.Append(zakres.wyborDokKlucz).Append(";");
                                    break;
                            }
                        }
                    }
                    sbDok.AppendLine();
                }
            }
            sbDok.Append("Wariant wydurku: ");
            // Variants not listed below add no text, but the line is still ended.
            switch (parametryRaportu.WariantWydruku)
            {
                case WariantWydrukuVATEnum.ObrachunkowyWszystkie:
                    sbDok.Append(cWydruk.DajTekst(1210));
                    break;
                case WariantWydrukuVATEnum.ObrachunkowyWszystkieInneMiesiace:
                    sbDok.Append(cWydruk.DajTekst(1211));
                    break;
                case WariantWydrukuVATEnum.ObrachunkowyWybranyStatusVAT:
                    sbDok.Append(cWydruk.DajTekst(1212)).Append(", ").Append(cWydruk.DajTekst(10));
                    break;
                case WariantWydrukuVATEnum.ObrachunkowyWybranaOperacjaVAT:
                    sbDok.Append(cWydruk.DajTekst(1213)).Append(", ").Append(cWydruk.DajTekst(10));
                    break;
                case WariantWydrukuVATEnum.PodatkowyWszystkie:
                    sbDok.Append(cWydruk.DajTekst(1215));
                    break;
                case WariantWydrukuVATEnum.PodatkowyWszystkieInneOkresy:
                    sbDok.Append(cWydruk.DajTekst(1214));
                    break;
                case WariantWydrukuVATEnum.PodatkowyWybranyStatusVAT:
                    sbDok.Append(cWydruk.DajTekst(1212)).Append(", ").Append(cWydruk.DajTekst(17));
                    break;
                case WariantWydrukuVATEnum.PodatkowyWybranaOperacjaVAT:
                    sbDok.Append(cWydruk.DajTekst(1213)).Append(", ").Append(cWydruk.DajTekst(17));
                    break;
                case WariantWydrukuVATEnum.BezOkresuWybranyStatusVAT:
                    sbDok.Append(cWydruk.DajTekst(1212));
                    break;
                case WariantWydrukuVATEnum.BezOkresuWybranaOperacjaVAT:
                    sbDok.Append(cWydruk.DajTekst(1213));
                    break;
            }
            sbDok.AppendLine();
            if (parametryRaportu.StatusyVAT != null && parametryRaportu.StatusyVAT.Length != 0)
            {
                sbDok.Append("Wybór statusu VAT: ");
                // Each selected VAT status is shown by its translated description, separated by
                // commas.
                sbDok.Append(string.Join(", ", parametryRaportu.StatusyVAT.Select(s => DajOpisStatusuVatTlum(s))));
                sbDok.AppendLine();
            }

            //N-WA2019-0281 
            if(wydrukTylkoWybranejDefinicji)
            {
                sbDok.Append("Wydruk prezentuje jedną, wybraną definicję sumy");
                sbDok.AppendLine();
            }
            // Trim removes the trailing line break added by the last AppendLine.
            RaportWyboruDokumentyIOpcje.Text = sbDok.ToString().Trim();
        }

        /// <summary>
        /// Maps each VAT status to its translated text, 1350 to 1362 in enum order. Other values
        /// give an empty string.
        /// </summary>
        private string DajOpisStatusuVatTlum(StatusVATEnum status)
        {
            switch (status)
            {
                case StatusVATEnum.Bez:
                    return cWydruk.DajTekst(1350);
                case StatusVATEnum.BezKwalif:
                    return cWydruk.DajTekst(1351);
                case StatusVATEnum.BezKwalifW:
                    return cWydruk.DajTekst(1352);
                case StatusVATEnum.KCalosc:
                    return cWydruk.DajTekst(1353);
                case StatusVATEnum.KCzesc:
                    return cWydruk.DajTekst(1354);
                case StatusVATEnum.KDoZmian:
                    return cWydruk.DajTekst(1355);
                case StatusVATEnum.KKorCalosc:
                    return cWydruk.DajTekst(1356);
                case StatusVATEnum.KKorCzesc:
                    return cWydruk.DajTekst(1357);
                case StatusVATEnum.VatCalosc:
                    return cWydruk.DajTekst(1358);
                case StatusVATEnum.VatCzesc:
                    return cWydruk.DajTekst(1359);
                case StatusVATEnum.VatZmiana:
                    return cWydruk.DajTekst(1360);
                case StatusVATEnum.VatKorektaCalosc:
                    return cWydruk.DajTekst(1361);
                case StatusVATEnum.VatKorektaCzesc:
                    return cWydruk.DajTekst(1362);
                default:
                    return "";
            }

        }

        /// <summary>
        /// Month n maps to text 25000 + n - 1, so month 12 maps to 25011. Any other number throws,
        /// which is why callers only pass months checked to be within 1 to 12.
        /// </summary>
        private string DajNazweMiesiacaTlum(short miesiac)
        {
            switch (miesiac)
            {
                case 1:
                    return cWydruk.DajTekst(25000);
                case 2:
                    return cWydruk.DajTekst(25001);
                case 3:
                    return cWydruk.DajTekst(25002);
                case 4:
                    return cWydruk.DajTekst(25003);
                case 5:
                    return cWydruk.DajTekst(25004);
                case 6:
                    return cWydruk.DajTekst(25005);
                case 7:
                    return cWydruk.DajTekst(25006);
                case 8:
                    return cWydruk.DajTekst(25007);
                case 9:
                    return cWydruk.DajTekst(25008);
                case 10:
                    return cWydruk.DajTekst(25009);
                case 11:
                    return cWydruk.DajTekst(25010);
                case 12:
                    return cWydruk.DajTekst(25011);
            }

            throw new ArgumentOutOfRangeException(nameof(miesiac));
        }

        /// <summary>
        /// True when the controller returns different start and end months for the current
        /// parameters.
        /// </summary>
        private Boolean CzyWydrukZWieluMiesiecy()
        {
            cntrl.DajRokMiesiacOdIDo(parametryRaportu, out RokMiesiac rokMiesiacOd, out RokMiesiac rokMiesiacDo);

            return !rokMiesiacOd.Equals(rokMiesiacDo);
        }

        /// <summary>
        /// Auto-scaling callback handed to FrmWydruk. The four table and legend reports get null,
        /// so they are not auto-scaled. Any other report is scaled horizontally by the width ratio;
        /// for example, an initial width of 1000 and a current width of 1400 give 1.4.
        /// </summary>
        private ParametrySkalowania ZwrocParametryAutoSkalowania(C1.Win.C1Report.C1Report raport, Double szerokoscPoczatkowa, Double szerokoscAktualna)
        {
            ParametrySkalowania paramSkalowania = null;

            if (raport == rptTabelaNaglowkow || raport == rptTabelaNumerow || raport == rptDetale || raport == rptLegenda)
            {
                paramSkalowania = null;
                return paramSkalowania;
            }

            paramSkalowania = new ParametrySkalowania()
            {
                SkalujWPoziomie = true,
                WspolczynnikSkalowaniaPoziom = szerokoscAktualna / szerokoscPoczatkowa
            };
            return paramSkalowania;
        }

        //RPN-67888
        private void ZmienWysokoscPolaPodraportu(Field poleDoZmiany, Double wysokosc)
        {
            var raport = poleDoZmiany.ParentReport;

            double wysokoscStara = poleDoZmiany.Height;


            var deltaWysokosci = wysokosc - wysokoscStara;

            if (deltaWysokosci > 0)
            {
                raport.Sections[poleDoZmiany.Section].Height += deltaWysokosci;

                poleDoZmiany.Height = wysokosc;
                foreach (Field pole in raport.Sections[poleDoZmiany.Section].Fields)
                {
                    if (pole.Top > poleDoZmiany.Top)
                    {
                        pole.Top += deltaWysokosci;
                    }
                }
            }
            else if (deltaWysokosci < 0)
            {
                poleDoZmiany.Height = wysokosc;
                foreach (Field pole in raport.Sections[poleDoZmiany.Section].Fields)
                {
                    if (pole.Top > poleDoZmiany.Top)
                    {
                        pole.Top += deltaWysokosci;
                    }
                }
                raport.Sections[poleDoZmiany.Section].Height += deltaWysokosci;
            }
        }

        //PPN-64563
        private void RaportGlowny_StartReport(object sender, EventArgs e)
        {
            // Clears the flags for printing column descriptions and column numbers on the first
            // page and on later pages; rptSumy_EndSection turns the later-page flags back on.
            cWydruk.ParamDrukOpisKolumnStr1 = false;
            cWydruk.ParamDrukOpisKolumnStrN = false;
            cWydruk.ParamDrukNumeryKolumnStr1 = false;
            cWydruk.ParamDrukNumeryKolumnStrN = false;
        }

        /// <summary>
        /// Runs for each definition row of rptDetale and binds that definition's totals to the sums
        /// subreport.
        /// </summary>
        private void rptDetale_StartSection(object sender, ReportEventArgs e)
        {
            if (e.Section == SectionTypeEnum.Detail)
            {
                // The current definition is read through menDetale, because its manager tracks the
                // row being printed.
                var wzorzecSumy = (DSSumyZbiorczeVAT.FKVatSumyWzorzecRow)((DataRowView)menDetale.BiezaceDaneWiersza).Row;
                var bds = new BindingSource(ds, ds.FKVatSumy.TableName);
                // Builds the same key filter as PokazWydruk, but against FKVatSumy. That table
                // must therefore have columns named like the primary-key columns of
                // FKVatSumyWzorzec.
                var filtr = ds.FKVatSumyWzorzec.PrimaryKey
                            .Select(c => new
                            {
                                c,
                                czyString = c.DataType == typeof(String)
                            })
                            .Select(a => new { a, wartosc = a.czyString ? "'" + wzorzecSumy[a.c].ToString().Replace("'", "''") + "'" : wzorzecSumy[a.c].ToString() })
                            .Select(a => a.a.c.ColumnName + "=" + a.wartosc);
                var filtrKlucza = String.Join(" AND ", filtr);

                bds.Filter = filtrKlucza;
                // Orders the totals by VAT kind, the presentation position of the total column,
                // the VAT total symbol, and the presentation row number.
                bds.Sort = String.Join(", ", ds.FKVatSumy.JakiVatColumn.ColumnName, ds.FKVatSumy.LpSumyKolPrezentColumn.ColumnName, ds.FKVatSumy.SySumyVatColumn.ColumnName, ds.FKVatSumy.CustLpPrezentacjiColumn.ColumnName);
                RptDetalePolePodraportSumy.Subreport.DataSource.Recordset = bds;

                //RPN-67888
                //Skalowanie wysokości wiersza w zależności od tego ile jest sum w wybranej defniniciji wierszy
                double wysokoscRapDetalWiersza = menDetaleSumy.WysokoscWiersza * menDetaleSumy.LiczbaWszystkichWierszy;
                ZmienWysokoscPolaPodraportu(RptDetalePolePodraportSumy, wysokoscRapDetalWiersza);
            }
        }

        //CR-WA2019-0275-02
        private void rptSumy_StartSection(object sender, ReportEventArgs e)
        {
            //RPN-64563 RPN-64469 p. 1)
            if (e.Section == SectionTypeEnum.Detail)
            {
                // Rows with an empty CustPozVat use the base font, a left-aligned first column and
                // a transparent background.
                if (string.IsNullOrEmpty(((DSSumyZbiorczeVAT.FKVatSumyRow)((DataRowView)menDetaleSumy.BiezaceDaneWiersza).Row).CustPozVat))
                {
                    foreach (var kol in menDetaleSumy.Kolumny)
                    {
                        kol.Czcionka.Size = RptDetaleSumyPoleMenedzerKolumn.Font.Size;
                    }
                    menDetaleSumy.Kolumny.First().Wyrownanie = C1.Win.C1Report.FieldAlignEnum.LeftTop;
                    menDetaleSumy.Raport.Sections[menDetaleSumy.SekcjaRaportu].BackColor = Color.Transparent;
                }
                else
                {
                    foreach (var kol in menDetaleSumy.Kolumny)
                    {
                        // Other rows are smaller by wspolczynnikCzcionkiDlaStawek, for example 10
                        // pt to 8 pt. They get a right-aligned first column and a WhiteSmoke
                        // background.
                        kol.Czcionka.Size = RptDetaleSumyPoleMenedzerKolumn.Font.Size * wspolczynnikCzcionkiDlaStawek;
                    }
                    menDetaleSumy.Kolumny.First().Wyrownanie = C1.Win.C1Report.FieldAlignEnum.RightTop;
                    menDetaleSumy.Raport.Sections[menDetaleSumy.SekcjaRaportu].BackColor = Color.WhiteSmoke;
                }
            }
            else if (e.Section == SectionTypeEnum.Footer)
            {
                // At the subreport footer the column captions and numbers on later pages are
                // switched off again.
                cWydruk.ParamDrukOpisKolumnStrN = false;
                cWydruk.ParamDrukNumeryKolumnStrN = false;
            }
        }

        /// <summary>
        /// After the subreport header, later pages print column captions and numbers until the
        /// footer turns them off.
        /// </summary>
        private void rptSumy_EndSection(object sender, ReportEventArgs e)
        {
            if (e.Section == SectionTypeEnum.Header)
            {
                cWydruk.ParamDrukOpisKolumnStrN = true;
                cWydruk.ParamDrukNumeryKolumnStrN = true;
            }
        }

        //PPN - 64469
        private float wspolczynnikCzcionkiDlaStawek = 0.8f;

        #region Metody dostepu do pól



        /// <summary>
        /// Field accessors look up fields by name in the definitions loaded from resources, so the
        /// names must match those definitions.
        /// </summary>
        public Field RaportWyboruPoleOkresRaportu
        {
            get { return rptRaportWyboru.Fields["lblOkresRaportu"]; }
        }

        public Field RaportWyboruDokumentyIOpcje
        {
            get { return rptRaportWyboru.Fields["dokumentyIOpcje"]; }
        }


        public Field RptNaglowekPoleMenedzerKolumnGora
        {
            get { return rptTabelaNaglowkow.Fields["menKolumnyGora"]; }
        }

        public Field RptNaglowekPoleMenedzerKolumnDol
        {
            get { return rptTabelaNaglowkow.Fields["menKolumnyDol"]; }
        }
        public Field RptNaglowekPoleLiniaGora
        {
            get { return rptTabelaNaglowkow.Fields["lnGora"]; }
        }

        public Field RptNaglowekPoleLiniaDol
        {
            get { return rptTabelaNaglowkow.Fields["lnDol"]; }
        }

        public Field RptNaglowekPoleLiniaSrodek
        {
            get { return rptTabelaNaglowkow.Fields["lnSrodek"]; }
        }

        public Field RptNumeryPoleManedzerKolumn
        {
            get { return rptTabelaNumerow.Fields["menedzerKolumn"]; }
        }

        public Field RptNumeryPoleLiniaDol
        {
            get { return rptTabelaNumerow.Fields["lnDol"]; }
        }

        public Field RptDetalePoleTxtWzorzecSumy
        {
            get { return rptDetale.Fields["txtWzorzecSumy"]; }
        }

        /// <summary>
        /// Field in rptDetale that holds the sums subreport; the fields below are looked up inside
        /// its Subreport.
        /// </summary>
        public Field RptDetalePolePodraportSumy
        {
            get { return rptDetale.Fields["rptSumy"]; }
        }

        public Field RptDetaleSumyPolePodraportNaglowki
        {
            get { return RptDetalePolePodraportSumy.Subreport.Fields["rptNaglowki"]; }
        }

        public Field RptDetaleSumyPolePodraportNumery
        {
            get { return RptDetalePolePodraportSumy.Subreport.Fields["rptNumery"]; }
        }

        public Field RptDetaleSumyPoleLiniaDol
        {
            get { return RptDetalePolePodraportSumy.Subreport.Fields["lnDol"]; }
        }

        public Field RptDetaleSumyPoleMenedzerKolumn
        {
            get { return RptDetalePolePodraportSumy.Subreport.Fields["menedzerKolumn"]; }
        }

        #endregion

        /// <summary>
        /// Also disposes the print window created by PokazWyborParametrowSumyZbiorcze.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                cWydruk?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Report objects whose definitions come from the form's resources; they are handed to
        /// FrmWydruk or used as subreports.
        /// </summary>
        private C1.Win.C1Report.C1Report rptRaportWyboru;
        private C1.Win.C1Report.C1Report rptTabelaNaglowkow;
        private C1.Win.C1Report.C1Report rptTabelaNumerow;
        private C1.Win.C1Report.C1Report rptDetale;
        private C1.Win.C1Report.C1Report rptLegenda;

        /// <summary>
        /// Loads each report definition from resources and hooks rptDetale_StartSection. The sums
        /// subreport events are hooked in the constructor instead.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptSumyZbiorczeVAT));
            this.rptRaportWyboru = new C1.Win.C1Report.C1Report();
            this.rptTabelaNaglowkow = new C1.Win.C1Report.C1Report();
            this.rptTabelaNumerow = new C1.Win.C1Report.C1Report();
            this.rptDetale = new C1.Win.C1Report.C1Report();
            this.rptLegenda = new C1.Win.C1Report.C1Report();
            ((System.ComponentModel.ISupportInitialize)(this.rptRaportWyboru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptTabelaNaglowkow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptTabelaNumerow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptDetale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptLegenda)).BeginInit();
            this.SuspendLayout();
            // 
            // rptRaportWyboru
            // 
            this.rptRaportWyboru.ReportDefinition = resources.GetString("rptRaportWyboru.ReportDefinition");
            this.rptRaportWyboru.ReportName = "raportWyboru";
            // 
            // rptTabelaNaglowkow
            // 
            this.rptTabelaNaglowkow.ReportDefinition = resources.GetString("rptTabelaNaglowkow.ReportDefinition");
            this.rptTabelaNaglowkow.ReportName = "New Report";
            // 
            // rptTabelaNumerow
            // 
            this.rptTabelaNumerow.ReportDefinition = resources.GetString("rptTabelaNumerow.ReportDefinition");
            this.rptTabelaNumerow.ReportName = "New Report";
            // 
            // rptDetale
            // 
            this.rptDetale.ReportDefinition = resources.GetString("rptDetale.ReportDefinition");
            this.rptDetale.ReportName = "RptDetale";
            this.rptDetale.StartSection += new C1.Win.C1Report.ReportEventHandler(this.rptDetale_StartSection);
            // 
            // rptLegenda
            // 
            this.rptLegenda.ReportDefinition = resources.GetString("rptLegenda.ReportDefinition");
            this.rptLegenda.ReportName = "Legenda";
            // 
            // RptSumyZbiorczeVAT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 188);
            this.Name = "RptSumyZbiorczeVAT";
            this.Text = "RptSumyZbiorczeVAT";
            ((System.ComponentModel.ISupportInitialize)(this.rptRaportWyboru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptTabelaNaglowkow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptTabelaNumerow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptDetale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptLegenda)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
