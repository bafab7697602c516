/*
 * A dialog for choosing, for each field of one tax form, which VAT summary total feeds it: a
 * summary template, a total within it and optionally one rate line. On load, the summary
 * templates, totals and rate lines for the period go into dsSumyZbiorcze first. Then the form's
 * field definitions go into ds, which the grid shows through bds. The three unbound grid columns
 * are worked out in GetUnboundValue from each row plus key lookups in dsSumyZbiorcze. Clicking a
 * value cell opens a picker that writes the choice back into the row, and changing the template
 * combo clears or keeps those choices. OK converts every row and hands them to the controller to
 * save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;
using Infra.Standardy;

namespace Infra.NFK.FormularzePodatkowe
{
    public class FrmFKFormularzePodatkowePozDef : Form
    {
        /// <summary>
        /// Names of the unbound grid columns, found by name through dgMain.Cols[...] in the
        /// constructor, the hit test and GetUnboundValue.
        /// </summary>
        private string KolumnaUnbTypWartosci = "UnbTypWartosci";
        private string KolumnaUnbRdWartosci = "UnbRdWartosci";
        private string KolumnaUnbWartosc = "UnbWartosc";

        /// <summary>
        /// Style given to the value column so its cells look like hyperlinks: the grid's normal
        /// style, underlined and in the link colour.
        /// </summary>
        private CellStyle kolumnaWartoscCellStyle;

        private Uprawnienia upr;
        private CntrlFormularzePodatkowe cntrl;
        /// <summary>
        /// Built in the constructor from the same permissions and period. It loads the summary data
        /// and is passed on to the picker dialog.
        /// </summary>
        private CntrlZarzadzanieRaportami cZarzadzanie;
        /// <summary>
        /// The form whose field definitions are edited. Its symbol, year and template number select
        /// the rows loaded into ds.
        /// </summary>
        private XSlFormularzePodatkowe formularz;
        private XOkresy okres;

        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Button btnAnuluj;
        private Button btnOK;
        private Panel panel3;
        private TextBox txtFormularz;
        private Label label1;
        private InfraFlexGrid dgMain;
        private InfraFormExtender infraFormExtender1;
        private BindingSource bds;
        private DSFKFormularzePodatkowePozDef ds;
        private Label label2;
        private DSSumyZbiorczeVATWybor dsSumyZbiorcze;
        private Label label3;
        private InfraC1Combo cmbWzorzecSumy;
        private BindingSource bdsWzorzecSumy;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="upr">Uprawnienia użytkownika</param>
        /// <param name="cntrl">ControlerController dla danych formularzy podatkowych</param>
        /// <param name="formularz">Formularz podatkowy dla ktorego maja być modyfikowane pola</param>
        /// <param name="okres">Okreś w którym ma być zdefiniowany płns</param>
        public FrmFKFormularzePodatkowePozDef(Uprawnienia upr,
                                              CntrlFormularzePodatkowe cntrl,
                                              XSlFormularzePodatkowe formularz,
                                              XOkresy okres)
        {
            // Must run before the lines below, because it creates dgMain, whose Styles and Cols
            // collections they use.
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
            this.formularz = formularz;
            cZarzadzanie = new CntrlZarzadzanieRaportami(upr, okres);

            //kolumna z wartościami haslinkowymi
            kolumnaWartoscCellStyle = dgMain.Styles.Add("Wartosc", dgMain.Styles.Normal);
            // A new Font built from the existing one keeps its family and size and adds only the
            // underline.
            kolumnaWartoscCellStyle.Font = new Font(kolumnaWartoscCellStyle.Font, FontStyle.Underline);
            // The LinkLabel is made only to read the default hyperlink colour, so the cells match
            // standard links.
            LinkLabel hlink = new LinkLabel();
            kolumnaWartoscCellStyle.ForeColor = hlink.LinkColor;
            dgMain.Cols[KolumnaUnbWartosc].Style = kolumnaWartoscCellStyle;


            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>
        /// Odczyt danych o definicji pozycji formularza podatkowego dla wiersza siatki wynikowej
        /// </summary>
        /// <param name="gridRow">Kument wiersza w siatce</param>
        /// <returns>Dane wiersza Odczytane z siatki</returns>
        private DSFKFormularzePodatkowePozDef.FKFormularzePodatkowePozDefRow DajDaneZWierszaSiatki(int gridRow)
        {
            // Gives back null for a header row, an index past the end, or a grid row not bound to
            // a DataRowView, so callers must check for null.
            DSFKFormularzePodatkowePozDef.FKFormularzePodatkowePozDefRow retVal = null;

            // Rows below Rows.Fixed are header rows; InitializeComponent sets Rows.Fixed to 2, so
            // the first data row is index 2.
            if ((gridRow >= dgMain.Rows.Fixed) && (gridRow < dgMain.Rows.Count))
            {
                DataRowView rw = dgMain.Rows[gridRow].DataSource as DataRowView;
                if (rw != null)
                {
                    retVal = (DSFKFormularzePodatkowePozDef.FKFormularzePodatkowePozDefRow)rw.Row;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Odświerzenie danych do siatki z definicjami poszczególnych pól formularza
        /// </summary>
        private void OdswiezDanePolaFormularza()
        {
            // Drawing is switched off during the reload. The earlier setting is put back after the
            // try/catch, so it is restored even when loading fails.
            bool bRedraw = dgMain.Redraw;
            dgMain.Redraw = false;
            try
            {
                // The grid position is saved against the NazwaPola column before the table is
                // emptied, and restored once the refill is done.
                PozycjaSiatki ps = dgMain._DajPozycjeSiatki(ds.FKFormularzePodatkowePozDef.NazwaPolaColumn.ColumnName);
                ds.FKFormularzePodatkowePozDef.Clear();
                // The table is emptied and then filled by the controller for this period and form.
                // rok and numerWzoru are nullable, and reading .Value when one is null throws
                // InvalidOperationException, which the catch below reports.
                cntrl.DajDanePolaFormularza(okres.okresO, formularz.symbDeklaracji, formularz.rok.Value, formularz.numerWzoru.Value, ds);

                dgMain._PrzywrocPozycjeSiatki(ps);
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy pobieraniu danych o polach formularza", "Błąd", ex);
            }
            dgMain.Redraw = bRedraw;
        }

        /// <summary>
        /// Odświerzenie danych do siatki z sumami zbiorczymi
        /// </summary>
        private void OdswiezDaneSumyZbiorcze()
        {
            try
            {
                // All three tables are emptied before the reload. GetUnboundValue and
                // DajUzyteWzorceSumZbiorczychWPozycjach look rows up in them by composite key.
                dsSumyZbiorcze.FKRejVatSumyStawki.Clear();
                dsSumyZbiorcze.FKVatSumy.Clear();
                dsSumyZbiorcze.FKVatSumyWzorzec.Clear();
                cZarzadzanie.DajVatSumyDSWybor(okres.okresO, dsSumyZbiorcze);
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy pobieraniu danych o sumach zbiorczych", "Błąd", ex);
            }
        }

        /// <summary>
        /// Odushiezenei informacji dotycach wybranego wzorca sumy zbiorczej
        /// Uaktuanienie wyboru na kombo boksie
        /// </summary>
        private void OdswiezSymbolWzorcaSumyZbiorczej()
        {
            // The combo is set only when the rows with summary-total values point at exactly one
            // template. With none, or with two or more, the combo stays as it is.
            FKVatSumyWzorzec[] wzorce = DajUzyteWzorceSumZbiorczychWPozycjach();
            if (wzorce.Length == 1)
            {
                var wzorzecSumy = wzorce[0];
                // Each item of bdsWzorzecSumy is turned into its template row. The combo is bound
                // to that binding source, so a position in this list is also the combo's index.
                var lista = from object d in bdsWzorzecSumy select DajWzorzecSumyZBDS(d);
                int indexWzorca = lista.FirstIndexOf(wzorzec =>
                                   (wzorzec.RokObOd == wzorzecSumy.rokObOd.Value)
                                   && (wzorzec.McObOd == wzorzecSumy.mcObOd.Value)
                                   && (wzorzec.WzorzecSumyVat == wzorzecSumy.wzorzecSumyVat));

                // When the index moves the binding source's current item, CurrentChanged runs. It
                // finds the current item equal to the single used template, so no row is cleared
                // and no question is asked.
                if (indexWzorca >= 0)
                {
                    cmbWzorzecSumy.SelectedIndex = indexWzorca;
                }
            }
        }

        /// <summary>
        /// Czy myszka jest nad komórką z wartością w definicji pozycji formularza
        /// </summary>
        /// <returns></returns>
        private bool CzyMyszNadKomorkaWartosci()
        {
            bool retVal = false;
            // A HitTest call with no arguments tests where the pointer is now. The same check
            // drives both the hand cursor and the click.
            HitTestInfo hti = dgMain.HitTest();
            if ((hti.Type == HitTestTypeEnum.Cell) && (dgMain.Cols[hti.Column].Name == KolumnaUnbWartosc)
                && (hti.Row >= dgMain.Rows.Fixed) && (hti.Row < dgMain.Rows.Count))
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Ustalenie wartości dla pola w okmnie
        /// </summary>
        /// <param name="dane">Dane dla ktorych ma być ustalona wartość</param>
        private void UstalWartoscDlaPolaPrzezOkno(DSFKFormularzePodatkowePozDef.FKFormularzePodatkowePozDefRow dane)
        {
            try
            {
                // A type that cannot be parsed is swallowed here and leaves typ null, which ends
                // in the "unknown type" message below.
                TypWartosciPozDefEnum? typ = null;
                try
                {
                    typ = TypWartosciPozDefEnumParser.Parse(dane.TypWartosci);
                }
                catch { }

                // Only the summary-total value type can be set through a dialog.
                if ((typ != null) && (TypWartosciPozDefEnum.SumaZbiorcza == typ))
                {
                    using (FrmSumyZbiorczeVATWybor frm = new FrmSumyZbiorczeVATWybor(upr, cZarzadzanie, okres))
                    {
                        // The template chosen in the combo, if any. It is rebuilt as a business
                        // object from the binding source's current row.
                        FKVatSumyWzorzec selekcjaWzorzecSumy = null;
                        if (cmbWzorzecSumy.SelectedIndex >= 0)
                        {
                            DSSumyZbiorczeVATWybor.FKVatSumyWzorzecRow wz = DajWzorzecSumyZBDS(bdsWzorzecSumy.Current);
                            selekcjaWzorzecSumy = FKVatSumyWzorzec.DajObiekt((int)wz.OkresO, (int)wz.RokObOd, (int)wz.McObOd, wz.WzorzecSumyVat);
                        }

                        //Ustawienie aktualnych wartości w oknie
                        if (!(dane.IsWzorzecSumyVatNull() || dane.IsRokObOdNull() || dane.IsMcObOdNull()))
                        {
                            FKVatSumyWzorzec wzorzecSumy = FKVatSumyWzorzec
                                .DajObiekt((int)dane.OkresO, (int)dane.RokObOd, (int)dane.McObOd, dane.WzorzecSumyVat);
                            frm.WybranyWzorzec = wzorzecSumy;

                            // When the row already uses the template chosen in the combo, the
                            // picker may not switch templates. This keeps every row on the combo's
                            // template.
                            if ((selekcjaWzorzecSumy != null) && (wzorzecSumy.rokObOd.Value == selekcjaWzorzecSumy.rokObOd.Value)
                                && (wzorzecSumy.mcObOd.Value == selekcjaWzorzecSumy.mcObOd.Value)
                                && (wzorzecSumy.wzorzecSumyVat == selekcjaWzorzecSumy.wzorzecSumyVat))
                            {
                                frm.PozwalajNaZmianeWzorca = false;
                            }

                            if (!(dane.IsSySumyVatNull()))
                            {
                                FKVatSumy sumaVatStawki = FKVatSumy
                                    .DajObiekt((int)dane.OkresO, (int)dane.RokObOd, (int)dane.McObOd, dane.WzorzecSumyVat, dane.SySumyVat);
                                frm.WybranaSuma = sumaVatStawki;

                                if (!(dane.IsLpSumyWgStawekNull()))
                                {
                                    FKRejVatSumyStawki stawkaVat = FKRejVatSumyStawki
                                        .DajObiekt((int)dane.OkresO, (int)dane.RokObOd, (int)dane.McObOd, dane.WzorzecSumyVat, dane.SySumyVat, (int)dane.LpSumyWgStawek);
                                    frm.WybranaStawka = stawkaVat;
                                }
                            }
                        }
                        else if (selekcjaWzorzecSumy != null)
                        {
                            frm.WybranyWzorzec = selekcjaWzorzecSumy;
                            frm.PozwalajNaZmianeWzorca = false;
                        }

                        DialogResult wyn = frm.ShowDialog();
                        // Cancel leaves the row untouched. OK copies the picker's choice into the
                        // row, clearing any deeper level the picker left empty.
                        if (wyn == DialogResult.OK)
                        {
                            if (frm.WybranyWzorzec != null)
                            {
                                // Example: the picker gives back a template and a total but no
                                // rate line. The row then gets year, month, template and total,
                                // and LpSumyWgStawek is set to null. With no template at all, all
                                // five columns become null.
                                dane.RokObOd = (short)frm.WybranyWzorzec.rokObOd.Value;
                                dane.McObOd = (short)frm.WybranyWzorzec.mcObOd.Value;
                                dane.WzorzecSumyVat = frm.WybranyWzorzec.wzorzecSumyVat;
                                if (frm.WybranaSuma != null)
                                {
                                    dane.SySumyVat = frm.WybranaSuma.sySumyVat;
                                    if (frm.WybranaStawka != null)
                                    {
                                        dane.LpSumyWgStawek = (short)frm.WybranaStawka.lpSumyWgStawek.Value;
                                    }
                                    else
                                    {
                                        dane.SetLpSumyWgStawekNull();
                                    }
                                }
                                else
                                {
                                    dane.SetSySumyVatNull();
                                    dane.SetLpSumyWgStawekNull();
                                }
                            }
                            else
                            {
                                dane.SetRokObOdNull();
                                dane.SetMcObOdNull();
                                dane.SetWzorzecSumyVatNull();
                                dane.SetSySumyVatNull();
                                dane.SetLpSumyWgStawekNull();
                            }
                            // Run again because this row's template may now be the only one in
                            // use, or may no longer be.
                            OdswiezSymbolWzorcaSumyZbiorczej();
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Nie można ustalić wartości - nieznany typ wartości");
                }
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił bład przy ustalaniu wartości dla pola", "Błąd", ex);
            }
        }

        /// <summary>
        /// Danie danych o wzorcu sumu zbiorczej znajdująceych się w źródłowym DS
        /// </summary>
        /// <param name="obiekt">Obiket ze źródla danych</param>
        /// <returns>Dane wzorze sumy zbiorczej</returns>
        private DSSumyZbiorczeVATWybor.FKVatSumyWzorzecRow DajWzorzecSumyZBDS(object obiekt)
        {
            // Gives back null for anything that is not a DataRowView. This includes a null Current
            // when the template list is empty.
            DSSumyZbiorczeVATWybor.FKVatSumyWzorzecRow retVal = null;

            DataRowView rw = obiekt as DataRowView;
            if (rw != null)
            {
                retVal = (DSSumyZbiorczeVATWybor.FKVatSumyWzorzecRow)rw.Row;
            }

            return retVal;
        }

        /// <summary>
        /// Ustalenie informacji, ktore wzorce sum zbiorczych są używane w definicji 
        /// </summary>
        /// <returns>Lista wzorców sum zbiorczych</returns>
        private FKVatSumyWzorzec[] DajUzyteWzorceSumZbiorczychWPozycjach()
        {
            // Collects the distinct template rows used by summary-total rows. A row counts only if
            // its type parses, and it has template, year and month set and found in
            // dsSumyZbiorcze.
            List<DSSumyZbiorczeVATWybor.FKVatSumyWzorzecRow> listaWzorcow = new List<DSSumyZbiorczeVATWybor.FKVatSumyWzorzecRow>();
            foreach (DSFKFormularzePodatkowePozDef.FKFormularzePodatkowePozDefRow rw in ds.FKFormularzePodatkowePozDef)
            {
                TypWartosciPozDefEnum? typ = null;
                try
                {
                    typ = TypWartosciPozDefEnumParser.Parse(rw.TypWartosci);
                }
                catch { }

                if ((typ != null) && (TypWartosciPozDefEnum.SumaZbiorcza == typ)
                     && !(rw.IsWzorzecSumyVatNull() || rw.IsRokObOdNull() || rw.IsMcObOdNull()))
                {
                    // A row whose key has no match in the loaded templates is skipped, so it does
                    // not count as a used template.
                    DSSumyZbiorczeVATWybor.FKVatSumyWzorzecRow wz =
                        dsSumyZbiorcze.FKVatSumyWzorzec.FindByOkresORokObOdMcObOdWzorzecSumyVat(
                            rw.OkresO, rw.RokObOd, rw.McObOd, rw.WzorzecSumyVat);

                    // Contains compares DataRow instances, and two field rows using the same key
                    // find the same template row. Example: field rows on templates A, A and B give
                    // an array of two.
                    if ((wz != null) && !listaWzorcow.Contains(wz))
                    {
                        listaWzorcow.Add(wz);
                    }
                }
            }

            return listaWzorcow.Select(w => FKVatSumyWzorzec.DataRow2FKVatSumyWzorzec(w)).ToArray();
        }

        /// <summary>
        /// Wyczyszczenie sum zbiorczych we wszysktich wierszach
        /// </summary>
        private void WyczyscSumyZbiorczeWDefinicjiPozycji()
        {
            // Every summary-total row loses all five reference columns, whatever template it
            // pointed at. Rows of other types, or rows whose type cannot be parsed, are left as
            // they are.
            foreach (DSFKFormularzePodatkowePozDef.FKFormularzePodatkowePozDefRow rw in ds.FKFormularzePodatkowePozDef)
            {
                TypWartosciPozDefEnum? typ = null;
                try
                {
                    typ = TypWartosciPozDefEnumParser.Parse(rw.TypWartosci);
                }
                catch { }

                if ((typ != null) && (TypWartosciPozDefEnum.SumaZbiorcza == typ))
                {
                    rw.SetRokObOdNull();
                    rw.SetMcObOdNull();
                    rw.SetWzorzecSumyVatNull();
                    rw.SetSySumyVatNull();
                    rw.SetLpSumyWgStawekNull();
                }
            }
        }

        /// <summary>
        /// Zdarzenie załadowania formularza
        /// </summary>
        private void FrmFKFormularzePodatkowePozDef_Load(object sender, EventArgs e)
        {
            try
            {
                string opisFormularza = CntrlFormularzePodatkowe.DajOpisFormularza(formularz, true);
                txtFormularz.Text = opisFormularza;

                //sumy zbiorcze
                OdswiezDaneSumyZbiorcze();

                //pola formluarza
                OdswiezDanePolaFormularza();
                // Syncing the combo needs both data sets loaded, so it comes last.
                OdswiezSymbolWzorcaSumyZbiorczej();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy inicjalizacji danych do okna", "Błąd", ex);
            }
        }

        /// <summary>
        /// Pobieranie wartości niezwiazanych w siatce wynikowej
        /// </summary>
        private void dgMain_GetUnboundValue(object sender, UnboundValueEventArgs e)
        {
            // Fixed columns and indexes out of range get no value. Header rows are skipped because
            // DajDaneZWierszaSiatki gives back null for them.
            if ((e.Col >= dgMain.Cols.Fixed) && (e.Col < dgMain.Cols.Count))
            {
                string nazwaKolumny = dgMain.Cols[e.Col].Name;
                DSFKFormularzePodatkowePozDef
                    .FKFormularzePodatkowePozDefRow danePolaFormularza = DajDaneZWierszaSiatki(e.Row);
                if (danePolaFormularza != null)
                {
                    TypWartosciPozDefEnum? typ = null;
                    try
                    {
                        typ = TypWartosciPozDefEnumParser.Parse(danePolaFormularza.TypWartosci);
                    }
                    catch { }

                    // The type column shows the description of the parsed enum, or the raw stored
                    // text when it cannot be parsed.
                    if (nazwaKolumny == KolumnaUnbTypWartosci)
                    {
                        if (typ != null)
                        {
                            e.Value = TypWartosciPozDefEnumRozszerzenia.DajOpis(typ.Value);
                        }
                        else
                        {
                            e.Value = danePolaFormularza.TypWartosci;
                        }

                    }
                    else if (nazwaKolumny == KolumnaUnbRdWartosci)
                    {
                        RdWartosciPozDefEnum? rodzaj = null;
                        try
                        {
                            // A kind that cannot be parsed falls back to the raw stored text, just
                            // as the type does.
                            rodzaj = RdWartosciPozDefEnumParser.Parse(danePolaFormularza.RdWartosci);
                        }
                        catch { }

                        if (rodzaj != null)
                        {
                            e.Value = RdWartosciPozDefEnumRozszerzenia.DajOpis(rodzaj.Value);
                        }
                        else
                        {
                            e.Value = danePolaFormularza.RdWartosci;
                        }
                    }
                    else if (nazwaKolumny == KolumnaUnbWartosc)
                    {
                        if ((typ != null) && (TypWartosciPozDefEnum.SumaZbiorcza == typ))
                        {
                            // Text is built only when template, year, month and total are all set;
                            // otherwise the cell asks the user to set a value. A rate line on its
                            // own is not needed.
                            if (!(danePolaFormularza.IsWzorzecSumyVatNull() || danePolaFormularza.IsRokObOdNull()
                                || danePolaFormularza.IsMcObOdNull() || danePolaFormularza.IsSySumyVatNull()))
                            {
                                string wartosc;
                                // The template symbol is added only when the combo has nothing
                                // selected, because a selected combo already shows which template
                                // is used.
                                if (cmbWzorzecSumy.SelectedIndex < 0)
                                {
                                    wartosc = danePolaFormularza.WzorzecSumyVat + " - " + danePolaFormularza.SySumyVat;
                                }
                                else
                                {
                                    wartosc = danePolaFormularza.SySumyVat;
                                }

                                // Example: template W1, total S2, no combo selection and no rate
                                // line. If the total is found with name N, the cell reads "W1 - S2
                                // N". With a rate line it reads "W1 - S2 - stawki: …". Any failed
                                // lookup replaces the whole text with the error message.
                                if (danePolaFormularza.IsLpSumyWgStawekNull())
                                {
                                    DSSumyZbiorczeVATWybor.FKVatSumyRow suma = dsSumyZbiorcze.FKVatSumy
                                        .FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVat(
                                        danePolaFormularza.OkresO, danePolaFormularza.RokObOd, danePolaFormularza.McObOd,
                                        danePolaFormularza.WzorzecSumyVat, danePolaFormularza.SySumyVat);
                                    if (suma == null)
                                    {
                                        wartosc = "Błędna wartość - wymaga poprawy";
                                    }
                                    else
                                    {
                                        wartosc += " " + suma.NzSumy;
                                    }
                                }
                                else
                                {
                                    DSSumyZbiorczeVATWybor.FKRejVatSumyStawkiRow stawka =
                                        dsSumyZbiorcze.FKRejVatSumyStawki.FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVatLpSumyWgStawek(
                                        danePolaFormularza.OkresO, danePolaFormularza.RokObOd, danePolaFormularza.McObOd,
                                        danePolaFormularza.WzorzecSumyVat, danePolaFormularza.SySumyVat, danePolaFormularza.LpSumyWgStawek);
                                    if (stawka == null)
                                    {
                                        wartosc = "Błędna wartość - wymaga poprawy";
                                    }
                                    else
                                    {
                                        wartosc += " - stawki: " + stawka.CustWybraneStawki;
                                    }
                                }
                                e.Value = wartosc;
                            }
                            else
                            {
                                e.Value = "Ustal wartość";
                            }
                        }
                        else
                        {
                            e.Value = "*Nieznany typ wartości*";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zdarzeninie zmiany kursora nad siatka.
        /// gdy uzytkownik najedzie na komórkę wyświetlaną jako hyperlink kursor myszy zostaje zmieniony
        /// </summary>
        private void dgMain_MouseEnter(object sender, EventArgs e)
        {
            // Uses the move handler so the cursor is right as soon as the pointer enters. That
            // handler does not read its event arguments, so passing null is fine.
            dgMain_MouseMove(sender, null);
        }

        /// <summary>
        /// Zdarzenie wyjścia kursora z siatki
        /// </summary>
        private void dgMain_MouseLeave(object sender, EventArgs e)
        {
            dgMain.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Zdarzenie posuwania kursora nad siatką
        /// </summary>
        private void dgMain_MouseMove(object sender, MouseEventArgs e)
        {
            Cursor currentCursor;
            if (CzyMyszNadKomorkaWartosci())
            {
                currentCursor = Cursors.Hand;
            }
            else
            {
                currentCursor = Cursors.Default;
            }

            // The cursor is set only when it changes, so moving within the same kind of cell does
            // not set it again and again.
            if (dgMain.Cursor != currentCursor)
            {
                dgMain.Cursor = currentCursor;
            }
        }

        /// <summary>
        /// Zdarzenie kliknięcia na siatce
        /// Umozliwiajace wybor wartości dla pola
        /// </summary>
        private void dgMain_Click(object sender, EventArgs e)
        {
            // Uses the same hit test as the cursor, so only a value cell in a data row opens the
            // picker.
            if (CzyMyszNadKomorkaWartosci())
            {
                HitTestInfo hti = dgMain.HitTest();
                DSFKFormularzePodatkowePozDef.FKFormularzePodatkowePozDefRow rw = DajDaneZWierszaSiatki(hti.Row);

                UstalWartoscDlaPolaPrzezOkno(rw);
            }
        }

        /// <summary>
        /// Zmiana wskazania wybranego wzorca sumy zbiorczej
        /// sprawdzenie czy wzorzec zostal użyty w definicji
        /// usuniecie sum zbiorczych powiazanych z innymi wzorcami sum zbiorczych
        /// </summary>
        private void bdsWzorzecSumy_CurrentChanged(object sender, EventArgs e)
        {
            // Current is null when the template list is empty, and then nothing is checked.
            DSSumyZbiorczeVATWybor.FKVatSumyWzorzecRow current = DajWzorzecSumyZBDS(bdsWzorzecSumy.Current);
            if (current != null)
            {
                //wzorce uzyte w pozycjach
                var uzyteWzorce = DajUzyteWzorceSumZbiorczychWPozycjach();
                // Two or more used templates are cleared without asking. Exactly one, if it
                // differs from the new choice, needs the user's consent. None needs no action.
                if (uzyteWzorce.Length > 1)
                {
                    //różne wzorce -> czyszczenie pozycji
                    WyczyscSumyZbiorczeWDefinicjiPozycji();
                }
                else if (uzyteWzorce.Length == 1)
                {
                    FKVatSumyWzorzec wzorzecWPozycji = uzyteWzorce[0];
                    if ((wzorzecWPozycji.rokObOd.Value != current.RokObOd)
                        || (wzorzecWPozycji.mcObOd.Value != current.McObOd)
                        || (wzorzecWPozycji.wzorzecSumyVat != current.WzorzecSumyVat))
                    {
                        if (MessageBox.Show("W definicji pól formularza wykorzystano inny wzorzec sumy zborczej VAT. Zmiana wzorca spowoduje wyczyszczenie wartości. Kontynuować?",
                            "Zmiana wzorca sum zbiorczych", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                        {
                            WyczyscSumyZbiorczeWDefinicjiPozycji();
                        }
                        else
                        {
                            //stary wzorzec ma być używany nadal
                            int indexWzorca = (from object d in bdsWzorzecSumy select DajWzorzecSumyZBDS(d))
                                   .FirstIndexOf(wzorzec =>
                                                     (wzorzec.RokObOd == wzorzecWPozycji.rokObOd.Value)
                                                     && (wzorzec.McObOd == wzorzecWPozycji.mcObOd.Value)
                                                     && (wzorzec.WzorzecSumyVat == wzorzecWPozycji.wzorzecSumyVat));
                            if(indexWzorca >= 0)
                            {
                                //operacja wykonywana asynchronicznie
                                this.BeginInvoke(new Action(()=>{bdsWzorzecSumy.Position = indexWzorca;}));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zdarzenie kliknięcia na buttonie OK
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Every row in the table is converted, whatever its type, and passed to the controller
            // to save. DialogResult is set and the form closed only after the save call returns.
            FKFormularzePodatkowePozDef[] defs = ds.FKFormularzePodatkowePozDef
                                                  .Select(pozDefRow => FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(pozDefRow))
                                                  .ToArray();
            cntrl.ZapiszDefinicjePozycjiFormularza(formularz, defs);
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Setting Rows.Fixed to 2 gives the two header rows that the range checks allow for. bds
        /// binds the grid to the field-definition table. The combo shows ExprSymbolNazwa from
        /// bdsWzorzecSumy, whose CurrentChanged is wired to the template-change handler. Anuluj is
        /// the CancelButton with a Cancel result, so closing with it saves nothing, while OK closes
        /// only through its Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFKFormularzePodatkowePozDef));
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgMain = new Infra.Formy.InfraFlexGrid();
            this.bds = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new DSFKFormularzePodatkowePozDef();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cmbWzorzecSumy = new Infra.Formy.InfraC1Combo();
            this.bdsWzorzecSumy = new System.Windows.Forms.BindingSource(this.components);
            this.dsSumyZbiorcze = new Infra.NFK.ZarzadzanieRaportami.DSSumyZbiorczeVATWybor();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFormularz = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecSumy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecSumy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsSumyZbiorcze)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgMain);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(934, 556);
            this.panel1.TabIndex = 0;
            // 
            // dgMain
            // 
            this.dgMain.AutoSearchDelay = 5D;
            this.dgMain.ColumnInfo = resources.GetString("dgMain.ColumnInfo");
            this.dgMain.DataSource = this.bds;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgMain.Location = new System.Drawing.Point(0, 107);
            this.dgMain.Name = "dgMain";
            this.dgMain.OriginalFilter = "";
            this.dgMain.Rows.Count = 2;
            this.dgMain.Rows.DefaultSize = 17;
            this.dgMain.Rows.Fixed = 2;
            this.dgMain.Size = new System.Drawing.Size(934, 449);
            this.dgMain.StyleInfo = resources.GetString("dgMain.StyleInfo");
            this.dgMain.TabIndex = 1;
            this.dgMain.GetUnboundValue += new C1.Win.C1FlexGrid.UnboundValueEventHandler(this.dgMain_GetUnboundValue);
            this.dgMain.Click += new System.EventHandler(this.dgMain_Click);
            this.dgMain.MouseEnter += new System.EventHandler(this.dgMain_MouseEnter);
            this.dgMain.MouseLeave += new System.EventHandler(this.dgMain_MouseLeave);
            this.dgMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dgMain_MouseMove);
            // 
            // bds
            // 
            this.bds.DataMember = "FKFormularzePodatkowePozDef";
            this.bds.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSFKFormularzePodatkowePozDef";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cmbWzorzecSumy);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.txtFormularz);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(934, 107);
            this.panel3.TabIndex = 0;
            // 
            // cmbWzorzecSumy
            // 
            this.cmbWzorzecSumy._NazwaPola = "Wzorzec sumy zbiorczej";
            this.cmbWzorzecSumy._PierwszaWartosc = -1;
            this.cmbWzorzecSumy._Wymagane = true;
            this.cmbWzorzecSumy.AddItemSeparator = ';';
            this.cmbWzorzecSumy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbWzorzecSumy.Caption = "";
            this.cmbWzorzecSumy.CaptionHeight = 17;
            this.cmbWzorzecSumy.CaptionStyle = style1;
            this.cmbWzorzecSumy.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbWzorzecSumy.ColumnCaptionHeight = 17;
            this.cmbWzorzecSumy.ColumnFooterHeight = 17;
            this.cmbWzorzecSumy.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbWzorzecSumy.ContentHeight = 15;
            this.cmbWzorzecSumy.DataSource = this.bdsWzorzecSumy;
            this.cmbWzorzecSumy.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbWzorzecSumy.DisplayMember = "ExprSymbolNazwa";
            this.cmbWzorzecSumy.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbWzorzecSumy.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbWzorzecSumy.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWzorzecSumy.EditorHeight = 15;
            this.cmbWzorzecSumy.EvenRowStyle = style2;
            this.cmbWzorzecSumy.ExtendRightColumn = true;
            this.cmbWzorzecSumy.FooterStyle = style3;
            this.cmbWzorzecSumy.HeadingStyle = style4;
            this.cmbWzorzecSumy.HighLightRowStyle = style5;
            this.cmbWzorzecSumy.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWzorzecSumy.Images"))));
            this.cmbWzorzecSumy.ItemHeight = 15;
            this.cmbWzorzecSumy.KolumnaOpisu = null;
            this.cmbWzorzecSumy.KontrolkaOpisu = null;
            this.cmbWzorzecSumy.Location = new System.Drawing.Point(166, 68);
            this.cmbWzorzecSumy.MatchEntryTimeout = ((long)(2000));
            this.cmbWzorzecSumy.MaxDropDownItems = ((short)(20));
            this.cmbWzorzecSumy.MaxLength = 32767;
            this.cmbWzorzecSumy.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbWzorzecSumy.Name = "cmbWzorzecSumy";
            this.cmbWzorzecSumy.NullText = null;
            this.cmbWzorzecSumy.OddRowStyle = style6;
            this.cmbWzorzecSumy.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbWzorzecSumy.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWzorzecSumy.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbWzorzecSumy.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbWzorzecSumy.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbWzorzecSumy.SelectedStyle = style7;
            this.cmbWzorzecSumy.Size = new System.Drawing.Size(425, 21);
            this.cmbWzorzecSumy.Style = style8;
            this.cmbWzorzecSumy.TabIndex = 4;
            this.cmbWzorzecSumy.PropBag = resources.GetString("cmbWzorzecSumy.PropBag");
            // 
            // bdsWzorzecSumy
            // 
            this.bdsWzorzecSumy.DataMember = "FKVatSumyWzorzec";
            this.bdsWzorzecSumy.DataSource = this.dsSumyZbiorcze;
            this.bdsWzorzecSumy.CurrentChanged += new System.EventHandler(this.bdsWzorzecSumy_CurrentChanged);
            // 
            // dsSumyZbiorcze
            // 
            this.dsSumyZbiorcze.DataSetName = "DSSumyZbiorczeVATWybor";
            this.dsSumyZbiorcze.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(148, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Sumy zbiorcze według wzoru:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(276, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Wskaż źródlo danych dla poszczególnych pól formularza.";
            // 
            // txtFormularz
            // 
            this.txtFormularz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFormularz.Location = new System.Drawing.Point(166, 8);
            this.txtFormularz.Name = "txtFormularz";
            this.txtFormularz.ReadOnly = true;
            this.txtFormularz.Size = new System.Drawing.Size(745, 20);
            this.txtFormularz.TabIndex = 1;
            this.txtFormularz.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Formularz podatkowy:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.infraFormExtender1);
            this.panel2.Controls.Add(this.btnAnuluj);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 556);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(934, 36);
            this.panel2.TabIndex = 1;
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(41, 13);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 2;
            this.infraFormExtender1.TabStop = false;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Image = Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(847, 6);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 1;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = Infra.NFK.Properties.Resources.button_OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(766, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmFKFormularzePodatkowePozDef
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(934, 592);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFKFormularzePodatkowePozDef";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Definicja pól formularza podatkowego";
            this.Load += new System.EventHandler(this.FrmFKFormularzePodatkowePozDef_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecSumy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecSumy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsSumyZbiorcze)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
