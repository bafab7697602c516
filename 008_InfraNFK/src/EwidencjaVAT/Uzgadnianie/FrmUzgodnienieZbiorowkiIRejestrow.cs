/*
 * Loads reporting periods, VAT registers and templates when the form opens, then fetches a dataset
 * for the chosen month, ticked registers and template and shows it in the grid control.
 * PobierzIPokazDane reads the current rows of bdsMiesiac and bdsWzorzec and the CustWybor flags,
 * and passes them to PobierzDane. PobierzDane runs the controller inside a cancellable progress
 * dialog. The pobranoDane flag links showing and printing: printing fetches first only when no
 * fetch has succeeded yet. Row 0 of the register grid's selection column acts as a select-all
 * checkbox, drawn and clicked through kolumnaWyborRejestru.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;
using RaportPostepuBGW = Infra.Formy.RaportPostepuBGW;

namespace Infra.NFK.EwidencjaVAT.Uzgadnianie
{
    public partial class FrmUzgodnienieZbiorowkiIRejestrow : Form
    {
        private Uprawnienia upr;
        private CntrlZarzadzanieRaportami cZarzadzanie;
        /// <summary>
        /// Set to true after a fetch that returned data and to false after one that returned null;
        /// btnDrukuj_Click reads it to decide whether to fetch before printing.
        /// </summary>
        private bool pobranoDane;
        /// <summary>
        /// The same kind is passed to every template lookup, so the template list, the search
        /// dialog and the chosen template all match.
        /// </summary>
        private readonly string RodzajEwVAT = "KontaRej";
        /// <summary>
        /// Selection column of dgRejestry; its header cell in row 0 is drawn and clicked as a
        /// select-all toggle.
        /// </summary>
        private Column kolumnaWyborRejestru;
        private XOkresy okres;


        /// <summary>
        /// InitializeComponent must run first, because the column lookup below needs the grid
        /// columns that the designer builds from ColumnInfo.
        /// </summary>
        public FrmUzgodnienieZbiorowkiIRejestrow(Uprawnienia upr, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            cZarzadzanie = new CntrlZarzadzanieRaportami(upr, okres);

            // The column is found by the dataset column name, so it is the column bound to
            // CustWybor.
            kolumnaWyborRejestru = dgRejestry.Cols[dsUzgadnianie.FKRejestry.CustWyborColumn.ColumnName];

            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        public void OdswiezOkresy()
        {
            // Clearing first keeps repeated calls from adding the same periods again.
            dsWartDomyslne.FKOkresySprawozdawcze.Clear();
            cZarzadzanie.DajOkresySprawDlaWartosciDomyslnych(this.dsWartDomyslne.FKOkresySprawozdawcze);
        }

        public void OdswiezRejestry()
        {
            FKRejestry.DajWszystko(okres.okresO, dsUzgadnianie);
        }

        public void OdswiezWzorce()
        {
            // The whole template dataset is cleared, which also empties the detail table behind
            // dgWzorzecDefinicja, before it is refilled.
            dsWzorceWydrukowEwVATUzgadnianie1.Clear();
            cZarzadzanie.DajWzorceWydrukowEwVATUzgadnianie(dsWzorceWydrukowEwVATUzgadnianie1, false, RodzajEwVAT);
        }

        /// <summary>
        /// A month and a template must be selected, because both casts of Current fail otherwise;
        /// btnPokaz_Click catches that exception and shows it.
        /// </summary>
        private void PobierzIPokazDane()
        {
            DSWartosciDomyslne.FKOkresySprawozdawczeRow okresRow = (DSWartosciDomyslne.FKOkresySprawozdawczeRow)((DataRowView)bdsMiesiac.Current).Row;
            var miesiac = new RokMiesiac(okresRow.Rok, okresRow.Mies);

            // Only ticked registers are passed; if none is ticked, an empty array goes to the
            // controller.
            string[] rejestry = dsUzgadnianie.FKRejestry.Where(r => r.CustWybor).Select(r => r.SyRejestru).ToArray();
            DSWzorceWydrukowEwVATUzgadnianie.FKVATWzorceRow wzorcoweRow = (DSWzorceWydrukowEwVATUzgadnianie.FKVATWzorceRow)((DataRowView)bdsWzorzec.Current).Row;
            // The template object is rebuilt from the key fields of the selected row.
            var wzorzec = FKVATWzorce.DajObiekt(wzorcoweRow.OkresO, wzorcoweRow.Operat, wzorcoweRow.WzrVatSymb, wzorcoweRow.WzrVatRodz);

            DSUzgadnianie dane =
                PobierzDane(miesiac, rejestry, wzorzec);



            // A null dataset (cancel or error) empties the grid.
            ucSiatkaUzgadnianieZbiorowki1.UstawDane(dane);
            // This flag lets printing skip a second fetch. It is set only when PobierzDane
            // returned data.
            pobranoDane = dane != null;
        }

        /// <summary>
        /// Returns the filled dataset, or null when the user cancels or the work fails.
        /// </summary>
        private DSUzgadnianie PobierzDane(RokMiesiac miesiac, string[] rejestry, FKVATWzorce wzorzec)
        {

            DSUzgadnianie dataset = null;

            CntrlUzgadanieRejestryVat cntrl = new CntrlUzgadanieRejestryVat(upr, okres);

            using (RaportPostepuDialog czynnosc = new RaportPostepuDialog())
            {

                czynnosc.MoznaAnulowac = true;
                czynnosc.InformacjaFormat = "{0}, wykonano kroków {1} z {2}";
                czynnosc.Logika =
                    (RaportPostepuBGW.PracaZRaportem)((reporter) =>
                    {
                        // Each run fills a new dataset, so a cancelled or failed run leaves the
                        // grid's existing data untouched until the result is set.
                        DSUzgadnianie ds = new DSUzgadnianie();
                        cntrl.DajDaneUzgadnianieRejestrow(miesiac, rejestry, wzorzec, ds, liczycDowodyDlaNiezgodnychRejestrow: true, reporter: reporter);
                        return ds;
                    });

                DialogResult wynik = czynnosc.ShowDialog(this);

                // Abort marks a failure, and the dialog's Blad text is shown; Cancel falls through
                // and returns null without a message.
                if (wynik == DialogResult.Abort)
                {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd", czynnosc.Blad);
                }
                if (wynik == DialogResult.OK)
                {
                    dataset = (DSUzgadnianie)czynnosc.Wynik;
                }
            }

            return dataset;
        }

        /// <summary>
        /// Returns false at the first unticked row; an empty register table gives true.
        /// </summary>
        private bool CzyWszystkieRejestryWybrane()
        {
            bool wynik = true;
            foreach (var row in dsUzgadnianie.FKRejestry)
            {
                if (!row.CustWybor)
                {
                    wynik = false;
                    break;
                }
            }

            return wynik;
        }


        /// <summary>
        /// Ticks all rows unless all are already ticked, in which case it unticks them. For
        /// example, with 2 of 3 ticked, all 3 become ticked. Refresh repaints the header glyph as
        /// well.
        /// </summary>
        private void ZaznaczOdznaczWszystkieRejestry()
        {
            var nowaWartoscWyboru = !CzyWszystkieRejestryWybrane();

            foreach (var row in dsUzgadnianie.FKRejestry)
            {
                row.CustWybor = nowaWartoscWyboru;
            }

            dgRejestry.Refresh();
        }

        private void FrmUzgodnienieZbiorowkiIRejestrow_Load(object sender, EventArgs e)
        {
            try
            {
                OdswiezOkresy();
                OdswiezRejestry();
                OdswiezWzorce();

                // Picks the latest period whose month is no later than one month before the
                // current month, so the month in progress and any later months are skipped.
                var wybranyOkres = dsWartDomyslne.FKOkresySprawozdawcze
                    .Select(okres => new { okres = okres, rokMiesiac = new RokMiesiac(okres.Rok, okres.Mies) })
                    .Where(a => a.rokMiesiac <= RokMiesiac.Biezacy.DodajMiesiace(-1)) //Odrzucamy okresy, które jeszcze się nie zakończyły
                    .OrderByDescending(a => a.rokMiesiac)
                    .Select(a => a.okres)
                    .FirstOrDefault();
                
                // The combo is set by index, so the loop finds the position of the chosen row in
                // the table by comparing row references.
                if(wybranyOkres != null)
                {
                    //Odnajdywanie wybranego okresu
                    for (int i = 0; i < dsWartDomyslne.FKOkresySprawozdawcze.Count; i++)
                    {
                        if (dsWartDomyslne.FKOkresySprawozdawcze[i] == wybranyOkres)
                        {
                            cmbMiesiac.SelectedIndex = i;
                            break;
                        }
                    }
                }
                else
                {
                    //Jeżeli żadnego okresu sprawozdawczego nie odnaleziono, wybierz ostatni z listy
                    cmbMiesiac.SelectedIndex=dsWartDomyslne.FKOkresySprawozdawcze.Count - 1;
                }
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorWLoad(ex);
            }
        }

        private void cmbWzorzecKartoteki_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                string symbolWzorca = null;
                bool czyWzorzecPlatn_a = false;
                // The value has the form "P|symbol" or "G|symbol": "P|ABC" gives czyWzorzecPlatn_a
                // = true and the symbol "ABC". With no value, null and false are passed.
                if (cmbWzorzecKartoteki.SelectedValue != null)
                {
                    var wart = cmbWzorzecKartoteki.SelectedValue.ToString().Split(new char[] { '|' });
                    czyWzorzecPlatn_a = wart[0] == "P";
                    symbolWzorca = wart[1];
                }
                var wzorzecDlaWyszukiwania = cZarzadzanie.DajWzorzecWydrukowEwVAT(symbolWzorca, RodzajEwVAT, czyWzorzecPlatn_a);

                var wybranyWzorzec = cZarzadzanie.WyszukajWzorzecWydrukowEwVATUzgadnianie(wzorzecDlaWyszukiwania, true, RodzajEwVAT, this);

                OdswiezWzorce(); //Wymagane nawet jeżeli nie wybrano wzorca, ponieważ tabela w dataset zawiera wzorce z bazy lokalnej, a użytkownik mógł pobrać wzorce z drugiej bazy, które będą niezbędne przy wyborze wzorcem kartoteki
                
                // If the search dialog returns no template, the one that was selected before is
                // put back, because OdswiezWzorce reloaded the list.
                wybranyWzorzec = wybranyWzorzec ?? wzorzecDlaWyszukiwania;
                if (wybranyWzorzec != null)
                {
                    // This rebuilds the same "P|" or "G|" value key that is split above: an empty
                    // operat gives "G".
                    string operat = string.IsNullOrEmpty(wybranyWzorzec.operat) ? "G" : "P";
                    cmbWzorzecKartoteki.SelectedValue = operat + "|" + wybranyWzorzec.wzrVatSymb;
                }
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca", "Wybór wzorca", ex);
            }
        }

        private void dgRejestry_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Only the header cell of the selection column gets a glyph, and its state is
            // recomputed from all rows each time it is painted.
            if (e.Row == 0)
            {
                if (dgRejestry.Cols[e.Col] == kolumnaWyborRejestru)
                {
                    if (CzyWszystkieRejestryWybrane())
                        e.Image = dgRejestry.Glyphs[GlyphEnum.Checked];
                    else
                        e.Image = dgRejestry.Glyphs[GlyphEnum.Unchecked];
                }
            }
        }

        private void dgRejestry_Click(object sender, EventArgs e)
        {
            // Clicks outside the header cell of the selection column are left to the grid's own
            // editing, because AllowEditing is on.
            var hitTest = dgRejestry.HitTest();
            if (hitTest.Row == 0)
            {
                if (dgRejestry.Cols[hitTest.Column] == kolumnaWyborRejestru)
                {
                    ZaznaczOdznaczWszystkieRejestry();
                }
            }
        }

        private void btnPokaz_Click(object sender, EventArgs e)
        {
            try
            {
                // Errors from reading the selections or from fetching are shown here, and the form
                // stays open.
                PobierzIPokazDane();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd", "Błąd", ex);
            }

        }

        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            try
            {
                using (var rpt = new RptUzgadnianie(upr, okres))
                {
                    // The print parameters dialog comes first; if it is declined, nothing is
                    // fetched or printed.
                    var opcjeWydrukuDecyzja = rpt.PokazWyborParametrow(this);
                    if (opcjeWydrukuDecyzja)
                    {
                        if (!pobranoDane)
                            PobierzIPokazDane();
                        // Still false after a fetch means it was cancelled or failed, so printing
                        // stops quietly.
                        if (!pobranoDane)
                            return;

                        DSWartosciDomyslne.FKOkresySprawozdawczeRow okresRow = (DSWartosciDomyslne.FKOkresySprawozdawczeRow)((DataRowView)bdsMiesiac.Current).Row;
                        var miesiac = new RokMiesiac(okresRow.Rok, okresRow.Mies);

                        DSWzorceWydrukowEwVATUzgadnianie.FKVATWzorceRow wzorcoweRow = (DSWzorceWydrukowEwVATUzgadnianie.FKVATWzorceRow)((DataRowView)bdsWzorzec.Current).Row;
                        var wzorzec = FKVATWzorce.DajObiekt(wzorcoweRow.OkresO, wzorcoweRow.Operat, wzorcoweRow.WzrVatSymb, wzorcoweRow.WzrVatRodz);

                        // The rows and the two filter options come from the grid control, while
                        // the month and template are read again from the current selections.
                        rpt.PokazWydruk(miesiac, wzorzec, ucSiatkaUzgadnianieZbiorowki1.CzyPokazacTylkoNiezgodneRejestry, ucSiatkaUzgadnianieZbiorowki1.CzyPokazacDowody, ucSiatkaUzgadnianieZbiorowki1.Dane, this);
                    }
                }
            }
            catch (Exception ex)
            {

                OknaDialogowe.ErrorSzablon("Wystąpił błąd", "Błąd", ex);
            }
        }


    }
}
