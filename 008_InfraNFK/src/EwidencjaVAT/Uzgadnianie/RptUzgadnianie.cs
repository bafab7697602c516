/*
 * Builds and shows a VAT register reconciliation printout from C1Report definitions that the form
 * holds as designer components. A caller first calls PokazWyborParametrow, which creates a fresh
 * BindingSource and a FrmWydruk print window from the selection, header, column-number and detail
 * reports, and returns false after disposing the window if the operator cancels. PokazWydruk then
 * stores the print data and fills the selection report labels. It builds matching columns in three
 * column managers and filters the SumyNaRejestry table through the shared BindingSource before
 * showing the dialog. While the detail report renders, rptDetale_StartSection hides repeated
 * values and bolds and shades sum rows.
 */
using C1.Win.C1Report;

using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.Typy;
using Infra.XInfra;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Wydruki.Prezentacja;

namespace Infra.NFK.EwidencjaVAT.Uzgadnianie
{
    public partial class RptUzgadnianie : Form
    {
        private Uprawnienia upr;
        private FrmWydruk cWydruk;
        /// <summary>
        /// Created in PokazWyborParametrow and handed to FrmWydruk before it has data; PokazWydruk
        /// later sets its DataSource, DataMember and Filter and binds rptDetale to it.
        /// </summary>
        private BindingSource bds = null;

        //Dane wydruku
        private DSUzgadnianie ds;
        /// <summary>
        /// Copies of the PokazWydruk arguments, stored so WypelnijRaportWyboru can read them
        /// without parameters.
        /// </summary>
        private RokMiesiac rokMiesiac;
        private FKVATWzorce wzorzec;
        private bool tylkoNiezgodneRejestry;
        private bool pokazNiezgodneDowody;

        //Kolumny
        private MenedzerKolumnRaportu menNaglowki;
        /// <summary>
        /// menNumery and menDetale are synchronized to the column layout of menNaglowki, so all
        /// three reports line up column by column.
        /// </summary>
        private MenedzerKolumnRaportu menNumery;
        private MenedzerKolumnRaportu menDetale;

        /// <summary>
        /// Kept as fields so rptDetale_StartSection can change visibility and background per row;
        /// kolDetNrDowodu is assigned only when evidence numbers are shown, which is why the
        /// handler checks it for null.
        /// </summary>
        private KolumnaRaportu kolDetNrDowodu;
        private KolumnaRaportu kolDetWyszczegolnienie;
        private KolumnaRaportu kolDetKwotaRejestrVat;
        private KolumnaRaportu kolDetKwotaObroty;

        private XOkresy okres;

