/*
 * Lets the user edit, for each bank account, the settings used to identify data from bank
 * statements in the period held in okres. All lists and edits go through the typed dataset
 * dsWyciagi, where a parameter row is keyed by the period number (as short) and the account
 * number. On Load the form fills the algorithm combos, binds the symbol, group and register lists,
 * loads the existing parameter rows, then loads the accounts into the grid and picks the starting
 * account. Whenever bdsKonta's current account changes, UstawFormeKontoBankowe copies that
 * account's parameter row into the editors. Before the grid leaves a data row, and again on OK,
 * ZapiszBiezaceWartosciDoDataSet writes the editors back into the dataset. OK then sends every
 * parameter row to cntrl in one call.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infra.XInfra.KontrolkaKonto;
using Infra.Formy;
using Infra.Typy;
using Infra.XInfra;
using C1.Win.C1FlexGrid;
using Infra.NFK.Rejestry;

namespace Infra.NFK.Wyciagi
{
    public partial class FrmWBParametryIdentyfikacji : Form
    {
        /// <summary>
        /// User rights object; its Login is stamped on newly created parameter rows, and it is
        /// passed to the search controllers of the lookup buttons.
        /// </summary>
        private Bezpieczenstwo.Uprawnienia upr;

        /// <summary>
        /// Controller that supplies every list shown on the form and receives the saved parameters.
        /// </summary>
        private CntrlWyciagi cntrl;

        /// <summary>
        /// Period whose okresO, cast to short, is the first part of each parameter row key.
        /// </summary>
        private XOkresy okres;

        /// <summary>
        /// Stores the collaborators after the designer has built the controls, then hands the form
        /// and period to CntrlXOkresy.ExtendForm.
        /// </summary>
        public FrmWBParametryIdentyfikacji(Bezpieczenstwo.Uprawnienia upr, CntrlWyciagi cntrl, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>
        /// When set before Load, Load moves to the account with this NrKonta, and the position
        /// stays put if no account matches; when null, Load picks the first account that is both
        /// active and main.
        /// </summary>
        public string WybraneKonto { get; set; }

        #region Odswiezanie danych

        /// <summary>
        /// Reloads the document-pair symbols into both combos while keeping the current choices.
        /// Each binding source gets its own list wrapper over the same array. A previous code is
        /// selected again by Kod only if it still exists in the new list.
        /// </summary>
        private void OdswiezSyRozrachTran()
        {
            string symbolDostSel = cmbSymbolDokParyDost.SelectedValue as string;
            string symbolOdbSel = cmbSymbolDokParyOdb.SelectedValue as string;


            KodOpis[] symbole = cntrl.DajSymboleRozrachTranDostOdb();
            // zaladowanie bindingsource
            bdsRozrachTranDost.DataSource = new ObjectBindingList<KodOpis>(symbole);
            bdsRozrachTranOdb.DataSource = new ObjectBindingList<KodOpis>(symbole);

            // A null or empty previous selection is not restored.
            if (!string.IsNullOrEmpty(symbolDostSel))
            {
                int index = bdsRozrachTranDost.Find("Kod", symbolDostSel);
                if (index >= 0)
                {
                    cmbSymbolDokParyDost.SelectedIndex = index;
                }
            }
            if (!string.IsNullOrEmpty(symbolOdbSel))
            {
                int index = bdsRozrachTranOdb.Find("Kod", symbolOdbSel);
                if (index >= 0)
                {
                    cmbSymbolDokParyOdb.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Fills XKontaBankowe through the controller, then autosizes the grid rows with drawing
        /// turned off. The grid position is saved by the NrKonta column and restored afterwards.
        /// Redraw goes back to its earlier value rather than being forced to true.
        /// </summary>
        private void OdswiezKontaBankowe()
        {
            cntrl.DajKontaBankowe(dsWyciagi);
            bool redraw = dgKonta.Redraw;
            dgKonta.Redraw = false;
            PozycjaSiatki psiatki = dgKonta._DajPozycjeSiatki(dsWyciagi.XKontaBankowe.NrKontaColumn.ColumnName);
            dgKonta.AutoSizeRows();
            dgKonta._PrzywrocPozycjeSiatki(psiatki);
            dgKonta.Redraw = redraw;
        }

        /// <summary>
        /// The table is cleared first so rows from an earlier load cannot linger next to the
        /// freshly loaded ones.
        /// </summary>
        private void OdswiezParametry()
        {
            dsWyciagi.HBWBKontoParametr.Clear();
            cntrl.DajParametryIdentyfikacjiKonta(dsWyciagi);
        }

        private void OdswiezRejestry()
        {
            var rejestry = cntrl.DajRejestryDoWyciagow(false);
            bdsRejestry.DataSource = new ObjectBindingList<KodOpis>(rejestry);
        }

        /// <summary>
        /// Dostawcy and odbiorcy choose from the same group dictionary, each through its own
        /// binding source.
        /// </summary>
        private void OdswiezSySlowKth()
        {
            KodOpis[] kthSySlowDict = cntrl.DajListySySlowDostawcowOdbiorcow();
            this.bdsSySlowDost.DataSource = new ObjectBindingList<KodOpis>(kthSySlowDict);
            this.bdsSySlowOdb.DataSource = new ObjectBindingList<KodOpis>(kthSySlowDict);
        }

        /// <summary>
        /// Adds the boxed enum values to the four algorithm combos. UstawFormeKontoBankowe selects
        /// them by value, so the order here affects only the display. Each call appends again, and
        /// only Load calls it.
        /// </summary>
        private void WypelnijComboBoxy()
        {
            cmbAlgKthDost.Items.AddRange(new object[]{ AlgKthEnum.NrZWyciagu, 
                                                        AlgKthEnum.NazwaIAdresZWyciagu,
                                                        AlgKthEnum.KontoBankoweZWyciagu});
            cmbAlgNrParyDost.Items.AddRange(new object[]{  AlgNrParyEnum.Nierozrachowane, 
                                                            AlgNrParyEnum.Kompensata,
                                                            AlgNrParyEnum.WgKwotyPrzelewu,
                                                            AlgNrParyEnum.NrFakturyZTresciPrzelewu,
                                                            AlgNrParyEnum.NrPrzelewuZHB });

            cmbAlgKthOdb.Items.AddRange(new object[]{   AlgKthEnum.NrZWyciagu, 
                                                        AlgKthEnum.NazwaIAdresZWyciagu,
                                                        AlgKthEnum.KontoBankoweZWyciagu});
            cmbAlgNrParyOdb.Items.AddRange(new object[]{  AlgNrParyEnum.Nierozrachowane, 
                                                            AlgNrParyEnum.Kompensata,
                                                            AlgNrParyEnum.WgKwotyPrzelewu,
                                                            AlgNrParyEnum.NrFakturyZTresciPrzelewu,
                                                            AlgNrParyEnum.NrPrzelewuZHB });
        }

        #endregion

        #region Ustawianie formy / pobieranie wartosci z formy

        /// <summary>
        /// Shows the parameters of bdsKonta's current account. With no current account, the panel
        /// is disabled and emptied, and a prompt is shown. With an account, the panel is enabled
        /// and a three-line title is built: NrKonta, the title description and the bank short name,
        /// with null parts shown as empty. The matching parameter row is then either copied into
        /// every editor or, if missing, the editors are cleared.
        /// </summary>
        private void UstawFormeKontoBankowe()
        {
            DSDysponowanieWyciagow.XKontaBankoweRow konto = DajKontoZBDS(this.bdsKonta.Current);
            if (konto != null)
            {
                this.pnlParametry.Enabled = true;
                string tytul = konto.NrKonta + Environment.NewLine +
                    (konto.IsXTytulKontaOpisNull() ? "" : konto.XTytulKontaOpis) + Environment.NewLine +
                    (konto.IsXSlBankNazwaSkrNull() ? "" : konto.XSlBankNazwaSkr);

                // Builds the same short key that ZapiszBiezaceWartosciDoDataSet uses to find or
                // create the row.
                short okresO = (short)okres.okresO;
                DSDysponowanieWyciagow.HBWBKontoParametrRow param = dsWyciagi.HBWBKontoParametr.FindByOkresOKontoKlucz(okresO, konto.NrKonta);
                if (param != null)
                {
                    this.txtKontoBankoweOpis.Text = tytul;
                    // The text is loaded here, but saving reads txtKonto.Konto.
                    this.txtKonto.Text = param.KontoKsiegowe;
                    // A register code that is empty or missing from bdsRejestry leaves the combo
                    // with no selection.
                    if (!string.IsNullOrEmpty(param.Rejestr))
                    {
                        int indeks = bdsRejestry.Find("Kod", param.Rejestr);
                        if (indeks >= 0)
                        {
                            this.cmbRejestr.SelectedIndex = indeks;
                        }
                        else
                        {
                            this.cmbRejestr.SelectedIndex = -1;
                        }
                    }
                    else
                    {
                        this.cmbRejestr.SelectedIndex = -1;
                    }
                    if (!string.IsNullOrEmpty(param.FolderImportu))
                    {
                        this.txtFolder.Text = param.FolderImportu;
                    }
                    else
                    {
                        this.txtFolder.Text = string.Empty;
                    }
                    if (!string.IsNullOrEmpty(param.MaskaNazwyPliku))
                    {
                        this.txtPlik.Text = param.MaskaNazwyPliku;
                    }
                    else
                    {
                        this.txtPlik.Text = string.Empty;
                    }
                    // The split-statement flag is copied as is.
                    this.chbOsobnyWyciagDostOdb.Checked = param.WskRozdzielUznObc;
                    //ustawianie dostawcow
                    if (!string.IsNullOrEmpty(param.ListaSySlowKthDost))
                    {
                        // The stored value is a '|'-separated list of group codes. Each code is
                        // mapped to its position in bdsSySlowDost, so with the list [A, B, C] the
                        // value "A|C" checks indices {0, 2}. Find returns -1 for a code that is
                        // not in the list.
                        var indeksy = param.ListaSySlowKthDost.Split('|').Select(sySlow =>
                        {
                            int index = this.bdsSySlowDost.Find("Kod", sySlow);
                            return new { sy = sySlow, index = index };
                        }).Select(a => a.index);
                        this.chkCmbWykazGrupDost._CheckedIndices = indeksy.ToArray();
                    }
                    else
                    {
                        this.chkCmbWykazGrupDost._CheckedIndices = new int[] { };
                    }                    
                    if (!string.IsNullOrEmpty(param.AlgKthDost))
                    {
                        // The stored code is parsed back to the enum value written by DajKod.
                        // Assigning it to SelectedItem matches the boxed value added in
                        // WypelnijComboBoxy.
                        AlgKthEnum algKth = AlgKthEnumParser.Parse(param.AlgKthDost);
                        this.cmbAlgKthDost.SelectedItem = algKth;
                    }
                    else
                    {
                        this.cmbAlgKthDost.SelectedIndex = -1;
                    }
                    // Find returns -1 when the symbol is not in the list, and the combo is then
                    // cleared.
                    int rozrachIndexDost = bdsRozrachTranDost.Find("Kod", param.SymbolDokParyDost);
                    if (rozrachIndexDost >= 0)
                    {
                        this.cmbSymbolDokParyDost.SelectedIndex = rozrachIndexDost;
                    }
                    else
                    {
                        this.cmbSymbolDokParyDost.SelectedIndex = -1;
                    }
                    if (!string.IsNullOrEmpty(param.AlgNrParyDost))
                    {
                        AlgNrParyEnum algNrPary = AlgNrParyEnumParser.Parse(param.AlgNrParyDost);
                        this.cmbAlgNrParyDost.SelectedItem = algNrPary;
                    }
                    else
                    {
                        this.cmbAlgNrParyDost.SelectedIndex = -1;
                    }

                    //odbiorcow
                    if (!string.IsNullOrEmpty(param.ListaSySlowKthOdb))
                    {
                        // Same code-to-index mapping as for dostawcy, against the odbiorcy binding
                        // source.
                        var indeksy = param.ListaSySlowKthOdb.Split('|').Select(sySlow =>
                        {
                            int index = this.bdsSySlowOdb.Find("Kod", sySlow);
                            return new { sy = sySlow, index = index };
                        }).Select(a => a.index);
                        this.chkCmbWykazGrupOdb._CheckedIndices = indeksy.ToArray();
                    }
                    else
                    {
                        this.chkCmbWykazGrupOdb._CheckedIndices = new int[] { };
                    }
                    if (!string.IsNullOrEmpty(param.AlgKthOdb))
                    {
                        AlgKthEnum algKth = AlgKthEnumParser.Parse(param.AlgKthOdb);
                        this.cmbAlgKthOdb.SelectedItem = algKth;
                    }
                    else
                    {
                        this.cmbAlgKthOdb.SelectedIndex = -1;
                    }
                    int rozrachIndexOdb = bdsRozrachTranOdb.Find("Kod", param.SymbolDokParyOdb);
                    if (rozrachIndexOdb >= 0)
                    {
                        this.cmbSymbolDokParyOdb.SelectedIndex = rozrachIndexOdb;
                    }
                    else
                    {
                        this.cmbSymbolDokParyOdb.SelectedIndex = -1;
                    }
                    if (!string.IsNullOrEmpty(param.AlgNrParyOdb))
                    {
                        AlgNrParyEnum algNrPary = AlgNrParyEnumParser.Parse(param.AlgNrParyOdb);
                        this.cmbAlgNrParyOdb.SelectedItem = algNrPary;
                    }
                    else
                    {
                        this.cmbAlgNrParyOdb.SelectedIndex = -1;
                    }
                }
                else
                {
                    // Clearing also empties the title box, so the title is written after
                    // WyczyscPolaEdycyjne.
                    WyczyscPolaEdycyjne();
                    this.txtKontoBankoweOpis.Text = tytul;
                }
            }
            else
            {
                this.pnlParametry.Enabled = false;
                WyczyscPolaEdycyjne();
                this.txtKontoBankoweOpis.Text = "Proszę wybrać konto bankowe z listy po lewej stronie";
            }
        }

        /// <summary>
        /// Writes the editors into the parameter row of bdsKonta's current account and does nothing
        /// when there is none. A missing row is created with its key, operator login and timestamp,
        /// which are set only at creation. The new row is added to the table only after all fields
        /// are filled.
        /// </summary>
        private void ZapiszBiezaceWartosciDoDataSet()
        {
            DSDysponowanieWyciagow.XKontaBankoweRow konto = DajKontoZBDS(this.bdsKonta.Current);
            if (konto != null)
            {
                short okresO = (short)okres.okresO;
                DSDysponowanieWyciagow.HBWBKontoParametrRow paramRow = dsWyciagi.HBWBKontoParametr.FindByOkresOKontoKlucz(okresO, konto.NrKonta);
                if (paramRow == null)
                {
                    paramRow = dsWyciagi.HBWBKontoParametr.NewHBWBKontoParametrRow();
                    paramRow.OkresO = okresO;
                    paramRow.KontoKlucz = konto.NrKonta;
                    paramRow.Oper = this.upr.Login;
                    paramRow.DataCzas = DateTime.Now;
                }
                // No register selection is stored as an empty string rather than null.
                paramRow.Rejestr = cmbRejestr.SelectedValue as string ?? "";
                paramRow.KontoKsiegowe = this.txtKonto.Konto;
                paramRow.MaskaNazwyPliku = this.txtPlik.Text;
                paramRow.FolderImportu = this.txtFolder.Text;
                paramRow.WskRozdzielUznObc = this.chbOsobnyWyciagDostOdb.Checked;
                // dostawcy
                if (this.chkCmbWykazGrupDost._CheckedIndices != null &&
                    this.chkCmbWykazGrupDost._CheckedIndices.Length > 0)
                {
                    // Inverse of the parsing in UstawFormeKontoBankowe: checked items with Kod A
                    // and C are stored as "A|C".
                    paramRow.ListaSySlowKthDost = string.Join("|", this.chkCmbWykazGrupDost._CheckedItems.Cast<KodOpis>().Select(k => k.Kod));
                }
                else
                {
                    paramRow.ListaSySlowKthDost = string.Empty;
                }

                if (this.cmbAlgKthDost.SelectedIndex >= 0)
                {
                    // Stores the enum's code, which AlgKthEnumParser.Parse turns back into the
                    // value when the account is shown again.
                    paramRow.AlgKthDost = ((AlgKthEnum)this.cmbAlgKthDost.SelectedItem).DajKod();
                }
                else
                {
                    paramRow.AlgKthDost = string.Empty;
                }
                // No symbol selection is stored as an empty string.
                paramRow.SymbolDokParyDost = this.cmbSymbolDokParyDost.SelectedValue as string ?? "";
                if (this.cmbAlgNrParyDost.SelectedIndex >= 0)
                {
                    paramRow.AlgNrParyDost = ((AlgNrParyEnum)this.cmbAlgNrParyDost.SelectedItem).DajKod();
                }
                else
                {
                    paramRow.AlgNrParyDost = string.Empty;
                }

                //odbiorcy
                if (this.chkCmbWykazGrupOdb._CheckedIndices != null &&
                    this.chkCmbWykazGrupOdb._CheckedIndices.Length > 0)
                {
                    // Same '|' join as for dostawcy, built from the odbiorcy checked items.
                    paramRow.ListaSySlowKthOdb = string.Join("|", this.chkCmbWykazGrupOdb._CheckedItems.Cast<KodOpis>().Select(k => k.Kod));
                }
                else
                {
                    paramRow.ListaSySlowKthOdb= string.Empty;
                }

                if (this.cmbAlgKthOdb.SelectedIndex >= 0)
                {
                    paramRow.AlgKthOdb = ((AlgKthEnum)this.cmbAlgKthOdb.SelectedItem).DajKod();
                }
                else
                {
                    paramRow.AlgKthOdb = string.Empty;
                }
                paramRow.SymbolDokParyOdb = this.cmbSymbolDokParyOdb.SelectedValue as string ?? "";
                if (this.cmbAlgNrParyOdb.SelectedIndex >= 0)
                {
                    paramRow.AlgNrParyOdb = ((AlgNrParyEnum)this.cmbAlgNrParyOdb.SelectedItem).DajKod();
                }
                else
                {
                    paramRow.AlgNrParyOdb = string.Empty;
                }

                // A row is still Detached only if it was created above, so an existing row is
                // never added twice.
                if (paramRow.RowState == DataRowState.Detached)
                {
                    dsWyciagi.HBWBKontoParametr.AddHBWBKontoParametrRow(paramRow);
                }
            }
        }

        /// <summary>
        /// Resets the text editors to empty, the combos to no selection and the group lists to
        /// nothing checked. Callers set the title afterwards when they need one.
        /// </summary>
        private void WyczyscPolaEdycyjne()
        {
            this.txtKontoBankoweOpis.Text = string.Empty;
            this.cmbRejestr.SelectedIndex = -1;
            this.txtKonto.Text = string.Empty;
            this.txtFolder.Text = string.Empty;
            this.txtPlik.Text = string.Empty;
            this.chkCmbWykazGrupDost._CheckedIndices = new int[] { };
            this.cmbAlgKthDost.SelectedIndex = -1;
            this.cmbSymbolDokParyDost.SelectedIndex = -1;
            this.cmbAlgNrParyDost.SelectedIndex = -1;

            this.chkCmbWykazGrupOdb._CheckedIndices = new int[] { };
            this.cmbAlgKthOdb.SelectedIndex = -1;
            this.cmbSymbolDokParyOdb.SelectedIndex = -1;
            this.cmbAlgNrParyOdb.SelectedIndex = -1;
        }

        /// <summary>
        /// bdsKonta is bound to XKontaBankowe, so its Current is a DataRowView over an account row.
        /// When there is no current item, null is returned.
        /// </summary>
        private DSDysponowanieWyciagow.XKontaBankoweRow DajKontoZBDS(object dataSource)
        {
            DSDysponowanieWyciagow.XKontaBankoweRow row = null;
            if (dataSource != null)
            {
                row = (DSDysponowanieWyciagow.XKontaBankoweRow)((DataRowView)dataSource).Row;
            }
            return row;
        }

        #endregion

        #region Obsługa zdarzeń

        /// <summary>
        /// Binds the lookup lists before any account is shown so the Find calls in
        /// UstawFormeKontoBankowe can resolve stored codes. Parameter rows are loaded before the
        /// accounts because filling the account table can change bdsKonta's current row, which
        /// reads HBWBKontoParametr.
        /// </summary>
        private void FrmWBParametryIdentyfikacji_Load(object sender, EventArgs e)
        {
            WypelnijComboBoxy();
            OdswiezSyRozrachTran();
            OdswiezSySlowKth();
            OdswiezRejestry();          
            OdswiezParametry();

            OdswiezKontaBankowe();
            if (WybraneKonto == null)
            {
                var glowneKonto = dsWyciagi.XKontaBankowe.FirstIndexOf(k => k.Aktywny && k.CzyGlowne);
                bdsKonta.Position = glowneKonto;
            }
            else
            {
                int indeks = dsWyciagi.XKontaBankowe.FirstIndexOf(k => k.NrKonta == WybraneKonto);
                if (indeks >= 0)
                {
                    bdsKonta.Position = indeks;
                }
            }

            // After the starting account is chosen, the accounting account text is applied again
            // from its parameter row, or cleared when there is none.
            short okresO = (short)okres.okresO;
            DSDysponowanieWyciagow.XKontaBankoweRow konto = DajKontoZBDS(this.bdsKonta.Current);
            if (konto != null)
            {
                DSDysponowanieWyciagow.HBWBKontoParametrRow param = dsWyciagi.HBWBKontoParametr.FindByOkresOKontoKlucz(okresO, konto.NrKonta);
                this.txtKonto.Text = param != null ? param.KontoKsiegowe : "";
            }
        }

        /// <summary>
        /// Opens the register search for the literal "BA". After a pick, the register list is
        /// reloaded so the returned register can be selected by its syRejestru. Errors are shown in
        /// a dialog and not rethrown.
        /// </summary>
        private void cmbRejestr_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                CntrlRejestry cntrlRejestry = new CntrlRejestry(this.upr, this.okres);
                FKRejestry rejes = cntrlRejestry.SzukajRdRejestru("BA", this);
                if (rejes != null)
                {
                    this.OdswiezRejestry();
                    this.cmbRejestr.SelectedValue = rejes.syRejestru;
                }
            }
            catch (Exception ex)
            {
                Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wyszukiwaniu rejestru", "Błąd", ex);
            }
        }

        /// <summary>
        /// Shared by both symbol combos, and sender identifies the one clicked. The reload rebinds
        /// both lists while keeping their selections, then the found symbol is selected only in the
        /// clicked combo.
        /// </summary>
        private void cmbSymbolDokParyDostOdb_BtnSzukajClick(object sender, EventArgs e)
        {
            InfraC1Combo combo = (InfraC1Combo)sender;
            try
            {
                CntrlFKRozrachTran cntrlRozrachTran = new CntrlFKRozrachTran(this.upr, this.okres);
                FKRozrachTran rozrachTran = cntrlRozrachTran.Szukaj(this);
                if (rozrachTran != null)
                {
                    this.OdswiezSyRozrachTran();
                    combo.SelectedValue = rozrachTran.syRozrachTran;
                }
            }
            catch (Exception ex)
            {
                Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wyszukiwaniu symbolu", "Błąd", ex);
            }
        }

        /// <summary>
        /// Fires on every change of the current account, including changes made during Load.
        /// </summary>
        private void bdsKonta_CurrentChanged(object sender, EventArgs e)
        {
            UstawFormeKontoBankowe();
        }

        private void bdsKonta_ListChanged(object sender, ListChangedEventArgs e)
        {

        }

        /// <summary>
        /// Saves the row being left: only when the row index really changes, the new index is not
        /// negative, and the old row is a data row. The grid has two fixed rows, so the old index
        /// must be 2 or more. Moving from row 2 to row 3 saves row 2's account, while leaving row 1
        /// saves nothing. The save runs before the move, so bdsKonta.Current still points at the
        /// old account.
        /// </summary>
        private void dgKonta_BeforeRowColChange(object sender, RangeEventArgs e)
        {
            if (e.NewRange.r1 != e.OldRange.r1 && e.NewRange.r1 >= 0 && e.OldRange.r1 >= dgKonta.Rows.Fixed)
            {
                ZapiszBiezaceWartosciDoDataSet();
            }

        }

        #endregion

        private void chkCmbWykazGrupDostOdb__FormatLista(object sender, ListControlConvertEventArgs e)
        {
            // List items are displayed as their KodIOpis text.
            KodOpis row = (KodOpis)e.ListItem;
            e.Value = row.KodIOpis;
        }

        private void chkCmbWykazGrupDostOdb__FormatWybor(object sender, ListControlConvertEventArgs e)
        {
            // e.ListItem holds the checked items. Checked codes A and C display as "A, C", and
            // nothing checked displays "(wszystkie)".
            object[] items = (object[])e.ListItem;
            if (items != null && items.Length > 0)
            {
                var wartosci = items.Cast<KodOpis>().Select(w => w.Kod);
                e.Value = string.Join(", ", wartosci);
            }
            else
            {
                e.Value = "(wszystkie)";
            }
        }

        private void cmbAlgKthDostOdb_Format(object sender, ListControlConvertEventArgs e)
        {
            // Shared by both contractor-algorithm combos; each item shows its DajOpis text.
            AlgKthEnum algKth = (AlgKthEnum)e.ListItem;
            e.Value = algKth.DajOpis();
        }

        private void cmbAlgNrParyDostOdb_Format(object sender, ListControlConvertEventArgs e)
        {
            // Shared by both pair-number-algorithm combos; each item shows its DajOpis text.
            AlgNrParyEnum algNrPary = (AlgNrParyEnum)e.ListItem;
            e.Value = algNrPary.DajOpis();
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            // The dialog starts at the typed folder when there is one. Cancelling leaves the text
            // unchanged.
            if (!string.IsNullOrEmpty(this.txtFolder.Text))
            {
                this.folderBrowsDialog.SelectedPath = this.txtFolder.Text;
            }
            if (this.folderBrowsDialog.ShowDialog() == DialogResult.OK)
            {
                this.txtFolder.Text = this.folderBrowsDialog.SelectedPath;
            }
        }

        /// <summary>
        /// The account currently shown is saved first, because otherwise only grid row changes
        /// write edits back. Every row in HBWBKontoParametr, loaded or created in this session, is
        /// converted and saved in one call. On an error the message is shown and the form stays
        /// open without a dialog result.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ZapiszBiezaceWartosciDoDataSet();
            try
            {
                HBWBKontoParametr[] paramy = (from paramRow in dsWyciagi.HBWBKontoParametr
                                             select HBWBKontoParametr.DataRow2HBWBKontoParametr(paramRow)).ToArray();
                cntrl.ZapiszParametryIdentyfikacjiKonta(paramy);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd przy zapisie parametrów. Parametry nie zostały zapisane.", "Błąd", ex);
            }
        }
    }
}
