/*
 * Lets the user edit one function's default VAT-register report parameters, either global or for
 * the current operator, held as an array of FKWartDomyslnePar records keyed by codes "100VAT01" to
 * "720VAT01". Load fills the period, template, ordering and document-selection lists through the
 * CntrlZarzadzanieRaportami controller, then copies any DaneWprowadzone into the controls. Period
 * changes all pass through UstawParametrOkres, which the blokadaZmianyOkresu flag shields from the
 * events its own combo moves raise. Many combo values take the form "P|symbol" for operator
 * entries or "G|symbol" for global ones, and the search buttons open controller dialogs and
 * reselect their result in that form. OK validates the form, rebuilds DaneWprowadzone from the
 * controls in a fixed order and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infra.Standardy;
using Infra.XInfra;
using Infra.Formy;
using Infra.Typy;
using Infra.Bezpieczenstwo;
using Infra.Narzedzia;
using System.Data.Common;
using System.Data;
using C1.Win.C1List;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Modal dialog whose result is read from DaneWprowadzone after DialogResult.OK; to prefill it,
    /// DaneWprowadzone must be set before the form loads, because only the Load handler reads it.
    /// </summary>
    public class FrmWartosciDomyslneEwVATDM : Form
    {
        #region Pola i właściwości

        /// <summary>
        /// Controller behind the data-backed lists, the search dialogs, the decoding of stored
        /// parameters and the templates of records to save.
        /// </summary>
        CntrlZarzadzanieRaportami cntrl;
        /// <summary>
        /// Only its Opis is read here, to name the operator in the window title.
        /// </summary>
        Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Function whose Kod is passed with every record to save, prefixes the ordering-function
        /// names and, with Opis, fills the window title.
        /// </summary>
        Infra.Typy.KodOpis funkcja;
        /// <summary>
        /// True when editing an operator's own parameters rather than global ones; passed to the
        /// controller's lookups and dialogs, and when true operator templates are loaded before the
        /// global ones.
        /// </summary>
        bool parametryOperatora;
        /// <summary>
        /// Re-entry guard, set while UstawParametrOkres moves one period combo, so the
        /// CurrentChanged that move raises returns at once instead of repeating the checks.
        /// </summary>
        bool blokadaZmianyOkresu;
        /// <summary>
        /// Period context that the constructor hands to CntrlXOkresy.ExtendForm.
        /// </summary>
        XOkresy okres;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Holds three StatusDokumentowEnum items; when saved, a checked item can stand for two
        /// statuses.
        /// </summary>
        private System.Windows.Forms.CheckedListBox lstStatusDokumentow;
        private Infra.Formy.InfraC1Combo cmbWzorzecPrezentacjiFaktury;
        /// <summary>
        /// Typed dataset whose FKOkresySprawozdawcze table backs both period binding sources; it is
        /// filled once, in Load.
        /// </summary>
        private DSWartosciDomyslneEwVAT dsWartDomyslne;
        private Infra.Formy.KomponentDoWalidacji walStatusDok;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label6;
        private Infra.Formy.InfraC1Combo cmbUporzadkowanieFaktury;
        private System.Windows.Forms.BindingSource bdsUporzadkowanieFaktury;
        private Infra.Formy.InfraC1Combo cmbWzorzecPrezentacjiRdRejestru;
        private System.Windows.Forms.Label label9;
        private Infra.Formy.InfraC1Combo cmbWzorzecPrezentacjiRejestry;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Expander whose collapsible part shows, in dgDefWybDok, the rows of the selected
        /// document-selection definition.
        /// </summary>
        private Infra.Formy.InfraExpanderPanel pnlWyborDokumentow;
        private Infra.Formy.InfraFlexGrid dgDefWybDok;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.RadioButton rbWyborDokWprowadzane;
        /// <summary>
        /// Item values have the form "P|symbol" or "G|symbol"; the current item drives the
        /// definition grid through bdsWyborDokSymb.
        /// </summary>
        private Infra.Formy.InfraC1Combo cmbWyborDokDef;
        private System.Windows.Forms.RadioButton rbWyborDokWgDef;
        private System.Windows.Forms.Label lblWyborDokumentowOpis;
        private Infra.Formy.InfraC1Combo cmbUporzadkowanieRdRejestru;
        private System.Windows.Forms.Label label8;
        private Infra.Formy.InfraC1Combo cmbUporzadkowanieRejestry;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.BindingSource bdsWzorecFaktury;
        private System.Windows.Forms.BindingSource bdsWzorzecRejestry;
        private System.Windows.Forms.BindingSource bdsWzorzecRdRejestrow;
        private System.Windows.Forms.BindingSource bdsUporzadkowanieRejestry;
        private System.Windows.Forms.BindingSource bdsUporzadkowanieRdRejestrow;
        /// <summary>
        /// Its CurrentChanged reloads dsWybDok with the definition of the newly current symbol.
        /// </summary>
        private System.Windows.Forms.BindingSource bdsWyborDokSymb;
        private System.Windows.Forms.BindingSource bdsWybDok;
        /// <summary>
        /// Holds the rows of one document-selection definition at a time and is cleared before each
        /// reload.
        /// </summary>
        private DSWybDok dsWybDok;
        private System.Windows.Forms.Panel panel6;
        /// <summary>
        /// Its items depend on the chosen period kind and are rebuilt by PrzygotujCmbWariantWydruku
        /// on every kind change.
        /// </summary>
        private Infra.Formy.InfraCombo cmbWariantWydruku;
        private System.Windows.Forms.Label label18;
        /// <summary>
        /// Month or quarter choice; shown only for the tax period kind, where it also picks the row
        /// filter of the start list.
        /// </summary>
        private Infra.Formy.InfraCombo cmbOkresOkres;
        private Infra.Formy.InfraCombo cmbOkresRodzaj;
        private System.Windows.Forms.RadioButton rbRejestryZakupu;
        private System.Windows.Forms.RadioButton rbRejestrySprzedazy;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox chkPrezentacjaSumZbiorczych;
        /// <summary>
        /// Validator attached to rbRejestryZakupu that fails unless one of the two register radio
        /// buttons is checked.
        /// </summary>
        private Infra.Formy.KomponentDoWalidacji walRejstrySR;
        /// <summary>
        /// One FKVATWzorce table shared by the three template combos, each seeing it through its
        /// own binding source filtered on WzrVatRodz.
        /// </summary>
        private DSWzorceWydrukowEwVAT dsWzorce;
        private System.Windows.Forms.Label lblOkresOd;
        /// <summary>
        /// Start-period source; its filter switches between month rows ('M') and quarter rows ('K')
        /// as the period kind and choice change.
        /// </summary>
        private System.Windows.Forms.BindingSource bdsOkresyMcOd;
        /// <summary>
        /// End-period source over the same table; no filter is set on it in this form, and it is
        /// read only for the accounting period kind.
        /// </summary>
        private System.Windows.Forms.BindingSource bdsOkresyMcDo;
        private System.Windows.Forms.Label lblOkresDo;
        private Infra.Formy.InfraC1Combo cmbOkresDo;
        private Infra.Formy.InfraC1Combo cmbOkresOd;

        /// <summary>
        /// Lista wprowadzonych i sprawdzonych danych.
        /// </summary>
        public FKWartDomyslnePar[] DaneWprowadzone { get; set; }
        #endregion

        #region Konstruktory
        /// <summary>
        /// Stores the context and fills the fixed enum lists; the lists backed by data wait for
        /// Load.
        /// </summary>
        public FrmWartosciDomyslneEwVATDM(Infra.Bezpieczenstwo.Uprawnienia upr, CntrlZarzadzanieRaportami cntrl
            , KodOpis funkcja, bool parametryOperatora, XOkresy okres)
        {
            // Must come first, because ExtendForm and WypelnijComboBoxy both work on the controls
            // it creates.
            InitializeComponent();
            this.okres = okres;
            CntrlXOkresy.ExtendForm(this, okres, false);
            this.upr = upr;
            this.cntrl = cntrl;
            this.funkcja = funkcja;
            this.parametryOperatora = parametryOperatora;
            // Fills only the enum lists; cmbOkresRodzaj has no selection yet, so the variant list
            // is left empty.
            WypelnijComboBoxy();
        }
        #endregion

        #region Metody
        /// <summary>
        /// Wypełnienie obiektów comboBox danymi.
        /// </summary>
        private void WypelnijComboBoxy()
        {
            // Only three of the five statuses are listed; their partners ZaksiegowanyMcZamkniety
            // and ZbilansowanyZatwierdzony are added at save time and share their display text in
            // lstStatusDokumentow_Format.
            lstStatusDokumentow.Items.AddRange(new object[] { StatusDokumentowEnum.Zaksiegowany
                , StatusDokumentowEnum.ZbilansowanyNiezatwierdzony
                , StatusDokumentowEnum.Niezbilansowany });

            // Wypełnij combo okres rodzaj
            cmbOkresRodzaj.Items.AddRange(new object[] { OkresVATRodzajEnum.OkresObrachunkowy,
                OkresVATRodzajEnum.OkresPodatkowy, OkresVATRodzajEnum.BezWyboruOkresu
            });
            // Wypełnij combo okres okres
            cmbOkresOkres.Items.AddRange(new object[] { OkresVATOkresEnum.Miesiac,
                OkresVATOkresEnum.Kwartal });

            // Runs with no period kind selected, so here it only clears the variant list.
            PrzygotujCmbWariantWydruku();
        }

        /// <summary>
        /// Przygotuj combo z wariantem wydruku.
        /// </summary>
        private void PrzygotujCmbWariantWydruku()
        {
            // Clearing drops the chosen variant, so a saved variant has to be selected again after
            // the period kind is set, which PrzepiszDaneDoKontrolek does.
            cmbWariantWydruku.Items.Clear();
            //Wypełnij combo wariant wydruku
            if (cmbOkresRodzaj.SelectedItem != null)
            {
                object[] tablica;
                // Each period kind offers its own variants: three for the accounting and tax
                // kinds, one when no period is chosen.
                switch ((OkresVATRodzajEnum)cmbOkresRodzaj.SelectedItem)
                {
                    case OkresVATRodzajEnum.OkresObrachunkowy:
                        tablica = new object[]{
                            WariantWydrukuVATEnum.ObrachunkowyWszystkie,
                            WariantWydrukuVATEnum.ObrachunkowyWszystkieInneMiesiace,
                            WariantWydrukuVATEnum.ObrachunkowyWybranyStatusVAT};
                        break;
                    case OkresVATRodzajEnum.OkresPodatkowy:
                        tablica = new object[]{
                            WariantWydrukuVATEnum.PodatkowyWszystkie,
                            WariantWydrukuVATEnum.PodatkowyWszystkieInneOkresy,
                            WariantWydrukuVATEnum.PodatkowyWybranyStatusVAT};
                        break;
                    case OkresVATRodzajEnum.BezWyboruOkresu:
                        tablica = new object[]{
                            WariantWydrukuVATEnum.BezOkresuWybranyStatusVAT};
                        break;
                    default:
                        // An unknown kind leaves the variant list empty.
                        tablica = new object[0];
                        break;
                }
                cmbWariantWydruku.Items.AddRange(tablica);
            }
        }
        /// <summary>
        /// Metoda, ustawia wartości zmiennych klasy FrmWartosciDomyslneEwVATDM,
        /// w zależności od wartości pobranych z comboBoxów: cmbOkresRodzaj, cmbOkresOkres,
        /// cmbOkresOd i cmbOkresDo.
        /// </summary>
        private void UstawParametrOkres(object sender)
        {
            // When this method is itself moving a period combo, the nested CurrentChanged call
            // stops here, so the checks and visibility changes run once per user change.
            if (blokadaZmianyOkresu)
            {
                return;
            }
            // Nothing happens until both the kind and the month/quarter choice have a selection.
            if (cmbOkresRodzaj.SelectedIndex >= 0 && cmbOkresOkres.SelectedIndex >= 0)
            {
                OkresVATRodzajEnum OkresRodzaj = (OkresVATRodzajEnum)cmbOkresRodzaj.SelectedItem;
                OkresVATOkresEnum OkresOkres = (OkresVATOkresEnum)cmbOkresOkres.SelectedItem;

                // <summary>
                // Jeśli rodzaj okresu to okres obrachunkowy, to sprawdź czy okres DO nie
                // jest wcześniejszy niż od. Jeśli jest wcześniej, to ustaw ten drugi na pierwszą
                // z wymaganych wartości.
                // </summary>
                if (OkresRodzaj == OkresVATRodzajEnum.OkresObrachunkowy)
                {
                    DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow okresOd = null;
                    DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow okresDo = null;
                    // Each end of the range is read only when its combo has a selection and its
                    // binding source has a current row.
                    if (cmbOkresOd.SelectedIndex >= 0 && bdsOkresyMcOd.Current != null)
                    {
                        okresOd = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)
                            ((DataRowView)bdsOkresyMcOd.Current).Row;
                    }
                    if (cmbOkresDo.SelectedIndex >= 0 && bdsOkresyMcDo.Current != null)
                    {
                        okresDo = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)
                            ((DataRowView)bdsOkresyMcDo.Current).Row;
                    }
                    if (okresOd != null && okresDo != null)
                    {
                        // Both ends are wrapped in RokMiesiac so the range is compared with that
                        // type's > operator.
                        RokMiesiac rmOd = new RokMiesiac((int)okresOd.Rok, (int)okresOd.Mies);
                        RokMiesiac rmDo = new RokMiesiac((int)okresDo.Rok, (int)okresDo.Mies);
                        // Example: start month 6 and end month 4 of the same year form an inverted
                        // range; if the end changed last, the start is moved to month 4, otherwise
                        // the end is moved to month 6.
                        if (rmOd > rmDo)
                        {
                            // Set before a combo is moved, because the move raises the other
                            // binding source's CurrentChanged, which calls back into this method.
                            blokadaZmianyOkresu = true;
                            // Only a change of the end period moves the start; changes from the
                            // kind, the month/quarter combo or the start combo all move the end.
                            if (sender == bdsOkresyMcDo)
                            {
                                // ustaw od
                                int index = cmbOkresOd.FindString(okresDo.CustRokMies, 0, "CustRokMies");
                                if (index >= 0)
                                {
                                    cmbOkresOd.SelectedIndex = index;
                                    okresOd = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)
                                        ((DataRowView)bdsOkresyMcOd.Current).Row;
                                }
                            }
                            else
                            {
                                // ustaw do
                                int index = cmbOkresDo.FindString(okresOd.CustRokMies, 0, "CustRokMies");
                                if (index >= 0)
                                {
                                    cmbOkresDo.SelectedIndex = index;
                                    okresDo = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)
                                        ((DataRowView)bdsOkresyMcDo.Current).Row;
                                }
                            }
                            // Released so the next change made by the user is processed again.
                            blokadaZmianyOkresu = false;
                        }
                    }
                }
                // Jeśli rodzaj okresu to BezWyboruOkresu, to ukryj niepotrzebne kontrolki
                if (OkresRodzaj == OkresVATRodzajEnum.BezWyboruOkresu)
                {
                    // With no period to choose, every period control and label is hidden.
                    cmbOkresOkres.Visible = false;
                    cmbOkresOd.Visible = false;
                    cmbOkresDo.Visible = false;
                    lblOkresOd.Visible = false;
                    lblOkresDo.Visible = false;
                }
                // Jeśli rodzaj okresu to OkresObrachunkowy, to ustaw bdsOkresyMcOd
                // tak, aby zawierał wszystkie miesiące
                else if (OkresRodzaj == OkresVATRodzajEnum.OkresObrachunkowy)
                {
                    // The accounting kind uses a from/to month range, so the month/quarter combo
                    // is hidden and both ends with their labels are shown.
                    cmbOkresOkres.Visible = false;
                    cmbOkresOd.Visible = true;
                    cmbOkresDo.Visible = true;
                    lblOkresOd.Visible = true;
                    lblOkresDo.Visible = true;
                    // Dopilnuj, aby lista w bdsOkresyMcOd zawierała wszystkie miesiące
                    bdsOkresyMcOd.Filter = dsWartDomyslne.FKOkresySprawozdawcze
                        .CustMiesiacKwartalColumn.ColumnName + "='M'";
                }
                else if (OkresRodzaj == OkresVATRodzajEnum.OkresPodatkowy)
                {
                    // The tax kind uses a single start period, so the end combo and both labels
                    // are hidden and only the start list and month/quarter combo stay visible.
                    cmbOkresOkres.Visible = true;
                    cmbOkresOd.Visible = true;
                    cmbOkresDo.Visible = false;
                    lblOkresOd.Visible = false;
                    lblOkresDo.Visible = false;
                    // Kontroluj rodzaj okresu
                    if (OkresOkres == OkresVATOkresEnum.Miesiac)
                    {
                        // Jeśli okres to Miesiac, należy ustawić bdsOkresyMcOd
                        bdsOkresyMcOd.Filter = dsWartDomyslne.FKOkresySprawozdawcze
                            .CustMiesiacKwartalColumn.ColumnName + "='M'";
                    }
                    else
                    {
                        // Quarter mode lists the 'K' rows; PrzepiszDaneDoKontrolek matches a saved
                        // quarter number against their Mies column.
                        bdsOkresyMcOd.Filter = dsWartDomyslne.FKOkresySprawozdawcze
                            .CustMiesiacKwartalColumn.ColumnName + "='K'";
                    }
                }
            }
        }

        /// <summary>
        /// Przepisuje wartości z DaneWprowadzone do kontrolek.
        /// </summary>
        private void PrzepiszDaneDoKontrolek()
        {
            // A null or empty array leaves every control as Load left it.
            if (DaneWprowadzone != null && DaneWprowadzone.Length > 0)
            {
                // The controller decodes the stored strings into typed fields; the combos are then
                // set with values rebuilt in the "P|"/"G|" form they list.
                ParametryEwVAT parametry = cntrl.DajParametryEwVAT(DaneWprowadzone);
                if (!string.IsNullOrEmpty(parametry.WzorzecPrezentacjiFaktury))
                {
                    // Example: private template "ABC" becomes SelectedValue "P|ABC"; it is
                    // selected only if an item with that ExprKodOperSymb value exists.
                    cmbWzorzecPrezentacjiFaktury.SelectedValue = (parametry.WzorzecPrezentacjiFakturyPrywatny ? "P" : "G")
                        + "|" + parametry.WzorzecPrezentacjiFaktury;
                }
                if (!string.IsNullOrEmpty(parametry.WzorzecPrezentacjiRejestry))
                {
                    cmbWzorzecPrezentacjiRejestry.SelectedValue = (parametry.WzorzecPrezentacjiRejestryPrywatny ? "P" : "G")
                        + "|" + parametry.WzorzecPrezentacjiRejestry;
                }
                if (!string.IsNullOrEmpty(parametry.WzorzecPrezentacjiRdRejestru))
                {
                    cmbWzorzecPrezentacjiRdRejestru.SelectedValue = (parametry.WzorzecPrezentacjiRdRejestruPrywatny ? "P" : "G")
                        + "|" + parametry.WzorzecPrezentacjiRdRejestru;
                }

                // Setting the kind raises SelectedIndexChanged, which rebuilds the variant list;
                // UstawParametrOkres does nothing yet unless the month/quarter combo already has a
                // selection.
                cmbOkresRodzaj.SelectedItem = parametry.OkresRodzaj;
                // Setting the month/quarter choice runs UstawParametrOkres with both combos
                // selected, so the visibility and the start-list filter are in place before the
                // searches below run over the filtered rows.
                cmbOkresOkres.SelectedItem = parametry.OkresOkres;

                if (parametry.OkresRodzaj == OkresVATRodzajEnum.OkresObrachunkowy)
                {
                    // Wyszukaj pozycji okresy od i do
                    if (parametry.OkresMiesiacOd.HasValue)
                    {
                        // Linear search on Rok and Mies; when no row matches, the start combo
                        // keeps its current selection.
                        for (int i = 0; i < bdsOkresyMcOd.Count; i++)
                        {
                            DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow row
                                = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)
                                ((DataRowView)bdsOkresyMcOd[i]).Row;
                            if (row.Rok == parametry.OkresMiesiacOd.Value.Rok)
                            {
                                if (row.Mies == parametry.OkresMiesiacOd.Value.Miesiac)
                                {
                                    cmbOkresOd.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                    }
                    // The end list is searched on its own; selecting an end before the start
                    // triggers the range correction in UstawParametrOkres.
                    if (parametry.OkresMiesiacDo.HasValue)
                    {
                        for (int i = 0; i < bdsOkresyMcDo.Count; i++)
                        {
                            DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow row
                                = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)
                                ((DataRowView)bdsOkresyMcDo[i]).Row;
                            if (row.Rok == parametry.OkresMiesiacDo.Value.Rok)
                            {
                                if (row.Mies == parametry.OkresMiesiacDo.Value.Miesiac)
                                {
                                    cmbOkresDo.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (parametry.OkresRodzaj == OkresVATRodzajEnum.OkresPodatkowy)
                {
                    // Kontroluj rodzaj okresu
                    if (parametry.OkresOkres == OkresVATOkresEnum.Miesiac)
                    {
                        // Wyszukaj pozycji okresy od i do
                        if (parametry.OkresMiesiacOd.HasValue)
                        {
                            for (int i = 0; i < bdsOkresyMcOd.Count; i++)
                            {
                                DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow row
                                    = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)
                                    ((DataRowView)bdsOkresyMcOd[i]).Row;
                                if (row.Rok == parametry.OkresMiesiacOd.Value.Rok)
                                {
                                    if (row.Mies == parametry.OkresMiesiacOd.Value.Miesiac)
                                    {
                                        cmbOkresOd.SelectedIndex = i;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Wyszukaj pozycji okres od
                        if (parametry.OkresKwartal.HasValue)
                        {
                            // In quarter mode the same start combo is searched, comparing Mies
                            // with the quarter number because the list now holds only the 'K'
                            // rows.
                            for (int i = 0; i < bdsOkresyMcOd.Count; i++)
                            {
                                DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow row
                                    = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)
                                    ((DataRowView)bdsOkresyMcOd[i]).Row;
                                if (row.Rok == parametry.OkresKwartal.Value.Rok)
                                {
                                    if (row.Mies == parametry.OkresKwartal.Value.Kwartal)
                                    {
                                        cmbOkresOd.SelectedIndex = i;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Ustaw rejestry sprzedaży - zakupu
                if (parametry.RejestrSprzedazyZakupu == RejestrSZEnum.RejestrSprzedazy)
                {
                    // A value matching neither member leaves both radio buttons unchecked, which
                    // walRejstrySR then reports on OK.
                    rbRejestrySprzedazy.Checked = true;
                }
                else if (parametry.RejestrSprzedazyZakupu == RejestrSZEnum.RejestrZakupu)
                {
                    rbRejestryZakupu.Checked = true;
                }

                // Status dokumentów
                IEnumerable<StatusDokumentowEnum> itemsStatusChecked = parametry.StatusDokumentow
                    .Where(status => lstStatusDokumentow.Items.Contains(status));
                // Only statuses present in the list are checked; partner statuses such as
                // ZaksiegowanyMcZamkniety are dropped by the Where above and need no item of their
                // own.
                foreach (var item in itemsStatusChecked)
                {
                    // Items are only checked here, never unchecked, so earlier checks stay.
                    lstStatusDokumentow.SetItemChecked(lstStatusDokumentow.Items.IndexOf(item), true);
                }

                // Wybór dokumentów
                if (parametry.WyborDokMetoda.HasValue)
                {
                    if (parametry.WyborDokMetoda == WyborDokumentowMetodaEnum.WgDefinicji)
                    {
                        // Metoda wyboru dokumentów - wg definicji
                        rbWyborDokWgDef.Checked = true;
                        // Rebuilds the same "P|"/"G|" plus symbol form the combo uses as its Kod
                        // values.
                        cmbWyborDokDef.SelectedValue = (parametry.WyborDokSymbolPrywatny ? "P" : "G")
                            + "|" + parametry.WyborDokSymbol;
                    }
                    else
                    {
                        // Metoda wyboru dokumentów - wprowadzany
                        rbWyborDokWprowadzane.Checked = true;
                    }
                }
                else
                {
                    // Metoda wyboru dokumentów - wprowadzany
                    rbWyborDokWprowadzane.Checked = true;
                }

                // Ustaw wariant wydruku
                cmbWariantWydruku.SelectedItem = parametry.WariantWydruku;

                // Ustawianie prezentacji sum zbiorczych.
                chkPrezentacjaSumZbiorczych.Checked = parametry.PrezentacjaSumZbiorczych;

                // Uporządkowanie raportu - faktury metoda wg definicji
                if (parametry.UporzadkowanieFakturyMetoda.HasValue)
                {
                    // Only a definition-based ordering with a positive set number is restored;
                    // otherwise the combo keeps the empty selection Load gave it.
                    if (parametry.UporzadkowanieFakturyMetoda.Value == UporzadkowanieMetodaEnum.WgDefinicji
                        && parametry.UporzadkowanieFakturySymbol > 0)
                    {
                        // Example: operator set number 5 becomes "P|5", the form that
                        // cmbUporzadkowanie_BtnSzukajClick later parses back with int.Parse.
                        cmbUporzadkowanieFaktury.SelectedValue = (parametry.UporzadkowanieFakturySymbolPrywatny ? "P" : "G")
                            + "|" + parametry.UporzadkowanieFakturySymbol.ToString();
                    }
                }

                // Uporządkowanie - raport - rejestry metoda wg definicji
                if (parametry.UporzadkowanieRejestryMetoda.HasValue)
                {
                    // Same rule for the register summary ordering: restored only for a
                    // definition-based ordering with a positive set number.
                    if (parametry.UporzadkowanieRejestryMetoda.Value == UporzadkowanieMetodaEnum.WgDefinicji
                        && parametry.UporzadkowanieRejestrySymbol > 0)
                    {
                        cmbUporzadkowanieRejestry.SelectedValue = (parametry.UporzadkowanieRejestrySymbolPrywatny ? "P" : "G")
                            + "|" + parametry.UporzadkowanieRejestrySymbol.ToString();
                    }
                }

                // Uporządkowanie rejestry - wg definicji
                if (parametry.UporzadkowanieRdRejestruMetoda.HasValue)
                {
                    if (parametry.UporzadkowanieRdRejestruMetoda.Value == UporzadkowanieMetodaEnum.WgDefinicji
                        && parametry.UporzadkowanieRdRejestruSymbol > 0)
                    {
                        cmbUporzadkowanieRdRejestru.SelectedValue = (parametry.UporzadkowanieRdRejestruSymbolPrywatny ? "P" : "G")
                            + "|" + parametry.UporzadkowanieRdRejestruSymbol.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// metoda pobiera/tworzy obiekt FKWartDomyslnePar,
        /// na podstawie otrzymanego jako parametr parametru wzorca wydruków, oraz parametrów
        /// formularza.
        /// </summary>
        /// <returns>Pobrany/utworzony obiekt FKWartDomyslnePar</returns>
        private FKWartDomyslnePar DajParametrDoZapisu(String parametr)
        {
            // The controller receives the parameter code, the function code, the scope and the
            // current DaneWprowadzone, and returns the record for that code; btnOK_Click then only
            // fills its wDomWartPar.
            return cntrl.DajSzablonParametruDoZapisu(parametr, funkcja.Kod, parametryOperatora, DaneWprowadzone);
        }

        /// <summary>
        /// Uaktualnil dane wyświetlone w kontrolce typu C1.Win.C1List.C1Combo
        /// </summary>
        /// <param name="cmb">kontrolka z formularza</param>
        /// <param name="dane">tablica danych</param>
        private void OdswiezDaneInfraC1Cmb(InfraC1Combo cmb, KodOpis[] dane, string kodDoZaznaczenia)
        {
            // <summary>
            // Jeśli w parametrze kodDoZaznaczenia zostało przekazane null (lub pusty String),
            // to zmienna ma przyjąć za wartość to, co aktualnie stoi w kontrolce.
            // </summary>
            if (string.IsNullOrEmpty(kodDoZaznaczenia))
            {
                // Read before the data source is replaced below, so the previous choice can be
                // selected again in the new list.
                kodDoZaznaczenia = cmb.SelectedValue as string;
            }
            ((BindingSource)cmb.DataSource).DataSource =
                new ObjectBindingList<KodOpis>(dane);
            // Rebind(true) makes the C1 combo take up the freshly assigned list.
            cmb.Rebind(true);
            // <summary>
            // Aby w kontrolce utrwalił się wygląd listy po odśwież,
            // konieczne jest symulowanie kliknięcia na przycisk wypadania listy
            // </summary>
            cmb.DroppedDown = true;
            cmb.DroppedDown = false;

            // Selecting happens only after the list is rebuilt, since the value has to exist among
            // the new items.
            ZaznaczDaneInfraC1Cmb(cmb, kodDoZaznaczenia);
        }
        /// <summary>
        /// Uaktualnia dane w kontrolce typu C1.Win.C1List.C1Combo
        /// </summary>
        /// <param name="cmb">kontrolka z formularza</param>
        private void ZaznaczDaneInfraC1Cmb(InfraC1Combo cmb, string kodDoZaznaczenia)
        {
            // <summary>
            // Wpisuję dane do kontrolki. Wartość do wpisania przekazywana jest
            // do metody poprzez parametr
            // </summary>
            if (!string.IsNullOrEmpty(kodDoZaznaczenia))
            {
                // Matched against the combo's ValueMember, which is Kod or ExprKodOperSymb
                // depending on the combo.
                cmb.SelectedValue = kodDoZaznaczenia;
            }
            else
            {
                // An empty code clears the selection rather than leaving the old item shown.
                cmb.SelectedIndex = -1;
            }
            // Usuwam komunikatu o błędach zaistniałe wcześniej
            cmb._ClearErrors();
        }
        private string DajNazweFunkcjiUporzadkowania(string rodzajDziennikaLubEwVAT)
        {
            // Example: function code K and Tag "VATRej" give "K/VATRej"; the Tags used are
            // VATFaktury, VATRej and VATRdRej.
            return funkcja.Kod + "/" + rodzajDziennikaLubEwVAT;
        }
        private void OdswiezWzorceWydrukow()
        {
            // Zapamiętaj aktualnie wybrane wartości (w kolejności: Faktur, Rejestry_Rd.Rejestru)
            string wzorzecFaktury = cmbWzorzecPrezentacjiFaktury.Text;
            // Text serves as the value to restore because these combos use the same
            // ExprKodOperSymb column for display and value.
            string wzorzecRejestry = cmbWzorzecPrezentacjiRejestry.Text;
            string wzorzecRdRejestru = cmbWzorzecPrezentacjiRdRejestru.Text;

            // Clearing the dataset empties all three template combos at once, because their
            // binding sources are filtered views of one table; that is why the texts were saved
            // first.
            dsWzorce.Clear();
            if (parametryOperatora)
            {
                // <summary>
                // Najpierw dodaj wzorce operatora - dzięki temu będą wyświetlane jako pierwsze
                // </summary>
                cntrl.DajWzorceWydrukowEwVAT(dsWzorce, true, null);
            }
            // Global templates are loaded every time, after any operator templates.
            cntrl.DajWzorceWydrukowEwVAT(dsWzorce, false, null);
            // Each combo is reselected by its saved text; an empty saved text clears its
            // selection.
            ZaznaczDaneInfraC1Cmb(cmbWzorzecPrezentacjiFaktury, wzorzecFaktury);
            ZaznaczDaneInfraC1Cmb(cmbWzorzecPrezentacjiRejestry, wzorzecRejestry);
            ZaznaczDaneInfraC1Cmb(cmbWzorzecPrezentacjiRdRejestru, wzorzecRdRejestru);
        }

        private void OdswiezListeUporzadkowan(InfraC1Combo cmbUporzadkowanie, string kodDoZaznaczenia)
        {
            // The combo's Tag names the ordering kind, so this one method serves all three
            // ordering combos.
            string nazwaFunkcji = DajNazweFunkcjiUporzadkowania((string)cmbUporzadkowanie.Tag);
            // Lists the orderings of the composed function name in the current scope.
            KodOpis[] zestawyFV = cntrl.DajUporzadkowaniaSymbole(nazwaFunkcji, parametryOperatora);
            OdswiezDaneInfraC1Cmb(cmbUporzadkowanie, zestawyFV, kodDoZaznaczenia);
        }

        private void OdswiezListeWyboruDokumentow()
        {
            // An empty result leaves the combo untouched; otherwise the first symbol becomes its
            // default below.
            KodOpis[] symbole = cntrl.DajSymboleWyboruDokumentow(parametryOperatora);
            ((BindingSource)bdsWyborDokSymb).DataSource =
                new ObjectBindingList<KodOpis>(symbole);
            // Aby w kontrolce utrwalił się wygląd listy po odśwież,
            // konieczne jest symulowanie kliknięcia na przycisk
            // wysuwania listy
            if (symbole.Length > 0)
            {
                cmbWyborDokDef.DroppedDown = true;
                cmbWyborDokDef.DroppedDown = false;
                // Wpisanie domyślnej wartości do kontrolki
                cmbWyborDokDef.Text = symbole[0].Kod;
                // Clears any required-field error left from before the refresh, now that the combo
                // has a value.
                cmbWyborDokDef._ClearErrors();
            }
        }

        /// <summary>
        /// Odświeżenie tego, co widoczy na panelu wyboru dokumentów.
        /// </summary>
        private void OdswiezPanelWyborDokumentow()
        {

            // Expanding the definition grid, editing the combo and requiring a value all follow
            // the "by definition" radio button.
            pnlWyborDokumentow.PozwolNaZwijanieRozwijanie = rbWyborDokWgDef.Checked;
            cmbWyborDokDef.Enabled = rbWyborDokWgDef.Checked;
            cmbWyborDokDef._Wymagane = rbWyborDokWgDef.Checked;

            if (rbWyborDokWprowadzane.Checked)
            {
                // Switching to entered documents also collapses an open panel, hiding the grid of
                // a definition no longer in use.
                pnlWyborDokumentow.Rozwiniety = false;
            }
        }

        /// <summary>
        /// Odświeżenie zawartości definicji wyboru dokumentów.
        /// Wywoływane po zmianie aktualnego rekordu (symbolu) wyboru dokumentów,
        /// oraz ewentualnie po zmianie definicji ze słownika.
        /// </summary>
        private void OdswiezDefinicjeWyboruDokumentow()
        {
            // Casting a null Current gives null without error; the check below keeps it from being
            // used.
            KodOpis opis = (KodOpis)bdsWyborDokSymb.Current;
            // Uaktualnianie definicji wyboru dokumentów jeszcze przed ewentualnym zmienieniem
            // statusu rozwijania panelu, żeby użytkownikowi stopniowo ukazywać informacje.
            dsWybDok.FKWyborDokDef.Clear();
            if (bdsWyborDokSymb.Current != null)
            {
                // The Kod has the form "P|symbol" or "G|symbol": the first character picks
                // operator scope and Substring(2) drops the prefix, so "G|ABC" gives global symbol
                // "ABC".
                bool operatorWyb = opis.Kod[0] == 'P';
                cntrl.DajWyborDokDefinicje(dsWybDok, opis.Kod.Substring(2), operatorWyb);
            }
        }
        #endregion

        #region Zdarzenia formularza
        /// <summary>
        /// Order matters here: periods and every list are filled before PrzepiszDaneDoKontrolek
        /// selects values in them.
        /// </summary>
        private void FrmWartosciDomyslneEwVATDM_Load(object sender, EventArgs e)
        {
            var zakresParametrow = string.Empty;
            if (parametryOperatora)
            {
                // Example: operator description "X" gives the title "Aktualizacja parametrów
                // operatora X funkcja: " followed by the function code and description.
                zakresParametrow = "operatora " + upr.Opis;
            }
            else
            {
                zakresParametrow = "globalnych";
            }

            //napis w oknie
            Text = string.Format(Text, zakresParametrow, funkcja.Kod, funkcja.Opis);

            // Wypełnij okresy sprawozdawcze na podstawie kalendarza dat
            cntrl.DajOkresySprawDlaWartosciDomyslnychEwVAT(dsWartDomyslne.FKOkresySprawozdawcze);

            // Templates are loaded before any stored value is selected in them.
            OdswiezWzorceWydrukow();

            // Clears whatever selection the refill left, so the template combos start empty unless
            // saved values set them.
            cmbWzorzecPrezentacjiFaktury.SelectedIndex = -1;
            cmbWzorzecPrezentacjiFaktury._ClearErrors();
            cmbWzorzecPrezentacjiRejestry.SelectedIndex = -1;
            cmbWzorzecPrezentacjiRejestry._ClearErrors();
            cmbWzorzecPrezentacjiRdRejestru.SelectedIndex = -1;
            cmbWzorzecPrezentacjiRdRejestru._ClearErrors();

            // Wypełnij listę wyboru dokumentów - wg definicji
            OdswiezListeWyboruDokumentow();

            // Wypełnianie listy do uporządkowania raportu
            OdswiezListeUporzadkowan(cmbUporzadkowanieFaktury, null);
            OdswiezListeUporzadkowan(cmbUporzadkowanieRejestry, null);
            OdswiezListeUporzadkowan(cmbUporzadkowanieRdRejestru, null);

            if (DaneWprowadzone != null)
            {
                // Runs last, once every list it selects from is filled; an empty array changes
                // nothing.
                PrzepiszDaneDoKontrolek();
            }
        }
        #endregion

        #region Zdarzenia kontrolek z formularza
        private void lstStatusDokumentow_Format(object sender, ListControlConvertEventArgs e)
        {
            // Statuses come in pairs with one label each, so the three listed items read
            // Zaksięgowane, Robocze zbilansowane and Robocze niezbilansowane.
            StatusDokumentowEnum status = (StatusDokumentowEnum)e.ListItem;
            switch (status)
            {
                case StatusDokumentowEnum.Zaksiegowany:
                    e.Value = "Zaksięgowane";
                    break;
                case StatusDokumentowEnum.ZaksiegowanyMcZamkniety:
                    e.Value = "Zaksięgowane";
                    break;
                case StatusDokumentowEnum.ZbilansowanyNiezatwierdzony:
                    e.Value = "Robocze zbilansowane";
                    break;
                case StatusDokumentowEnum.ZbilansowanyZatwierdzony:
                    e.Value = "Robocze zbilansowane";
                    break;
                case StatusDokumentowEnum.Niezbilansowany:
                    e.Value = "Robocze niezbilansowane";
                    break;
                // Any other value keeps its default text.
                default:
                    break;
            }
        }
        private void walStatusDok__WymaganeValidation(object sender, CustomValidationEventArgs e)
        {
            // At least one status must be checked; the error is marked critical.
            if (lstStatusDokumentow.CheckedItems.Count == 0)
            {
                e.CriticalError = true;
                e.ErrorMessage = "Proszę zaznaczyć przynajmniej jedną opcję";
            }
        }
        /// <summary>
        /// Obsługa zdarzenia wciśnięcia btnSzukaj.
        /// </summary>
        private void cmbWzorzecPrezentacji_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                // Rzutuj nadawcę do odpowieniego typu.
                InfraC1Combo cmb = (InfraC1Combo)sender;

                // Pobierz pozostałe dane, nazwę oraz zawartość pola Tag.
                String nazwaWzorca = (String)cmb.Tag;
                // Stays null when the combo is empty, so the dialog opens without a template
                // preselected.
                FKVATWzorce wzorzecStareDane = null;
                if (!string.IsNullOrEmpty(cmb.Text))
                {
                    // prywatny | symb
                    String[] symbolPrywatny = cmb.Text.Split(new char[] { '|' });
                    // Text has the form "P|symbol" or "G|symbol": element 0 is the scope flag and
                    // element 1 the symbol, while the Tag names the template kind (VATFaktury,
                    // VATRej or VATRdRej).
                    wzorzecStareDane = cntrl.DajWzorzecWydrukowEwVAT(symbolPrywatny[1], nazwaWzorca,
                        symbolPrywatny[0] == "P");
                }
                // Wywołaj i wyświetl okno dialogowe służące do wyboru ręcznego, przesyłając do niego pobrane dane.
                FKVATWzorce wzorzecNoweDane = cntrl.WyszukajWzorzecWydrukowEwVAT(
                    wzorzecStareDane, parametryOperatora, nazwaWzorca, this);

                // Reloads the templates after the dialog so the list matches the stored data,
                // reselecting the texts saved before the reload.
                OdswiezWzorceWydrukow();

                // Decyzja użytkownika zostanie odebrana z właściwości innego okna.
                // Sprawdź czy użytkownik wprowadził jakiekolwiek dane.
                wzorzecNoweDane = wzorzecNoweDane == null ? wzorzecStareDane : wzorzecNoweDane;
                // A cancelled dialog falls back to the previous template, whose text is written
                // back; with neither, the combo keeps what the reload reselected.
                if (wzorzecNoweDane != null)
                {
                    // An empty operat marks a global template ("G"); anything else marks an
                    // operator template ("P").
                    String prywatny = string.IsNullOrEmpty(wzorzecNoweDane.operat) ? "G" : "P";
                    cmb.Text = prywatny + "|" + wzorzecNoweDane.wzrVatSymb;
                }
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca wydruków",
                    "Wybór wzorca wydruków", ex);
            }
        }

        private void cmbWyborDokDef_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                // Read before the dialog, because OdswiezListeWyboruDokumentow below resets the
                // combo text to the first symbol.
                string aktualnySymbWzoraDok = (string)cmbWyborDokDef.SelectedValue;

                // Pobierz pozostałe dane - aktualny wzorzec wyboru dokumentów
                FKWyborDokWyk wzorzecStareDane = null;
                if (aktualnySymbWzoraDok != null)
                {
                    // prywatny | symb
                    string[] symbolPrywatny = aktualnySymbWzoraDok.Split(new char[] { '|' });
                    bool operatorWyb = symbolPrywatny[0] == "P";
                    wzorzecStareDane = cntrl.DajWybDokWykaz(symbolPrywatny[1], operatorWyb);
                }

                // Wywołaj i wyświetl okno dialogowe służące do wyboru ręcznego,
                // przesyłając do niego pobrane dane.
                FKWyborDokWyk wzorzecNoweDane = cntrl.WyszukajWyborDok
                    (wzorzecStareDane, parametryOperatora, this);

                // Reloading overwrites the selection with the first symbol, so both branches below
                // set the value again.
                OdswiezListeWyboruDokumentow();

                // Decyzja użytkownika zostanie odebrana z właściwości innego okna.
                // Sprawdź czy użytkownik wprowadził jakiekolwiek dane.
                if (wzorzecNoweDane != null)
                {
                    // An empty operator_ marks a global definition ("G"), otherwise an operator
                    // one ("P").
                    string prywatny = string.IsNullOrEmpty(wzorzecNoweDane.operator_) ? "G" : "P";
                    cmbWyborDokDef.SelectedValue = prywatny + "|" +
                        wzorzecNoweDane.wyborDokSymbDef;
                }
                else
                {
                    // Jeżeli użytkownik anulował wybór, to przywróć poprzednią wartość.
                    cmbWyborDokDef.SelectedValue = aktualnySymbWzoraDok;
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere in the lookup, the dialog or the reload is reported to the
                // user and leaves the form open.
                OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca wyboru dokumentów",
                        "Wybór wzorca wyboru dokumentów", ex);
            }
        }

        private void bdsWyborDokSymb_CurrentChanged(object sender, EventArgs e)
        {
            // Keeps the definition grid in step with the symbol now current.
            OdswiezDefinicjeWyboruDokumentow();
        }

        private void cmbUporzadkowanie_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                // Rzutuj nadawcę do odpowieniego typu.
                InfraC1Combo cmbUporzadkowanie = (InfraC1Combo)sender;
                // Ustal pełny symbol funkcji uporządkowania na podstawie parametru Tag
                string nazwaFunkcji = DajNazweFunkcjiUporzadkowania((string)cmbUporzadkowanie.Tag);
                // SelectedValue is null when nothing is selected, which skips the lookup so the
                // dialog opens with no current set.
                string aktualnySymbUporzadkowania = (string)cmbUporzadkowanie.SelectedValue;

                // Pobierz pozostałe dane - aktualny zestaw uporządkowania
                XRaportySort uporzadkowanieStareDane = null;
                if (aktualnySymbUporzadkowania != null)
                {
                    // prywatny | symb
                    string[] symbolPrywatny = aktualnySymbUporzadkowania.Split(new char[] { '|' });
                    bool operatorWyb = symbolPrywatny[0] == "P";
                    // The symbol part is a set number: "P|5" gives set 5 in operator scope; a part
                    // that is not a number throws and is reported by the catch below.
                    uporzadkowanieStareDane = cntrl.DajUporzadkowanie(nazwaFunkcji,
                        int.Parse(symbolPrywatny[1]), operatorWyb);
                }
                // Wywołaj i wyświetl okno dialogowe służące do wyboru ręcznego,
                // przesyłając do niego pobrane dane.
                XRaportySort uporzadkowanieNoweDane = cntrl.WyszukajUporzadkowanieEwVAT(
                    uporzadkowanieStareDane, parametryOperatora, nazwaFunkcji, this);

                // Uaktualnij listę uporządkowań
                OdswiezListeUporzadkowan(cmbUporzadkowanie, null);

                // Decyzja użytkownika zostanie odebrana z właściwości innego okna.
                // Sprawdź czy użytkownik wprowadził jakiekolwiek dane.
                if (uporzadkowanieNoweDane != null)
                {
                    // The new value is built from lpZestawu, the chosen set number; an empty
                    // operator_ marks it global.
                    string prywatny = string.IsNullOrEmpty(uporzadkowanieNoweDane.operator_) ? "G" : "P";
                    cmbUporzadkowanie.SelectedValue = prywatny + "|" +
                        uporzadkowanieNoweDane.lpZestawu.Value.ToString();
                }
                else
                {
                    // Nie wybrano żadnej pozycji z listy - przywróć poprzednią wartość.
                    if (!string.IsNullOrEmpty(aktualnySymbUporzadkowania))
                    {
                        // An empty previous value is not restored, so the combo keeps whatever the
                        // reload kept.
                        cmbUporzadkowanie.SelectedValue = aktualnySymbUporzadkowania;
                    }
                }
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca uporządkowań",
                        "Wybór wzorca uporządkowań", ex);
            }
        }

        private void rbWyborDokumentow_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, so a change of either refreshes the panel.
            OdswiezPanelWyborDokumentow();
        }

        private void walRejstrySR__WymaganeValidation(object sender, CustomValidationEventArgs e)
        {
            if (!rbRejestrySprzedazy.Checked && !rbRejestryZakupu.Checked)
            {
                e.CriticalError = true;
                e.ErrorMessage = "Proszę wybrać rejestr";
            }
        }

        private void rbRejstrySR_CheckedChanged(object sender, EventArgs e)
        {
            // Clears the error marker as soon as either radio button changes, without waiting for
            // the next OK.
            walRejstrySR._ClearErrors();
        }

        private void cmbOkresRodzaj_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The variant list is rebuilt before the period controls so it matches the new kind.
            PrzygotujCmbWariantWydruku();
            // The sender is passed on so UstawParametrOkres can tell a change of the end period
            // from any other change.
            UstawParametrOkres(sender);
        }

        private void cmbOkresOkres_SelectedIndexChanged(object sender, EventArgs e)
        {
            UstawParametrOkres(sender);
        }

        private void bdsOkresyMcOd_CurrentChanged(object sender, EventArgs e)
        {
            // The binding source is the sender here; for the start list, an inverted range moves
            // the end.
            UstawParametrOkres(sender);
        }

        private void bdsOkresyMcDo_CurrentChanged(object sender, EventArgs e)
        {
            // Only this sender makes UstawParametrOkres move the start instead of the end.
            UstawParametrOkres(sender);
        }

        private void cmbOkresRodzaj_Format(object sender, ListControlConvertEventArgs e)
        {
            OkresVATRodzajEnum wybor = (OkresVATRodzajEnum)e.ListItem;
            // Display text comes from the enum's DajOpis, while the saved form comes from DajKod
            // in btnOK_Click.
            e.Value = wybor.DajOpis();
        }

        private void cmbOkresOkres_Format(object sender, ListControlConvertEventArgs e)
        {
            OkresVATOkresEnum wybor = (OkresVATOkresEnum)e.ListItem;
            e.Value = wybor.DajOpis();
        }

        private void cmbWariantWydruku_Format(object sender, ListControlConvertEventArgs e)
        {
            WariantWydrukuVATEnum wybor = (WariantWydrukuVATEnum)e.ListItem;
            e.Value = wybor.DajOpis();
        }
        /// <summary>
        /// Validation runs first; when it fails nothing is changed and the form stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //sprawdzenie poprawności danych
            if (!InfraFormExtender.Validate(this))
            {
                return;
            }

            // Collects twelve records, one per parameter code, in a fixed order from "100VAT01" to
            // "720VAT01".
            List<FKWartDomyslnePar> nowaLista = new List<FKWartDomyslnePar>();
            FKWartDomyslnePar par;

            // Wzorzec prezentacji faktur
            par = DajParametrDoZapisu("100VAT01");
            // An empty template combo is saved as an empty string, not null.
            par.wDomWartPar = (String)cmbWzorzecPrezentacjiFaktury.SelectedValue ?? String.Empty;
            nowaLista.Add(par);

            // Wzorzec prezentacji rejestry
            par = DajParametrDoZapisu("110VAT01");
            par.wDomWartPar = (String)cmbWzorzecPrezentacjiRejestry.SelectedValue ?? String.Empty;
            nowaLista.Add(par);

            // Wzorzec prezentacji rodzaje rejestrów
            par = DajParametrDoZapisu("120VAT01");
            par.wDomWartPar = (String)cmbWzorzecPrezentacjiRdRejestru.SelectedValue ?? String.Empty;
            nowaLista.Add(par);

            // Wybór okresu
            OkresVATRodzajEnum rodzaj = (OkresVATRodzajEnum)cmbOkresRodzaj.SelectedItem;
            OkresVATOkresEnum okres = (OkresVATOkresEnum)cmbOkresOkres.SelectedItem;

            List<string> listaKodow = new List<string>();
            // The value starts with the kind code and the month/quarter code; what follows depends
            // on the kind.
            listaKodow.Add(rodzaj.DajKod());
            listaKodow.Add(okres.DajKod());
            // The accounting kind adds start month, start year, end month and end year; for
            // example months 3 and 5 of year Y give "<kind>|<okres>|3|Y|5|Y".
            if (rodzaj == OkresVATRodzajEnum.OkresObrachunkowy)
            {
                DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow okresOd = null;
                DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow okresDo = null;
                if (cmbOkresOd.SelectedIndex >= 0 && bdsOkresyMcOd.Current != null)
                {
                    okresOd = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)
                        ((DataRowView)bdsOkresyMcOd.Current).Row;
                }
                if (cmbOkresDo.SelectedIndex >= 0 && bdsOkresyMcDo.Current != null)
                {
                    okresDo = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)
                        ((DataRowView)bdsOkresyMcDo.Current).Row;
                }
                if (okresOd != null)
                {
                    listaKodow.Add(okresOd.Mies.ToString());
                    listaKodow.Add(okresOd.Rok.ToString());
                }
                else
                {
                    // Empty pairs keep the positions fixed, so a missing start still leaves the
                    // end month and year in slots five and six.
                    listaKodow.Add("");
                    listaKodow.Add("");
                }
                if (okresDo != null)
                {
                    listaKodow.Add(okresDo.Mies.ToString());
                    listaKodow.Add(okresDo.Rok.ToString());
                }
                else
                {
                    listaKodow.Add("");
                    listaKodow.Add("");
                }
            }
            else if (rodzaj == OkresVATRodzajEnum.OkresPodatkowy)
            {
                // The tax kind adds only the start pair, month or quarter number followed by year;
                // with no period chosen nothing is added and the value holds just the two codes.
                if (cmbOkresOd.SelectedIndex >= 0 && bdsOkresyMcOd.Current != null)
                {
                    DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow okresOd =
                        (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)
                        ((DataRowView)bdsOkresyMcOd.Current).Row;
                    listaKodow.Add(okresOd.Mies.ToString());
                    listaKodow.Add(okresOd.Rok.ToString());
                }
                else
                {
                    listaKodow.Add("");
                    listaKodow.Add("");
                }
            }

            par = DajParametrDoZapisu("200VAT01");
            par.wDomWartPar = String.Join("|", listaKodow);
            nowaLista.Add(par);

            // Status dokumentów
            par = DajParametrDoZapisu("300VAT01");
            List<StatusDokumentowEnum> listaKodowStatusuDokument = new List<StatusDokumentowEnum>();
            // Each checked item saves its pair: Zaksiegowany also adds ZaksiegowanyMcZamkniety and
            // ZbilansowanyNiezatwierdzony also adds ZbilansowanyZatwierdzony, so checking all
            // three items gives five codes.
            if (lstStatusDokumentow.GetItemChecked(lstStatusDokumentow.Items.IndexOf
                (StatusDokumentowEnum.Zaksiegowany)))
            {
                listaKodowStatusuDokument.Add(StatusDokumentowEnum.Zaksiegowany);
                listaKodowStatusuDokument.Add(StatusDokumentowEnum.ZaksiegowanyMcZamkniety);
            }
            if (lstStatusDokumentow.GetItemChecked(lstStatusDokumentow.Items.IndexOf
                (StatusDokumentowEnum.ZbilansowanyNiezatwierdzony)))
            {
                listaKodowStatusuDokument.Add(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony);
                listaKodowStatusuDokument.Add(StatusDokumentowEnum.ZbilansowanyZatwierdzony);
            }
            if (lstStatusDokumentow.GetItemChecked(lstStatusDokumentow.Items.IndexOf
                (StatusDokumentowEnum.Niezbilansowany)))
            {
                listaKodowStatusuDokument.Add(StatusDokumentowEnum.Niezbilansowany);
            }
            // Codes from DajKod are joined with "|"; the status validator above requires at least
            // one checked item.
            par.wDomWartPar = String.Join("|", listaKodowStatusuDokument.Select(
                status => status.DajKod()).ToArray());
            nowaLista.Add(par);

            // Rejestry sprzedaży-zakupu
            par = DajParametrDoZapisu("310VAT01");
            // If neither radio button were checked, wDomWartPar would stay as the template
            // returned it; walRejstrySR stops OK before that.
            if (rbRejestrySprzedazy.Checked)
            {
                par.wDomWartPar = RejestrSZEnum.RejestrSprzedazy.DajKod();
            }
            else if (rbRejestryZakupu.Checked)
            {
                par.wDomWartPar = RejestrSZEnum.RejestrZakupu.DajKod();
            }
            nowaLista.Add(par);

            // Wybór dokumentów
            par = DajParametrDoZapisu("320VAT01");
            if (rbWyborDokWprowadzane.Checked)
            {
                par.wDomWartPar = WyborDokumentowMetodaEnum.Wprowadzany.DajKod();
            }
            else
            {
                // The selected value already holds "P|symbol" or "G|symbol", so the result has
                // three parts, e.g. "<definition code>|G|ABC".
                par.wDomWartPar = WyborDokumentowMetodaEnum.WgDefinicji.DajKod() + "|" +
                    (string)cmbWyborDokDef.SelectedValue;
            }
            nowaLista.Add(par);

            // Wariant wydruku
            par = DajParametrDoZapisu("330VAT01");

            // Casts the selected item; cmbWariantWydruku is flagged _Wymagane in
            // InitializeComponent.
            par.wDomWartPar = ((WariantWydrukuVATEnum)cmbWariantWydruku.SelectedItem).DajKod();
            nowaLista.Add(par);

            // Prezentacja sum zbiorczych
            par = DajParametrDoZapisu("400VAT01");
            // Saved as T when checked and N when not.
            par.wDomWartPar = chkPrezentacjaSumZbiorczych.Checked ? "T" : "N";
            nowaLista.Add(par);

            // Uporządkowanie raportu - faktury
            par = DajParametrDoZapisu("700VAT01");
            // With no ordering selected, the record is saved as DajParametrDoZapisu returned it.
            if (cmbUporzadkowanieFaktury.SelectedIndex >= 0)
            {
                par.wDomWartPar = (string)cmbUporzadkowanieFaktury.SelectedValue;
            }
            nowaLista.Add(par);

            // Uporządkowanie - raport - rejestry
            par = DajParametrDoZapisu("710VAT01");
            if (cmbUporzadkowanieRejestry.SelectedIndex >= 0)
            {
                par.wDomWartPar = (string)cmbUporzadkowanieRejestry.SelectedValue;
            }
            nowaLista.Add(par);

            // Uporządkowanie rejestry
            par = DajParametrDoZapisu("720VAT01");
            if (cmbUporzadkowanieRdRejestru.SelectedIndex >= 0)
            {
                par.wDomWartPar = (string)cmbUporzadkowanieRdRejestru.SelectedValue;
            }
            nowaLista.Add(par);

            // Replaces the input array as a whole; the caller reads it after DialogResult.OK.
            DaneWprowadzone = nowaLista.ToArray();

            // Only this path returns OK; the Cancel button returns Cancel and leaves
            // DaneWprowadzone as it was.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        #endregion

        /// <summary>
        /// Disposes the designer container, which owns the binding sources, the form extender and
        /// the two validators created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires their events; the combo Tags give the
        /// template and ordering kinds, the three template binding sources filter one table by
        /// WzrVatRodz, both period sources read FKOkresySprawozdawcze, and the title is a format
        /// string that Load fills.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWartosciDomyslneEwVATDM));
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style9 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style10 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style11 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style12 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style13 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style14 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style15 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style16 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style17 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style18 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style19 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style20 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style21 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style22 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style23 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style24 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style25 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style26 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style27 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style28 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style29 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style30 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style31 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style32 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style33 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style34 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style35 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style36 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style37 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style38 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style39 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style40 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style41 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style42 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style43 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style44 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style45 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style46 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style47 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style48 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style49 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style50 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style51 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style52 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style53 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style54 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style55 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style56 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style57 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style58 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style59 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style60 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style61 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style62 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style63 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style64 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style65 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style66 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style67 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style68 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style69 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style70 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style71 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style72 = new C1.Win.C1List.Style();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkPrezentacjaSumZbiorczych = new System.Windows.Forms.CheckBox();
            this.cmbWariantWydruku = new Infra.Formy.InfraCombo();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbUporzadkowanieRdRejestru = new Infra.Formy.InfraC1Combo();
            this.bdsUporzadkowanieRdRejestrow = new System.Windows.Forms.BindingSource(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbUporzadkowanieRejestry = new Infra.Formy.InfraC1Combo();
            this.bdsUporzadkowanieRejestry = new System.Windows.Forms.BindingSource(this.components);
            this.cmbUporzadkowanieFaktury = new Infra.Formy.InfraC1Combo();
            this.bdsUporzadkowanieFaktury = new System.Windows.Forms.BindingSource(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlWyborDokumentow = new Infra.Formy.InfraExpanderPanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rbWyborDokWprowadzane = new System.Windows.Forms.RadioButton();
            this.cmbWyborDokDef = new Infra.Formy.InfraC1Combo();
            this.bdsWyborDokSymb = new System.Windows.Forms.BindingSource(this.components);
            this.rbWyborDokWgDef = new System.Windows.Forms.RadioButton();
            this.lblWyborDokumentowOpis = new System.Windows.Forms.Label();
            this.dgDefWybDok = new Infra.Formy.InfraFlexGrid();
            this.bdsWybDok = new System.Windows.Forms.BindingSource(this.components);
            this.dsWybDok = new DSWybDok();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblOkresDo = new System.Windows.Forms.Label();
            this.cmbOkresDo = new Infra.Formy.InfraC1Combo();
            this.bdsOkresyMcDo = new System.Windows.Forms.BindingSource(this.components);
            this.dsWartDomyslne = new DSWartosciDomyslneEwVAT();
            this.cmbOkresOd = new Infra.Formy.InfraC1Combo();
            this.bdsOkresyMcOd = new System.Windows.Forms.BindingSource(this.components);
            this.lblOkresOd = new System.Windows.Forms.Label();
            this.rbRejestryZakupu = new System.Windows.Forms.RadioButton();
            this.rbRejestrySprzedazy = new System.Windows.Forms.RadioButton();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbOkresOkres = new Infra.Formy.InfraCombo();
            this.cmbOkresRodzaj = new Infra.Formy.InfraCombo();
            this.cmbWzorzecPrezentacjiRdRejestru = new Infra.Formy.InfraC1Combo();
            this.bdsWzorzecRdRejestrow = new System.Windows.Forms.BindingSource(this.components);
            this.dsWzorce = new DSWzorceWydrukowEwVAT();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbWzorzecPrezentacjiRejestry = new Infra.Formy.InfraC1Combo();
            this.bdsWzorzecRejestry = new System.Windows.Forms.BindingSource(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.cmbWzorzecPrezentacjiFaktury = new Infra.Formy.InfraC1Combo();
            this.bdsWzorecFaktury = new System.Windows.Forms.BindingSource(this.components);
            this.lstStatusDokumentow = new System.Windows.Forms.CheckedListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.walStatusDok = new Infra.Formy.KomponentDoWalidacji(this.components);
            this.walRejstrySR = new Infra.Formy.KomponentDoWalidacji(this.components);
            this.panel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUporzadkowanieRdRejestru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieRdRejestrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUporzadkowanieRejestry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieRejestry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUporzadkowanieFaktury)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieFaktury)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborDokumentow)).BeginInit();
            this.pnlWyborDokumentow.ZawartoscGora.SuspendLayout();
            this.pnlWyborDokumentow.ZawartoscRozwinieta.SuspendLayout();
            this.pnlWyborDokumentow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWyborDokDef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWyborDokSymb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDefWybDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybDok)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacjiRdRejestru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecRdRejestrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWzorce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacjiRejestry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecRejestry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacjiFaktury)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorecFaktury)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // panel1
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8);
            this.panel1.Size = new System.Drawing.Size(793, 578);
            this.panel1.TabIndex = 0;
            // panel6
            this.panel6.AutoScroll = true;
            this.panel6.Controls.Add(this.groupBox2);
            this.panel6.Controls.Add(this.tableLayoutPanel1);
            this.panel6.Controls.Add(this.groupBox1);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(8, 8);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(777, 562);
            this.panel6.TabIndex = 2;
            // groupBox2
            this.groupBox2.Controls.Add(this.chkPrezentacjaSumZbiorczych);
            this.groupBox2.Controls.Add(this.cmbWariantWydruku);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.cmbUporzadkowanieRdRejestru);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.cmbUporzadkowanieRejestry);
            this.groupBox2.Controls.Add(this.cmbUporzadkowanieFaktury);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 377);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(8, 6, 8, 8);
            this.groupBox2.Size = new System.Drawing.Size(777, 164);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Parametry dodatkowe";
            // chkPrezentacjaSumZbiorczych
            this.chkPrezentacjaSumZbiorczych.AutoSize = true;
            this.chkPrezentacjaSumZbiorczych.Location = new System.Drawing.Point(246, 47);
            this.chkPrezentacjaSumZbiorczych.Name = "chkPrezentacjaSumZbiorczych";
            this.chkPrezentacjaSumZbiorczych.Size = new System.Drawing.Size(157, 17);
            this.chkPrezentacjaSumZbiorczych.TabIndex = 25;
            this.chkPrezentacjaSumZbiorczych.Text = "Prezentacja sum zbiorczych";
            this.chkPrezentacjaSumZbiorczych.UseVisualStyleBackColor = true;
            // cmbWariantWydruku
            this.cmbWariantWydruku._NazwaPola = "Wariant wydruku";
            this.cmbWariantWydruku._PierwszaWartosc = 0;
            this.cmbWariantWydruku._Wymagane = true;
            this.cmbWariantWydruku.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbWariantWydruku.DisplayMember = "SyParam";
            this.cmbWariantWydruku.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWariantWydruku.FormattingEnabled = true;
            this.cmbWariantWydruku.Location = new System.Drawing.Point(246, 19);
            this.cmbWariantWydruku.Name = "cmbWariantWydruku";
            this.cmbWariantWydruku.NullText = null;
            this.cmbWariantWydruku.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbWariantWydruku.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWariantWydruku.Size = new System.Drawing.Size(499, 21);
            this.cmbWariantWydruku.TabIndex = 1;
            this.cmbWariantWydruku.ValueMember = "SyParam";
            this.cmbWariantWydruku.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbWariantWydruku_Format);
            // label18
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(11, 22);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(90, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "Wariant wydruku:";
            // cmbUporzadkowanieRdRejestru
            this.cmbUporzadkowanieRdRejestru._NazwaPola = "Uporządkowanie rodzaje rejestrów";
            this.cmbUporzadkowanieRdRejestru._PierwszaWartosc = -1;
            this.cmbUporzadkowanieRdRejestru._Wymagane = false;
            this.cmbUporzadkowanieRdRejestru.AddItemSeparator = ';';
            this.cmbUporzadkowanieRdRejestru.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbUporzadkowanieRdRejestru.BtnSzukajVisible = true;
            this.cmbUporzadkowanieRdRejestru.Caption = "";
            this.cmbUporzadkowanieRdRejestru.CaptionHeight = 17;
            this.cmbUporzadkowanieRdRejestru.CaptionStyle = style1;
            this.cmbUporzadkowanieRdRejestru.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbUporzadkowanieRdRejestru.ColumnCaptionHeight = 17;
            this.cmbUporzadkowanieRdRejestru.ColumnFooterHeight = 17;
            this.cmbUporzadkowanieRdRejestru.ColumnWidth = 100;
            this.cmbUporzadkowanieRdRejestru.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbUporzadkowanieRdRejestru.ContentHeight = 15;
            this.cmbUporzadkowanieRdRejestru.DataSource = this.bdsUporzadkowanieRdRejestrow;
            this.cmbUporzadkowanieRdRejestru.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbUporzadkowanieRdRejestru.DisplayMember = "Opis";
            this.cmbUporzadkowanieRdRejestru.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbUporzadkowanieRdRejestru.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbUporzadkowanieRdRejestru.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbUporzadkowanieRdRejestru.EditorHeight = 15;
            this.cmbUporzadkowanieRdRejestru.EvenRowStyle = style2;
            this.cmbUporzadkowanieRdRejestru.ExtendRightColumn = true;
            this.cmbUporzadkowanieRdRejestru.FooterStyle = style3;
            this.cmbUporzadkowanieRdRejestru.HeadingStyle = style4;
            this.cmbUporzadkowanieRdRejestru.HighLightRowStyle = style5;
            this.cmbUporzadkowanieRdRejestru.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbUporzadkowanieRdRejestru.Images"))));
            this.cmbUporzadkowanieRdRejestru.ItemHeight = 15;
            this.cmbUporzadkowanieRdRejestru.KolumnaOpisu = null;
            this.cmbUporzadkowanieRdRejestru.KontrolkaOpisu = null;
            this.cmbUporzadkowanieRdRejestru.Location = new System.Drawing.Point(246, 128);
            this.cmbUporzadkowanieRdRejestru.MatchEntryTimeout = ((long)(2000));
            this.cmbUporzadkowanieRdRejestru.MaxDropDownItems = ((short)(20));
            this.cmbUporzadkowanieRdRejestru.MaxLength = 32767;
            this.cmbUporzadkowanieRdRejestru.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbUporzadkowanieRdRejestru.Name = "cmbUporzadkowanieRdRejestru";
            this.cmbUporzadkowanieRdRejestru.NullText = null;
            this.cmbUporzadkowanieRdRejestru.OddRowStyle = style6;
            this.cmbUporzadkowanieRdRejestru.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbUporzadkowanieRdRejestru.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbUporzadkowanieRdRejestru.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbUporzadkowanieRdRejestru.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbUporzadkowanieRdRejestru.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbUporzadkowanieRdRejestru.SelectedStyle = style7;
            this.cmbUporzadkowanieRdRejestru.Size = new System.Drawing.Size(499, 21);
            this.cmbUporzadkowanieRdRejestru.Style = style8;
            this.cmbUporzadkowanieRdRejestru.TabIndex = 10;
            this.cmbUporzadkowanieRdRejestru.Tag = "VATRdRej";
            this.cmbUporzadkowanieRdRejestru.ValueMember = "Kod";
            this.cmbUporzadkowanieRdRejestru.BtnSzukajClick += new System.EventHandler(this.cmbUporzadkowanie_BtnSzukajClick);
            this.cmbUporzadkowanieRdRejestru.PropBag = resources.GetString("cmbUporzadkowanieRdRejestru.PropBag");
            // bdsUporzadkowanieRdRejestrow
            this.bdsUporzadkowanieRdRejestrow.DataSource = typeof(Infra.Typy.KodOpis);
            // label8
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 131);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(196, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Uporządkowanie rodzaje rejestrów VAT:";
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 77);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(219, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Uporządkowanie rejestry VAT - wykaz faktur:";
            // cmbUporzadkowanieRejestry
            this.cmbUporzadkowanieRejestry._NazwaPola = "Uporządkowanie rejestry VAT - zbiorówka";
            this.cmbUporzadkowanieRejestry._PierwszaWartosc = -1;
            this.cmbUporzadkowanieRejestry._Wymagane = false;
            this.cmbUporzadkowanieRejestry.AddItemSeparator = ';';
            this.cmbUporzadkowanieRejestry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbUporzadkowanieRejestry.BtnSzukajVisible = true;
            this.cmbUporzadkowanieRejestry.Caption = "";
            this.cmbUporzadkowanieRejestry.CaptionHeight = 17;
            this.cmbUporzadkowanieRejestry.CaptionStyle = style9;
            this.cmbUporzadkowanieRejestry.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbUporzadkowanieRejestry.ColumnCaptionHeight = 17;
            this.cmbUporzadkowanieRejestry.ColumnFooterHeight = 17;
            this.cmbUporzadkowanieRejestry.ColumnWidth = 100;
            this.cmbUporzadkowanieRejestry.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbUporzadkowanieRejestry.ContentHeight = 15;
            this.cmbUporzadkowanieRejestry.DataSource = this.bdsUporzadkowanieRejestry;
            this.cmbUporzadkowanieRejestry.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbUporzadkowanieRejestry.DisplayMember = "Opis";
            this.cmbUporzadkowanieRejestry.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbUporzadkowanieRejestry.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbUporzadkowanieRejestry.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbUporzadkowanieRejestry.EditorHeight = 15;
            this.cmbUporzadkowanieRejestry.EvenRowStyle = style10;
            this.cmbUporzadkowanieRejestry.ExtendRightColumn = true;
            this.cmbUporzadkowanieRejestry.FooterStyle = style11;
            this.cmbUporzadkowanieRejestry.HeadingStyle = style12;
            this.cmbUporzadkowanieRejestry.HighLightRowStyle = style13;
            this.cmbUporzadkowanieRejestry.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbUporzadkowanieRejestry.Images"))));
            this.cmbUporzadkowanieRejestry.ItemHeight = 15;
            this.cmbUporzadkowanieRejestry.KolumnaOpisu = null;
            this.cmbUporzadkowanieRejestry.KontrolkaOpisu = null;
            this.cmbUporzadkowanieRejestry.Location = new System.Drawing.Point(246, 101);
            this.cmbUporzadkowanieRejestry.MatchEntryTimeout = ((long)(2000));
            this.cmbUporzadkowanieRejestry.MaxDropDownItems = ((short)(20));
            this.cmbUporzadkowanieRejestry.MaxLength = 32767;
            this.cmbUporzadkowanieRejestry.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbUporzadkowanieRejestry.Name = "cmbUporzadkowanieRejestry";
            this.cmbUporzadkowanieRejestry.NullText = null;
            this.cmbUporzadkowanieRejestry.OddRowStyle = style14;
            this.cmbUporzadkowanieRejestry.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbUporzadkowanieRejestry.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbUporzadkowanieRejestry.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbUporzadkowanieRejestry.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbUporzadkowanieRejestry.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbUporzadkowanieRejestry.SelectedStyle = style15;
            this.cmbUporzadkowanieRejestry.Size = new System.Drawing.Size(499, 21);
            this.cmbUporzadkowanieRejestry.Style = style16;
            this.cmbUporzadkowanieRejestry.TabIndex = 8;
            this.cmbUporzadkowanieRejestry.Tag = "VATRej";
            this.cmbUporzadkowanieRejestry.ValueMember = "Kod";
            this.cmbUporzadkowanieRejestry.BtnSzukajClick += new System.EventHandler(this.cmbUporzadkowanie_BtnSzukajClick);
            this.cmbUporzadkowanieRejestry.PropBag = resources.GetString("cmbUporzadkowanieRejestry.PropBag");
            // bdsUporzadkowanieRejestry
            this.bdsUporzadkowanieRejestry.DataSource = typeof(Infra.Typy.KodOpis);
            // cmbUporzadkowanieFaktury
            this.cmbUporzadkowanieFaktury._NazwaPola = "Uporządkowanie rejestry VAT - wykaz faktur";
            this.cmbUporzadkowanieFaktury._PierwszaWartosc = -1;
            this.cmbUporzadkowanieFaktury._Wymagane = false;
            this.cmbUporzadkowanieFaktury.AddItemSeparator = ';';
            this.cmbUporzadkowanieFaktury.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbUporzadkowanieFaktury.BtnSzukajVisible = true;
            this.cmbUporzadkowanieFaktury.Caption = "";
            this.cmbUporzadkowanieFaktury.CaptionHeight = 17;
            this.cmbUporzadkowanieFaktury.CaptionStyle = style17;
            this.cmbUporzadkowanieFaktury.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbUporzadkowanieFaktury.ColumnCaptionHeight = 17;
            this.cmbUporzadkowanieFaktury.ColumnFooterHeight = 17;
            this.cmbUporzadkowanieFaktury.ColumnWidth = 100;
            this.cmbUporzadkowanieFaktury.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbUporzadkowanieFaktury.ContentHeight = 15;
            this.cmbUporzadkowanieFaktury.DataSource = this.bdsUporzadkowanieFaktury;
            this.cmbUporzadkowanieFaktury.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbUporzadkowanieFaktury.DisplayMember = "Opis";
            this.cmbUporzadkowanieFaktury.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbUporzadkowanieFaktury.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbUporzadkowanieFaktury.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbUporzadkowanieFaktury.EditorHeight = 15;
            this.cmbUporzadkowanieFaktury.EvenRowStyle = style18;
            this.cmbUporzadkowanieFaktury.ExtendRightColumn = true;
            this.cmbUporzadkowanieFaktury.FooterStyle = style19;
            this.cmbUporzadkowanieFaktury.HeadingStyle = style20;
            this.cmbUporzadkowanieFaktury.HighLightRowStyle = style21;
            this.cmbUporzadkowanieFaktury.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbUporzadkowanieFaktury.Images"))));
            this.cmbUporzadkowanieFaktury.ItemHeight = 15;
            this.cmbUporzadkowanieFaktury.KolumnaOpisu = null;
            this.cmbUporzadkowanieFaktury.KontrolkaOpisu = null;
            this.cmbUporzadkowanieFaktury.Location = new System.Drawing.Point(246, 74);
            this.cmbUporzadkowanieFaktury.MatchEntryTimeout = ((long)(2000));
            this.cmbUporzadkowanieFaktury.MaxDropDownItems = ((short)(20));
            this.cmbUporzadkowanieFaktury.MaxLength = 32767;
            this.cmbUporzadkowanieFaktury.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbUporzadkowanieFaktury.Name = "cmbUporzadkowanieFaktury";
            this.cmbUporzadkowanieFaktury.NullText = null;
            this.cmbUporzadkowanieFaktury.OddRowStyle = style22;
            this.cmbUporzadkowanieFaktury.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbUporzadkowanieFaktury.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbUporzadkowanieFaktury.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbUporzadkowanieFaktury.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbUporzadkowanieFaktury.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbUporzadkowanieFaktury.SelectedStyle = style23;
            this.cmbUporzadkowanieFaktury.Size = new System.Drawing.Size(499, 21);
            this.cmbUporzadkowanieFaktury.Style = style24;
            this.cmbUporzadkowanieFaktury.TabIndex = 6;
            this.cmbUporzadkowanieFaktury.Tag = "VATFaktury";
            this.cmbUporzadkowanieFaktury.ValueMember = "Kod";
            this.cmbUporzadkowanieFaktury.BtnSzukajClick += new System.EventHandler(this.cmbUporzadkowanie_BtnSzukajClick);
            this.cmbUporzadkowanieFaktury.PropBag = resources.GetString("cmbUporzadkowanieFaktury.PropBag");
            // bdsUporzadkowanieFaktury
            this.bdsUporzadkowanieFaktury.DataSource = typeof(Infra.Typy.KodOpis);
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 104);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(207, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Uporządkowanie rejestry VAT - zbiorówka:";
            // tableLayoutPanel1
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlWyborDokumentow, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 226);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(777, 151);
            this.tableLayoutPanel1.TabIndex = 20;
            // pnlWyborDokumentow
            this.pnlWyborDokumentow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWyborDokumentow.Location = new System.Drawing.Point(0, 0);
            this.pnlWyborDokumentow.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborDokumentow.Name = "pnlWyborDokumentow";
            this.pnlWyborDokumentow.Size = new System.Drawing.Size(777, 151);
            this.pnlWyborDokumentow.TabIndex = 20;
            // pnlWyborDokumentow.ZawartoscGora
            this.pnlWyborDokumentow.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.panel5);
            this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.rbWyborDokWprowadzane);
            this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.cmbWyborDokDef);
            this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.rbWyborDokWgDef);
            this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.lblWyborDokumentowOpis);
            this.pnlWyborDokumentow.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborDokumentow.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.pnlWyborDokumentow.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborDokumentow.ZawartoscGora.Name = "ZawartoscGora";
            this.pnlWyborDokumentow.ZawartoscGora.Size = new System.Drawing.Size(747, 30);
            this.pnlWyborDokumentow.ZawartoscGora.TabIndex = 0;
            // pnlWyborDokumentow.ZawartoscRozwinieta
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Controls.Add(this.dgDefWybDok);
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Size = new System.Drawing.Size(777, 121);
            this.pnlWyborDokumentow.ZawartoscRozwinieta.TabIndex = 0;
            // panel5
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Location = new System.Drawing.Point(266, 4);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1, 20);
            this.panel5.TabIndex = 18;
            // rbWyborDokWprowadzane
            this.rbWyborDokWprowadzane.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbWyborDokWprowadzane.AutoSize = true;
            this.rbWyborDokWprowadzane.Location = new System.Drawing.Point(131, 5);
            this.rbWyborDokWprowadzane.Name = "rbWyborDokWprowadzane";
            this.rbWyborDokWprowadzane.Size = new System.Drawing.Size(93, 17);
            this.rbWyborDokWprowadzane.TabIndex = 16;
            this.rbWyborDokWprowadzane.TabStop = true;
            this.rbWyborDokWprowadzane.Text = "Wprowadzany";
            this.rbWyborDokWprowadzane.UseVisualStyleBackColor = true;
            this.rbWyborDokWprowadzane.CheckedChanged += new System.EventHandler(this.rbWyborDokumentow_CheckedChanged);
            // cmbWyborDokDef
            this.cmbWyborDokDef._NazwaPola = "Wybór dokumentów - definicja";
            this.cmbWyborDokDef._PierwszaWartosc = 0;
            this.cmbWyborDokDef._Wymagane = true;
            this.cmbWyborDokDef.AddItemSeparator = ';';
            this.cmbWyborDokDef.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmbWyborDokDef.BtnSzukajVisible = true;
            this.cmbWyborDokDef.Caption = "";
            this.cmbWyborDokDef.CaptionHeight = 17;
            this.cmbWyborDokDef.CaptionStyle = style25;
            this.cmbWyborDokDef.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbWyborDokDef.ColumnCaptionHeight = 17;
            this.cmbWyborDokDef.ColumnFooterHeight = 17;
            this.cmbWyborDokDef.ColumnWidth = 100;
            this.cmbWyborDokDef.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbWyborDokDef.ContentHeight = 15;
            this.cmbWyborDokDef.DataSource = this.bdsWyborDokSymb;
            this.cmbWyborDokDef.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbWyborDokDef.DisplayMember = "Kod";
            this.cmbWyborDokDef.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbWyborDokDef.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbWyborDokDef.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWyborDokDef.EditorHeight = 15;
            this.cmbWyborDokDef.EvenRowStyle = style26;
            this.cmbWyborDokDef.ExtendRightColumn = true;
            this.cmbWyborDokDef.FooterStyle = style27;
            this.cmbWyborDokDef.HeadingStyle = style28;
            this.cmbWyborDokDef.HighLightRowStyle = style29;
            this.cmbWyborDokDef.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWyborDokDef.Images"))));
            this.cmbWyborDokDef.ItemHeight = 15;
            this.cmbWyborDokDef.KolumnaOpisu = null;
            this.cmbWyborDokDef.KontrolkaOpisu = null;
            this.cmbWyborDokDef.Location = new System.Drawing.Point(428, 5);
            this.cmbWyborDokDef.MatchEntryTimeout = ((long)(2000));
            this.cmbWyborDokDef.MaxDropDownItems = ((short)(20));
            this.cmbWyborDokDef.MaxLength = 32767;
            this.cmbWyborDokDef.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbWyborDokDef.Name = "cmbWyborDokDef";
            this.cmbWyborDokDef.NullText = null;
            this.cmbWyborDokDef.OddRowStyle = style30;
            this.cmbWyborDokDef.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbWyborDokDef.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWyborDokDef.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbWyborDokDef.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbWyborDokDef.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbWyborDokDef.SelectedStyle = style31;
            this.cmbWyborDokDef.Size = new System.Drawing.Size(179, 21);
            this.cmbWyborDokDef.Style = style32;
            this.cmbWyborDokDef.TabIndex = 17;
            this.cmbWyborDokDef.ValueMember = "Kod";
            this.cmbWyborDokDef.BtnSzukajClick += new System.EventHandler(this.cmbWyborDokDef_BtnSzukajClick);
            this.cmbWyborDokDef.PropBag = resources.GetString("cmbWyborDokDef.PropBag");
            // bdsWyborDokSymb
            this.bdsWyborDokSymb.DataSource = typeof(Infra.Typy.KodOpis);
            this.bdsWyborDokSymb.CurrentChanged += new System.EventHandler(this.bdsWyborDokSymb_CurrentChanged);
            // rbWyborDokWgDef
            this.rbWyborDokWgDef.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbWyborDokWgDef.AutoSize = true;
            this.rbWyborDokWgDef.Location = new System.Drawing.Point(291, 5);
            this.rbWyborDokWgDef.Name = "rbWyborDokWgDef";
            this.rbWyborDokWgDef.Size = new System.Drawing.Size(102, 17);
            this.rbWyborDokWgDef.TabIndex = 15;
            this.rbWyborDokWgDef.TabStop = true;
            this.rbWyborDokWgDef.Text = "Według definicji";
            this.rbWyborDokWgDef.UseVisualStyleBackColor = true;
            this.rbWyborDokWgDef.CheckedChanged += new System.EventHandler(this.rbWyborDokumentow_CheckedChanged);
            // lblWyborDokumentowOpis
            this.lblWyborDokumentowOpis.AutoSize = true;
            this.lblWyborDokumentowOpis.Location = new System.Drawing.Point(4, 7);
            this.lblWyborDokumentowOpis.Name = "lblWyborDokumentowOpis";
            this.lblWyborDokumentowOpis.Size = new System.Drawing.Size(105, 13);
            this.lblWyborDokumentowOpis.TabIndex = 14;
            this.lblWyborDokumentowOpis.Text = "Wybór dokumentów:";
            // dgDefWybDok
            this.dgDefWybDok.AutoSearchDelay = 5D;
            this.dgDefWybDok.ColumnInfo = resources.GetString("dgDefWybDok.ColumnInfo");
            this.dgDefWybDok.DataSource = this.bdsWybDok;
            this.dgDefWybDok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDefWybDok.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgDefWybDok.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgDefWybDok.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.dgDefWybDok.Location = new System.Drawing.Point(0, 0);
            this.dgDefWybDok.Name = "dgDefWybDok";
            this.dgDefWybDok.OriginalFilter = "";
            this.dgDefWybDok.Rows.Count = 2;
            this.dgDefWybDok.Rows.DefaultSize = 17;
            this.dgDefWybDok.Rows.Fixed = 2;
            this.dgDefWybDok.Size = new System.Drawing.Size(777, 121);
            this.dgDefWybDok.StyleInfo = resources.GetString("dgDefWybDok.StyleInfo");
            this.dgDefWybDok.TabIndex = 0;
            // bdsWybDok
            this.bdsWybDok.DataMember = "FKWyborDokDef";
            this.bdsWybDok.DataSource = this.dsWybDok;
            this.bdsWybDok.Filter = "";
            // dsWybDok
            this.dsWybDok.DataSetName = "DSWybDok";
            this.dsWybDok.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // groupBox1
            this.groupBox1.Controls.Add(this.lblOkresDo);
            this.groupBox1.Controls.Add(this.cmbOkresDo);
            this.groupBox1.Controls.Add(this.cmbOkresOd);
            this.groupBox1.Controls.Add(this.lblOkresOd);
            this.groupBox1.Controls.Add(this.rbRejestryZakupu);
            this.groupBox1.Controls.Add(this.rbRejestrySprzedazy);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.cmbOkresOkres);
            this.groupBox1.Controls.Add(this.cmbOkresRodzaj);
            this.groupBox1.Controls.Add(this.cmbWzorzecPrezentacjiRdRejestru);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cmbWzorzecPrezentacjiRejestry);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cmbWzorzecPrezentacjiFaktury);
            this.groupBox1.Controls.Add(this.lstStatusDokumentow);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(777, 226);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parametry podstawowe";
            // lblOkresDo
            this.lblOkresDo.AutoSize = true;
            this.lblOkresDo.Location = new System.Drawing.Point(614, 107);
            this.lblOkresDo.Name = "lblOkresDo";
            this.lblOkresDo.Size = new System.Drawing.Size(22, 13);
            this.lblOkresDo.TabIndex = 25;
            this.lblOkresDo.Text = "do:";
            // cmbOkresDo
            this.cmbOkresDo._NazwaPola = "Okres";
            this.cmbOkresDo._PierwszaWartosc = -1;
            this.cmbOkresDo._Wymagane = false;
            this.cmbOkresDo.AddItemSeparator = ';';
            this.cmbOkresDo.AllowSort = false;
            this.cmbOkresDo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOkresDo.Caption = "";
            this.cmbOkresDo.CaptionHeight = 17;
            this.cmbOkresDo.CaptionStyle = style33;
            this.cmbOkresDo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbOkresDo.ColumnCaptionHeight = 17;
            this.cmbOkresDo.ColumnFooterHeight = 17;
            this.cmbOkresDo.ColumnWidth = 100;
            this.cmbOkresDo.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbOkresDo.ContentHeight = 15;
            this.cmbOkresDo.DataSource = this.bdsOkresyMcDo;
            this.cmbOkresDo.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbOkresDo.DisplayMember = "CustRokMies";
            this.cmbOkresDo.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.RightDown;
            this.cmbOkresDo.DropDownWidth = 260;
            this.cmbOkresDo.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbOkresDo.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbOkresDo.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresDo.EditorHeight = 15;
            this.cmbOkresDo.EvenRowStyle = style34;
            this.cmbOkresDo.ExtendRightColumn = true;
            this.cmbOkresDo.FooterStyle = style35;
            this.cmbOkresDo.HeadingStyle = style36;
            this.cmbOkresDo.HighLightRowStyle = style37;
            this.cmbOkresDo.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkresDo.Images"))));
            this.cmbOkresDo.ItemHeight = 15;
            this.cmbOkresDo.KolumnaOpisu = null;
            this.cmbOkresDo.KontrolkaOpisu = null;
            this.cmbOkresDo.Location = new System.Drawing.Point(644, 104);
            this.cmbOkresDo.MatchEntryTimeout = ((long)(2000));
            this.cmbOkresDo.MaxDropDownItems = ((short)(20));
            this.cmbOkresDo.MaxLength = 32767;
            this.cmbOkresDo.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbOkresDo.Name = "cmbOkresDo";
            this.cmbOkresDo.NullText = null;
            this.cmbOkresDo.OddRowStyle = style38;
            this.cmbOkresDo.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkresDo.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresDo.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbOkresDo.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkresDo.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbOkresDo.SelectedStyle = style39;
            this.cmbOkresDo.Size = new System.Drawing.Size(105, 21);
            this.cmbOkresDo.Style = style40;
            this.cmbOkresDo.TabIndex = 24;
            this.cmbOkresDo.PropBag = resources.GetString("cmbOkresDo.PropBag");
            // bdsOkresyMcDo
            this.bdsOkresyMcDo.DataMember = "FKOkresySprawozdawcze";
            this.bdsOkresyMcDo.DataSource = this.dsWartDomyslne;
            this.bdsOkresyMcDo.CurrentChanged += new System.EventHandler(this.bdsOkresyMcDo_CurrentChanged);
            // dsWartDomyslne
            this.dsWartDomyslne.DataSetName = "DSWartosciDomyslneEwVAT";
            this.dsWartDomyslne.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // cmbOkresOd
            this.cmbOkresOd._NazwaPola = "Okres";
            this.cmbOkresOd._PierwszaWartosc = -1;
            this.cmbOkresOd._Wymagane = false;
            this.cmbOkresOd.AddItemSeparator = ';';
            this.cmbOkresOd.AllowSort = false;
            this.cmbOkresOd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOkresOd.Caption = "";
            this.cmbOkresOd.CaptionHeight = 17;
            this.cmbOkresOd.CaptionStyle = style41;
            this.cmbOkresOd.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbOkresOd.ColumnCaptionHeight = 17;
            this.cmbOkresOd.ColumnFooterHeight = 17;
            this.cmbOkresOd.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbOkresOd.ContentHeight = 15;
            this.cmbOkresOd.DataSource = this.bdsOkresyMcOd;
            this.cmbOkresOd.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbOkresOd.DisplayMember = "CustRokMies";
            this.cmbOkresOd.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.RightDown;
            this.cmbOkresOd.DropDownWidth = 260;
            this.cmbOkresOd.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbOkresOd.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbOkresOd.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresOd.EditorHeight = 15;
            this.cmbOkresOd.EvenRowStyle = style42;
            this.cmbOkresOd.ExtendRightColumn = true;
            this.cmbOkresOd.FooterStyle = style43;
            this.cmbOkresOd.HeadingStyle = style44;
            this.cmbOkresOd.HighLightRowStyle = style45;
            this.cmbOkresOd.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkresOd.Images"))));
            this.cmbOkresOd.ItemHeight = 15;
            this.cmbOkresOd.KolumnaOpisu = null;
            this.cmbOkresOd.KontrolkaOpisu = null;
            this.cmbOkresOd.Location = new System.Drawing.Point(498, 104);
            this.cmbOkresOd.MatchEntryTimeout = ((long)(2000));
            this.cmbOkresOd.MaxDropDownItems = ((short)(20));
            this.cmbOkresOd.MaxLength = 32767;
            this.cmbOkresOd.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbOkresOd.Name = "cmbOkresOd";
            this.cmbOkresOd.NullText = null;
            this.cmbOkresOd.OddRowStyle = style46;
            this.cmbOkresOd.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkresOd.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresOd.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbOkresOd.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkresOd.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbOkresOd.SelectedStyle = style47;
            this.cmbOkresOd.Size = new System.Drawing.Size(105, 21);
            this.cmbOkresOd.Style = style48;
            this.cmbOkresOd.TabIndex = 23;
            this.cmbOkresOd.PropBag = resources.GetString("cmbOkresOd.PropBag");
            // bdsOkresyMcOd
            this.bdsOkresyMcOd.DataMember = "FKOkresySprawozdawcze";
            this.bdsOkresyMcOd.DataSource = this.dsWartDomyslne;
            this.bdsOkresyMcOd.CurrentChanged += new System.EventHandler(this.bdsOkresyMcOd_CurrentChanged);
            // lblOkresOd
            this.lblOkresOd.AutoSize = true;
            this.lblOkresOd.Location = new System.Drawing.Point(471, 107);
            this.lblOkresOd.Name = "lblOkresOd";
            this.lblOkresOd.Size = new System.Drawing.Size(22, 13);
            this.lblOkresOd.TabIndex = 22;
            this.lblOkresOd.Text = "od:";
            // rbRejestryZakupu
            this.rbRejestryZakupu.AutoSize = true;
            this.rbRejestryZakupu.Location = new System.Drawing.Point(360, 133);
            this.rbRejestryZakupu.Name = "rbRejestryZakupu";
            this.rbRejestryZakupu.Size = new System.Drawing.Size(62, 17);
            this.rbRejestryZakupu.TabIndex = 21;
            this.rbRejestryZakupu.Text = "Zakupu";
            this.rbRejestryZakupu.UseVisualStyleBackColor = true;
            this.rbRejestryZakupu.CheckedChanged += new System.EventHandler(this.rbRejstrySR_CheckedChanged);
            // rbRejestrySprzedazy
            this.rbRejestrySprzedazy.AutoSize = true;
            this.rbRejestrySprzedazy.Location = new System.Drawing.Point(220, 133);
            this.rbRejestrySprzedazy.Name = "rbRejestrySprzedazy";
            this.rbRejestrySprzedazy.Size = new System.Drawing.Size(74, 17);
            this.rbRejestrySprzedazy.TabIndex = 20;
            this.rbRejestrySprzedazy.Text = "Sprzedaży";
            this.rbRejestrySprzedazy.UseVisualStyleBackColor = true;
            this.rbRejestrySprzedazy.CheckedChanged += new System.EventHandler(this.rbRejstrySR_CheckedChanged);
            // label19
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(15, 135);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(48, 13);
            this.label19.TabIndex = 19;
            this.label19.Text = "Rejestry:";
            // cmbOkresOkres
            this.cmbOkresOkres._NazwaPola = "Wybór okresu - okres";
            this.cmbOkresOkres._PierwszaWartosc = -1;
            this.cmbOkresOkres._Wymagane = true;
            this.cmbOkresOkres.BackColor = System.Drawing.SystemColors.Control;
            this.cmbOkresOkres.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOkresOkres.Enabled = false;
            this.cmbOkresOkres.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresOkres.FormattingEnabled = true;
            this.cmbOkresOkres.Location = new System.Drawing.Point(378, 104);
            this.cmbOkresOkres.Name = "cmbOkresOkres";
            this.cmbOkresOkres.NullText = null;
            this.cmbOkresOkres.ReadOnly = true;
            this.cmbOkresOkres.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkresOkres.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresOkres.Size = new System.Drawing.Size(81, 21);
            this.cmbOkresOkres.TabIndex = 15;
            this.cmbOkresOkres.SelectedIndexChanged += new System.EventHandler(this.cmbOkresOkres_SelectedIndexChanged);
            this.cmbOkresOkres.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbOkresOkres_Format);
            // cmbOkresRodzaj
            this.cmbOkresRodzaj._NazwaPola = "Wybór okresu - rodzaj";
            this.cmbOkresRodzaj._PierwszaWartosc = -1;
            this.cmbOkresRodzaj._Wymagane = true;
            this.cmbOkresRodzaj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOkresRodzaj.FormattingEnabled = true;
            this.cmbOkresRodzaj.Location = new System.Drawing.Point(220, 104);
            this.cmbOkresRodzaj.Name = "cmbOkresRodzaj";
            this.cmbOkresRodzaj.NullText = null;
            this.cmbOkresRodzaj.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkresRodzaj.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresRodzaj.Size = new System.Drawing.Size(137, 21);
            this.cmbOkresRodzaj.TabIndex = 14;
            this.cmbOkresRodzaj.SelectedIndexChanged += new System.EventHandler(this.cmbOkresRodzaj_SelectedIndexChanged);
            this.cmbOkresRodzaj.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbOkresRodzaj_Format);
            // cmbWzorzecPrezentacjiRdRejestru
            this.cmbWzorzecPrezentacjiRdRejestru._NazwaPola = "Wzorzec rodzaje rejestrów";
            this.cmbWzorzecPrezentacjiRdRejestru._PierwszaWartosc = 0;
            this.cmbWzorzecPrezentacjiRdRejestru._Wymagane = false;
            this.cmbWzorzecPrezentacjiRdRejestru.AddItemSeparator = ';';
            this.cmbWzorzecPrezentacjiRdRejestru.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbWzorzecPrezentacjiRdRejestru.BtnSzukajVisible = true;
            this.cmbWzorzecPrezentacjiRdRejestru.Caption = "";
            this.cmbWzorzecPrezentacjiRdRejestru.CaptionHeight = 17;
            this.cmbWzorzecPrezentacjiRdRejestru.CaptionStyle = style49;
            this.cmbWzorzecPrezentacjiRdRejestru.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbWzorzecPrezentacjiRdRejestru.ColumnCaptionHeight = 17;
            this.cmbWzorzecPrezentacjiRdRejestru.ColumnFooterHeight = 17;
            this.cmbWzorzecPrezentacjiRdRejestru.ColumnWidth = 100;
            this.cmbWzorzecPrezentacjiRdRejestru.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbWzorzecPrezentacjiRdRejestru.ContentHeight = 15;
            this.cmbWzorzecPrezentacjiRdRejestru.DataSource = this.bdsWzorzecRdRejestrow;
            this.cmbWzorzecPrezentacjiRdRejestru.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbWzorzecPrezentacjiRdRejestru.DisplayMember = "ExprKodOperSymb";
            this.cmbWzorzecPrezentacjiRdRejestru.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbWzorzecPrezentacjiRdRejestru.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbWzorzecPrezentacjiRdRejestru.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWzorzecPrezentacjiRdRejestru.EditorHeight = 15;
            this.cmbWzorzecPrezentacjiRdRejestru.EvenRowStyle = style50;
            this.cmbWzorzecPrezentacjiRdRejestru.ExtendRightColumn = true;
            this.cmbWzorzecPrezentacjiRdRejestru.FooterStyle = style51;
            this.cmbWzorzecPrezentacjiRdRejestru.HeadingStyle = style52;
            this.cmbWzorzecPrezentacjiRdRejestru.HighLightRowStyle = style53;
            this.cmbWzorzecPrezentacjiRdRejestru.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWzorzecPrezentacjiRdRejestru.Images"))));
            this.cmbWzorzecPrezentacjiRdRejestru.ItemHeight = 15;
            this.cmbWzorzecPrezentacjiRdRejestru.KolumnaOpisu = null;
            this.cmbWzorzecPrezentacjiRdRejestru.KontrolkaOpisu = null;
            this.cmbWzorzecPrezentacjiRdRejestru.Location = new System.Drawing.Point(220, 77);
            this.cmbWzorzecPrezentacjiRdRejestru.MatchEntryTimeout = ((long)(2000));
            this.cmbWzorzecPrezentacjiRdRejestru.MaxDropDownItems = ((short)(20));
            this.cmbWzorzecPrezentacjiRdRejestru.MaxLength = 32767;
            this.cmbWzorzecPrezentacjiRdRejestru.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbWzorzecPrezentacjiRdRejestru.Name = "cmbWzorzecPrezentacjiRdRejestru";
            this.cmbWzorzecPrezentacjiRdRejestru.NullText = null;
            this.cmbWzorzecPrezentacjiRdRejestru.OddRowStyle = style54;
            this.cmbWzorzecPrezentacjiRdRejestru.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbWzorzecPrezentacjiRdRejestru.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWzorzecPrezentacjiRdRejestru.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbWzorzecPrezentacjiRdRejestru.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbWzorzecPrezentacjiRdRejestru.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbWzorzecPrezentacjiRdRejestru.SelectedStyle = style55;
            this.cmbWzorzecPrezentacjiRdRejestru.Size = new System.Drawing.Size(529, 21);
            this.cmbWzorzecPrezentacjiRdRejestru.Style = style56;
            this.cmbWzorzecPrezentacjiRdRejestru.TabIndex = 11;
            this.cmbWzorzecPrezentacjiRdRejestru.Tag = "VATRdRej";
            this.cmbWzorzecPrezentacjiRdRejestru.ValueMember = "ExprKodOperSymb";
            this.cmbWzorzecPrezentacjiRdRejestru.BtnSzukajClick += new System.EventHandler(this.cmbWzorzecPrezentacji_BtnSzukajClick);
            this.cmbWzorzecPrezentacjiRdRejestru.PropBag = resources.GetString("cmbWzorzecPrezentacjiRdRejestru.PropBag");
            // bdsWzorzecRdRejestrow
            this.bdsWzorzecRdRejestrow.DataMember = "FKVATWzorce";
            this.bdsWzorzecRdRejestrow.DataSource = this.dsWzorce;
            this.bdsWzorzecRdRejestrow.Filter = "WzrVatRodz='VATRdRej'";
            // dsWzorce
            this.dsWzorce.DataSetName = "DSWzorceWydrukowEwVAT";
            this.dsWzorce.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // label9
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 81);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(134, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "Wzorzec rodzaje rejestrów:";
            // cmbWzorzecPrezentacjiRejestry
            this.cmbWzorzecPrezentacjiRejestry._NazwaPola = "Wzorzec rejestry VAT - zbiorówka";
            this.cmbWzorzecPrezentacjiRejestry._PierwszaWartosc = 0;
            this.cmbWzorzecPrezentacjiRejestry._Wymagane = false;
            this.cmbWzorzecPrezentacjiRejestry.AddItemSeparator = ';';
            this.cmbWzorzecPrezentacjiRejestry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbWzorzecPrezentacjiRejestry.BtnSzukajVisible = true;
            this.cmbWzorzecPrezentacjiRejestry.Caption = "";
            this.cmbWzorzecPrezentacjiRejestry.CaptionHeight = 17;
            this.cmbWzorzecPrezentacjiRejestry.CaptionStyle = style57;
            this.cmbWzorzecPrezentacjiRejestry.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbWzorzecPrezentacjiRejestry.ColumnCaptionHeight = 17;
            this.cmbWzorzecPrezentacjiRejestry.ColumnFooterHeight = 17;
            this.cmbWzorzecPrezentacjiRejestry.ColumnWidth = 100;
            this.cmbWzorzecPrezentacjiRejestry.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbWzorzecPrezentacjiRejestry.ContentHeight = 15;
            this.cmbWzorzecPrezentacjiRejestry.DataSource = this.bdsWzorzecRejestry;
            this.cmbWzorzecPrezentacjiRejestry.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbWzorzecPrezentacjiRejestry.DisplayMember = "ExprKodOperSymb";
            this.cmbWzorzecPrezentacjiRejestry.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbWzorzecPrezentacjiRejestry.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbWzorzecPrezentacjiRejestry.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWzorzecPrezentacjiRejestry.EditorHeight = 15;
            this.cmbWzorzecPrezentacjiRejestry.EvenRowStyle = style58;
            this.cmbWzorzecPrezentacjiRejestry.ExtendRightColumn = true;
            this.cmbWzorzecPrezentacjiRejestry.FooterStyle = style59;
            this.cmbWzorzecPrezentacjiRejestry.HeadingStyle = style60;
            this.cmbWzorzecPrezentacjiRejestry.HighLightRowStyle = style61;
            this.cmbWzorzecPrezentacjiRejestry.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWzorzecPrezentacjiRejestry.Images"))));
            this.cmbWzorzecPrezentacjiRejestry.ItemHeight = 15;
            this.cmbWzorzecPrezentacjiRejestry.KolumnaOpisu = null;
            this.cmbWzorzecPrezentacjiRejestry.KontrolkaOpisu = null;
            this.cmbWzorzecPrezentacjiRejestry.Location = new System.Drawing.Point(220, 50);
            this.cmbWzorzecPrezentacjiRejestry.MatchEntryTimeout = ((long)(2000));
            this.cmbWzorzecPrezentacjiRejestry.MaxDropDownItems = ((short)(20));
            this.cmbWzorzecPrezentacjiRejestry.MaxLength = 32767;
            this.cmbWzorzecPrezentacjiRejestry.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbWzorzecPrezentacjiRejestry.Name = "cmbWzorzecPrezentacjiRejestry";
            this.cmbWzorzecPrezentacjiRejestry.NullText = null;
            this.cmbWzorzecPrezentacjiRejestry.OddRowStyle = style62;
            this.cmbWzorzecPrezentacjiRejestry.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbWzorzecPrezentacjiRejestry.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWzorzecPrezentacjiRejestry.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbWzorzecPrezentacjiRejestry.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbWzorzecPrezentacjiRejestry.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbWzorzecPrezentacjiRejestry.SelectedStyle = style63;
            this.cmbWzorzecPrezentacjiRejestry.Size = new System.Drawing.Size(529, 21);
            this.cmbWzorzecPrezentacjiRejestry.Style = style64;
            this.cmbWzorzecPrezentacjiRejestry.TabIndex = 9;
            this.cmbWzorzecPrezentacjiRejestry.Tag = "VATRej";
            this.cmbWzorzecPrezentacjiRejestry.ValueMember = "ExprKodOperSymb";
            this.cmbWzorzecPrezentacjiRejestry.BtnSzukajClick += new System.EventHandler(this.cmbWzorzecPrezentacji_BtnSzukajClick);
            this.cmbWzorzecPrezentacjiRejestry.PropBag = resources.GetString("cmbWzorzecPrezentacjiRejestry.PropBag");
            // bdsWzorzecRejestry
            this.bdsWzorzecRejestry.DataMember = "FKVATWzorce";
            this.bdsWzorzecRejestry.DataSource = this.dsWzorce;
            this.bdsWzorzecRejestry.Filter = "WzrVatRodz='VATRej'";
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 54);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(169, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Wzorzec rejestry VAT - zbiorówka:";
            // cmbWzorzecPrezentacjiFaktury
            this.cmbWzorzecPrezentacjiFaktury._NazwaPola = "Wzorzec rejestry VAT - wykaz faktur";
            this.cmbWzorzecPrezentacjiFaktury._PierwszaWartosc = 0;
            this.cmbWzorzecPrezentacjiFaktury._Wymagane = false;
            this.cmbWzorzecPrezentacjiFaktury.AddItemSeparator = ';';
            this.cmbWzorzecPrezentacjiFaktury.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbWzorzecPrezentacjiFaktury.BtnSzukajVisible = true;
            this.cmbWzorzecPrezentacjiFaktury.Caption = "";
            this.cmbWzorzecPrezentacjiFaktury.CaptionHeight = 17;
            this.cmbWzorzecPrezentacjiFaktury.CaptionStyle = style65;
            this.cmbWzorzecPrezentacjiFaktury.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbWzorzecPrezentacjiFaktury.ColumnCaptionHeight = 17;
            this.cmbWzorzecPrezentacjiFaktury.ColumnFooterHeight = 17;
            this.cmbWzorzecPrezentacjiFaktury.ColumnWidth = 100;
            this.cmbWzorzecPrezentacjiFaktury.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbWzorzecPrezentacjiFaktury.ContentHeight = 15;
            this.cmbWzorzecPrezentacjiFaktury.DataSource = this.bdsWzorecFaktury;
            this.cmbWzorzecPrezentacjiFaktury.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbWzorzecPrezentacjiFaktury.DisplayMember = "ExprKodOperSymb";
            this.cmbWzorzecPrezentacjiFaktury.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbWzorzecPrezentacjiFaktury.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbWzorzecPrezentacjiFaktury.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWzorzecPrezentacjiFaktury.EditorHeight = 15;
            this.cmbWzorzecPrezentacjiFaktury.EvenRowStyle = style66;
            this.cmbWzorzecPrezentacjiFaktury.ExtendRightColumn = true;
            this.cmbWzorzecPrezentacjiFaktury.FooterStyle = style67;
            this.cmbWzorzecPrezentacjiFaktury.HeadingStyle = style68;
            this.cmbWzorzecPrezentacjiFaktury.HighLightRowStyle = style69;
            this.cmbWzorzecPrezentacjiFaktury.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWzorzecPrezentacjiFaktury.Images"))));
            this.cmbWzorzecPrezentacjiFaktury.ItemHeight = 15;
            this.cmbWzorzecPrezentacjiFaktury.KolumnaOpisu = null;
            this.cmbWzorzecPrezentacjiFaktury.KontrolkaOpisu = null;
            this.cmbWzorzecPrezentacjiFaktury.Location = new System.Drawing.Point(220, 23);
            this.cmbWzorzecPrezentacjiFaktury.MatchEntryTimeout = ((long)(2000));
            this.cmbWzorzecPrezentacjiFaktury.MaxDropDownItems = ((short)(20));
            this.cmbWzorzecPrezentacjiFaktury.MaxLength = 32767;
            this.cmbWzorzecPrezentacjiFaktury.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbWzorzecPrezentacjiFaktury.Name = "cmbWzorzecPrezentacjiFaktury";
            this.cmbWzorzecPrezentacjiFaktury.NullText = null;
            this.cmbWzorzecPrezentacjiFaktury.OddRowStyle = style70;
            this.cmbWzorzecPrezentacjiFaktury.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbWzorzecPrezentacjiFaktury.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWzorzecPrezentacjiFaktury.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbWzorzecPrezentacjiFaktury.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbWzorzecPrezentacjiFaktury.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbWzorzecPrezentacjiFaktury.SelectedStyle = style71;
            this.cmbWzorzecPrezentacjiFaktury.Size = new System.Drawing.Size(529, 21);
            this.cmbWzorzecPrezentacjiFaktury.Style = style72;
            this.cmbWzorzecPrezentacjiFaktury.TabIndex = 1;
            this.cmbWzorzecPrezentacjiFaktury.Tag = "VATFaktury";
            this.cmbWzorzecPrezentacjiFaktury.ValueMember = "ExprKodOperSymb";
            this.cmbWzorzecPrezentacjiFaktury.BtnSzukajClick += new System.EventHandler(this.cmbWzorzecPrezentacji_BtnSzukajClick);
            this.cmbWzorzecPrezentacjiFaktury.PropBag = resources.GetString("cmbWzorzecPrezentacjiFaktury.PropBag");
            // bdsWzorecFaktury
            this.bdsWzorecFaktury.DataMember = "FKVATWzorce";
            this.bdsWzorecFaktury.DataSource = this.dsWzorce;
            this.bdsWzorecFaktury.Filter = "WzrVatRodz='VATFaktury'";
            // lstStatusDokumentow
            this.lstStatusDokumentow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lstStatusDokumentow.CheckOnClick = true;
            this.lstStatusDokumentow.FormattingEnabled = true;
            this.lstStatusDokumentow.Location = new System.Drawing.Point(220, 159);
            this.lstStatusDokumentow.Name = "lstStatusDokumentow";
            this.lstStatusDokumentow.Size = new System.Drawing.Size(529, 49);
            this.lstStatusDokumentow.TabIndex = 7;
            this.lstStatusDokumentow.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.lstStatusDokumentow_Format);
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 162);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Status dokumentów:";
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Wybór okresu:";
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(181, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Wzorzec rejestry VAT - wykaz faktur:";
            // panel2
            this.panel2.Controls.Add(this.btnAnuluj);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.infraFormExtender1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 578);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(793, 36);
            this.panel2.TabIndex = 1;
            // btnAnuluj
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(706, 6);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 2;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // btnOK
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(625, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // infraFormExtender1
            this.infraFormExtender1.Location = new System.Drawing.Point(16, 13);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 0;
            this.infraFormExtender1.TabStop = false;
            // walStatusDok
            this.walStatusDok._Kontrolka = this.lstStatusDokumentow;
            this.walStatusDok._NazwaKontrolki = "Status dokumentów";
            this.walStatusDok._WalidacjaGdyKontrolkaNiewidoczna = true;
            this.walStatusDok._WymaganeValidation += new Infra.Formy.ValidateControl(this.walStatusDok__WymaganeValidation);
            // walRejstrySR
            this.walRejstrySR._Kontrolka = this.rbRejestryZakupu;
            this.walRejstrySR._NazwaKontrolki = "Rejestry";
            this.walRejstrySR._WymaganeValidation += new Infra.Formy.ValidateControl(this.walRejstrySR__WymaganeValidation);
            // FrmWartosciDomyslneEwVATDM
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(793, 614);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWartosciDomyslneEwVATDM";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Aktualizacja parametrów {0} funkcja: {1} - {2}";
            this.Load += new System.EventHandler(this.FrmWartosciDomyslneEwVATDM_Load);
            this.panel1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUporzadkowanieRdRejestru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieRdRejestrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUporzadkowanieRejestry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieRejestry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUporzadkowanieFaktury)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieFaktury)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlWyborDokumentow.ZawartoscGora.ResumeLayout(false);
            this.pnlWyborDokumentow.ZawartoscGora.PerformLayout();
            this.pnlWyborDokumentow.ZawartoscRozwinieta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborDokumentow)).EndInit();
            this.pnlWyborDokumentow.ResumeLayout(false);
            this.pnlWyborDokumentow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWyborDokDef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWyborDokSymb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDefWybDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybDok)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacjiRdRejestru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecRdRejestrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWzorce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacjiRejestry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecRejestry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacjiFaktury)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorecFaktury)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