        /// <summary>
        /// upr and okres are only stored here and passed on to FrmWydruk when the selection window
        /// is built.
        /// </summary>
        public RptUzgadnianie(Uprawnienia upr, XOkresy okres)
        {
            InitializeComponent();
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Wyświetla formę wyboru wydruku i zwraca TRUE jeżeli operator wybrał parametry wydruku
        /// </summary>
        /// <param name="oknoRodzica"></param>
        /// <returns></returns>
        public bool PokazWyborParametrow(IWin32Window oknoRodzica)
        {
            // A new binding source on each call, so the print window never reuses a filter or data
            // member from an earlier printout.
            bds = new BindingSource();

            cWydruk = new FrmWydruk(
                oknoRodzica,
                upr,
                "NFK",
                "FK-VAT-REJESTRY-UZG",
                rptRaportWyboru,
                null,
                rptTabelaNaglowkow,
                rptTabelaNumerow,
                rptDetale,
                null,
                bds,
                null,
                okres,
                new string[0]);

            // Anuluj reports whether the operator cancelled the selection; on cancel the window is
            // disposed here and no printout follows.
            if (cWydruk.Anuluj)
            {
                cWydruk.Dispose();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Pokazuje wydruk na podstawie dostarczonych danych uzgadniania.
        /// Metoda wymaga wczesniejzego wywolania PokazWyborParametrow w celu wybrania parametrow wydruku i binding source'a.
        /// </summary>
        public void PokazWydruk(RokMiesiac rokMiesiac, FKVATWzorce wzorzec, bool pokazTylkoNiezgodneRejestry, bool pokazDowody, DSUzgadnianie ds, IWin32Window oknoRodzica)
        {
            this.ds = ds;
            this.rokMiesiac = rokMiesiac;
            this.wzorzec = wzorzec;
            this.tylkoNiezgodneRejestry = pokazTylkoNiezgodneRejestry;
            this.pokazNiezgodneDowody = pokazDowody;

            // Guards against building a printout when PokazWyborParametrow has not been called,
            // because everything below uses cWydruk and bds created there.
            if (cWydruk == null)
            {
                throw new InvalidOperationException("Przed wydrukowaniem trzeba wywołać PokazWyborParametrow!");
            }

            WypelnijRaportWyboru();

            // Header and number managers place their columns in the report header section, the
            // detail manager in the detail section, each anchored at the report field named
            // menedzerKolumn.
            menNaglowki = new MenedzerKolumnRaportu(rptTabelaNaglowkow, SectionTypeEnum.Header, RptNaglowkiPoleMenedzerKolumn);
            menNumery = new MenedzerKolumnRaportu(rptTabelaNumerow, SectionTypeEnum.Header, RptNumeryPoleMenedzerKolumn);
            menDetale = new MenedzerKolumnRaportu(rptDetale, SectionTypeEnum.Detail, RptDetalePoleMenedzerKolumn);

            KolumnaRaportu k;
            // Added first so it is the leftmost column; header widths are percentages,
            // 12+45+17+18+18 = 110 with it and 98 without.
            if (pokazDowody)
            {
                //Numer dowodu
                k = new KolumnaStala("nagNrDowodu", "Dowód");
                k.StylKolumny.SizeType = SizeType.Percent;
                k.StylKolumny.Width = 12f;
                k.Wyrownanie = FieldAlignEnum.RightMiddle;
                menNaglowki.DodajKolumne(k);
                // The number label is the column count before adding plus one, so columns are
                // numbered 1..n in insertion order; Wyszczególnienie gets "2" with evidence
                // numbers and "1" without.
                k = new KolumnaStala("numNrDowodu", (menNumery.LiczbaKolumn + 1).ToString());
                k.Wyrownanie = FieldAlignEnum.RightMiddle;
                menNumery.DodajKolumne(k);
                // Calculated detail columns are bound by data column name, so they follow the
                // typed dataset's column names.
                kolDetNrDowodu = new KolumnaWyliczana("detNrDowodu", ds.SumyNaRejestry.NumerDowoduColumn.ColumnName);
                kolDetNrDowodu.Wyrownanie = FieldAlignEnum.LeftTop;
                menDetale.DodajKolumne(kolDetNrDowodu);
            }

            //Wyszczególnienie
            k = new KolumnaStala("nagWyszczegolnienie", "Wyszczególnienie");
            k.StylKolumny.SizeType = SizeType.Percent;
            k.StylKolumny.Width = 45f;
            k.Wyrownanie = FieldAlignEnum.RightMiddle;
            menNaglowki.DodajKolumne(k);
            k = new KolumnaStala("numWyszczegolnienie", (menNumery.LiczbaKolumn + 1).ToString());
            k.Wyrownanie = FieldAlignEnum.RightMiddle;
            menNumery.DodajKolumne(k);
            kolDetWyszczegolnienie = new KolumnaWyliczana("detWyszczegolnienie", ds.SumyNaRejestry.NazwaWyszczegolnieniaColumn.ColumnName);
            menDetale.DodajKolumne(kolDetWyszczegolnienie);

            //Kwota rejestru VAT
            k = new KolumnaStala("nagKwotaRejestrVat", "Rejestr VAT" + Environment.NewLine + "miesiąc obrach.");
            k.StylKolumny.SizeType = SizeType.Percent;
            k.StylKolumny.Width = 17f;
            k.Wyrownanie = FieldAlignEnum.RightMiddle;
            menNaglowki.DodajKolumne(k);
            k = new KolumnaStala("numKwotaRejestrVat", (menNumery.LiczbaKolumn + 1).ToString());
            k.Wyrownanie = FieldAlignEnum.RightMiddle;
            menNumery.DodajKolumne(k);
            kolDetKwotaRejestrVat = new KolumnaWyliczana("detKwotaRejestrVat", ds.SumyNaRejestry.KwotaRejVatColumn.ColumnName);
            // N2 prints the amounts with two decimal places.
            kolDetKwotaRejestrVat.Format = "N2";
            menDetale.DodajKolumne(kolDetKwotaRejestrVat);

            //Konto
            k = new KolumnaStala("nagKonto", "Konto");
            k.StylKolumny.SizeType = SizeType.Percent;
            k.StylKolumny.Width = 18f;
            k.Wyrownanie = FieldAlignEnum.RightMiddle;
            menNaglowki.DodajKolumne(k);
            k = new KolumnaStala("numKonto", (menNumery.LiczbaKolumn + 1).ToString());
            k.Wyrownanie = FieldAlignEnum.RightMiddle;
            menNumery.DodajKolumne(k);
            // Not kept in a field because the row handler reaches it only through
            // menDetale.Kolumny when switching bold.
            k = new KolumnaWyliczana("detKonto", ds.SumyNaRejestry.KontoOpisColumn.ColumnName);
            k.Wyrownanie = FieldAlignEnum.LeftBottom;
            menDetale.DodajKolumne(k);

            //Obroty na kontach
            k = new KolumnaStala("nagObroty", "Obroty na kontach" + Environment.NewLine + "miesiąc obrach.");
            k.StylKolumny.SizeType = SizeType.Percent;
            k.StylKolumny.Width = 18f;
            k.Wyrownanie = FieldAlignEnum.RightMiddle;
            menNaglowki.DodajKolumne(k);
            k = new KolumnaStala("numObroty", (menNumery.LiczbaKolumn + 1).ToString());
            k.Wyrownanie = FieldAlignEnum.RightMiddle;
            menNumery.DodajKolumne(k);
            kolDetKwotaObroty = new KolumnaWyliczana("detObroty", ds.SumyNaRejestry.ObrotyColumn.ColumnName);
            kolDetKwotaObroty.Format = "N2";
            menDetale.DodajKolumne(kolDetKwotaObroty);

            //Zsynchronizuj pozostałe tabele do menedżera nagłówków
            menNumery.SynchronizujKolumnyWgManagera(menNaglowki);
            menDetale.SynchronizujKolumnyWgManagera(menNaglowki);

            //Filtry
            List<string> filtry = new List<string>();
            // CustZgodnoscRejestru = 0 keeps only registers whose amounts differ; NumerDowodu IS
            // NULL drops per-evidence rows and leaves the register and account rows.
            if (pokazTylkoNiezgodneRejestry)
            {
                filtry.Add(ds.SumyNaRejestry.CustZgodnoscRejestruColumn.ColumnName + " = 0");
            }
            if (!pokazDowody)
            {
                filtry.Add(ds.SumyNaRejestry.NumerDowoduColumn.ColumnName + " IS NULL");
            }

            //Dane
            bds.DataSource = ds;
            bds.DataMember = ds.SumyNaRejestry.TableName;

            // Conditions are ANDed; with neither option set the joined string is empty and
            // BindingSource applies no filter, so every row is printed.
            string stringFiltr = string.Join(" AND ", filtry);
            bds.Filter = stringFiltr;
            rptDetale.DataSource.Recordset = bds;

            // Filter details are not printed in the footer.
            cWydruk.PokazInformacjeOFiltrzeWStopce = false;

            //Skaluj raport i pokaż
            SkalowanieRaportow skalowanieRaportow = new SkalowanieRaportow();
            // The main report is first fitted to the page width, then its margins are reduced.
            skalowanieRaportow.DostosujSzerokoscDoStrony(cWydruk.RaportGlowny);
            skalowanieRaportow.MinimalizujMarginesy(cWydruk.RaportGlowny, 800);

            cWydruk.ShowDialog(oknoRodzica);
            // The print window is disposed after the dialog closes, so PokazWyborParametrow must be
            // called again before the next printout.
            cWydruk.Dispose();
        }

        #region Wypalnianie i druk komponentów

        /// <summary>
        /// Fills the selection report with the month, its short description from ObsDokFunkcje and
        /// the year, plus one line per chosen option, joined with line breaks.
        /// </summary>
        private void WypelnijRaportWyboru()
        {
            string opis = ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(rokMiesiac.Miesiac);
            RaportWyboruPoleLblOkresRaportu.Text = string.Format("Za miesiąc {0} ({1}) {2} roku", rokMiesiac.Miesiac, opis, rokMiesiac.Rok);

            List<string> lblOpcje = new List<string>();
            if (tylkoNiezgodneRejestry)
            {
                lblOpcje.Add("Wydruk uwzględnia tylko wybrane rejestry wykazujące różnicę w kwotach");
            }
            else
            {
                lblOpcje.Add("Wydruk uwzględnia wszystkie wybrane rejestry");
            }

            // The template symbol is prefixed with "G|" when wzorzec.operat is empty and with "P|"
            // otherwise.
            lblOpcje.Add("Wydruk według wzoru " + (wzorzec.operat == "" ? "G|" : "P|") + wzorzec.wzrVatSymb + " " + wzorzec.wzrVatNazwa);

            RaportWyboruPoleLblOpcje.Text = string.Join(Environment.NewLine, lblOpcje);
        }

        /// <summary>
        /// Runs before each report section; only detail rows are handled, and row 0 is left as is
        /// because every comparison needs a previous row.
        /// </summary>
        private void rptDetale_StartSection(object sender, ReportEventArgs e)
        {
            if (e.Section == SectionTypeEnum.Detail)
            {
                if (menDetale.BiezacyIndexWiersza > 0)
                {
                    DSUzgadnianie.SumyNaRejestryRow wierszObecny = ((DSUzgadnianie.SumyNaRejestryRow)((DataRowView)menDetale.BiezaceDaneWiersza).Row);
                    DSUzgadnianie.SumyNaRejestryRow wierszPoprzedni = ((DSUzgadnianie.SumyNaRejestryRow)((DataRowView)menDetale.DajDaneDlaWiersza(menDetale.BiezacyIndexWiersza - 1)).Row);
                    // Rows sharing NrKolWyd belong to one group, so a value equal to the previous
                    // row's is hidden; e.g. two account rows of one register with the same VAT
                    // amount show that amount only on the first.
                    if (wierszObecny.NrKolWyd == wierszPoprzedni.NrKolWyd)
                    {
                        // Null evidence numbers are mapped to null so string.Equals can compare
                        // them; two null numbers count as equal and are hidden.
                        string poprzedniNrDowodu = wierszPoprzedni.IsNumerDowoduNull() ? null : wierszPoprzedni.NumerDowodu;
                        string obecnyNrDowodu = wierszObecny.IsNumerDowoduNull() ? null : wierszObecny.NumerDowodu;

                        if (kolDetNrDowodu != null)
                        {
                            kolDetNrDowodu.Widoczna = !string.Equals(poprzedniNrDowodu, obecnyNrDowodu);
                        }
                        kolDetWyszczegolnienie.Widoczna = !string.Equals(wierszPoprzedni.NazwaWyszczegolnienia, wierszObecny.NazwaWyszczegolnienia);
                        kolDetKwotaRejestrVat.Widoczna = wierszPoprzedni.KwotaRejVat != wierszObecny.KwotaRejVat;
                    }
                    else
                    {
                        // A new group shows everything again, since visibility is kept on the
                        // column objects from row to row.
                        if (kolDetNrDowodu != null)
                        {
                            kolDetNrDowodu.Widoczna = true;
                        }
                        kolDetWyszczegolnienie.Widoczna = true;
                        kolDetKwotaRejestrVat.Widoczna = true;
                    }
                    //Sumy
                    bool jestSuma = wierszObecny.IsKontoNull();
                    foreach (KolumnaRaportu k in menDetale.Kolumny)
                    {
                        if (k.Czcionka.Bold != jestSuma)
                        {
                            k.Czcionka.Bold = jestSuma;
                        }
                    }

                    //Kolor pola
                    bool niezgodnyRejestr = !wierszObecny.IsCustZgodnoscFunkcjiNull() && !wierszObecny.CustZgodnoscFunkcji;
                    bool czyJestSumaRejestru = wierszObecny.IsKontoNull();

                    if (niezgodnyRejestr && czyJestSumaRejestru)
                    {
                        kolDetKwotaRejestrVat.KolorTla = Color.Gainsboro;
                        kolDetKwotaObroty.KolorTla = Color.Gainsboro;
                    }
                    else
                    {
                        kolDetKwotaRejestrVat.KolorTla = Color.Transparent;
                        kolDetKwotaObroty.KolorTla = Color.Transparent;
                    }
                }
            }
        }

        #endregion

        #region Fields - komponenty

        /// <summary>
        /// These properties look up report fields by name, so the names must exist in the stored
        /// report definitions.
        /// </summary>
        public C1.Win.C1Report.Field RaportWyboruPoleLblOkresRaportu
        {
            get { return rptRaportWyboru.Fields["lblOkresRaportu"]; }
        }
        public C1.Win.C1Report.Field RaportWyboruPoleLblOpcje
        {
            get { return rptRaportWyboru.Fields["lblOpcje"]; }
        }
        public C1.Win.C1Report.Field RptNaglowkiPoleMenedzerKolumn
        {
            get { return rptTabelaNaglowkow.Fields["menedzerKolumn"]; }
        }
        public C1.Win.C1Report.Field RptNumeryPoleMenedzerKolumn
        {
            get { return rptTabelaNumerow.Fields["menedzerKolumn"]; }
        }
        public C1.Win.C1Report.Field RptDetalePoleMenedzerKolumn
        {
            get { return rptDetale.Fields["menedzerKolumn"]; }
        }
        public C1.Win.C1Report.Field RptDetalePoleTxtGrupaOpisRejestr
        {
            get { return rptTabelaNaglowkow.Fields["txtGrupaOpisRejestr"]; }
        }

        #endregion
    }
}
