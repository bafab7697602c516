/*
 * A dialog that compares one counterparty's balance in the local ledger with the balance reported
 * by an external integration. On load it fills the dictionary list and selects a dictionary: the
 * only one, or else the operator's saved group. It then loads the counterparty combo filtered by
 * that dictionary and loads the counterparty's accounts, ticking those that match the
 * integration's account prefixes. Changing the dictionary or the counterparty reloads these lists.
 * The check button sends the ticked accounts, the optional cut-off date and the integration's
 * registers to a controller, then shows both balances to two decimals.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Infra.Bezpieczenstwo;
using Infra.NFK.Rozrachunki;
using Infra.Standardy;
using Infra.Standardy.KatalogKth;
using Infra.XInfra;
using Infra.XInfra.Refleksja;

namespace Infra.NFK.Integracje.RSAqua {
    public class FrmSprawdzenieSald : Form {

        private readonly Uprawnienia upr;
        /// <summary>
        /// Set while cmbLista_RowChange reloads the lists, so that ValueChanged raised by the
        /// counterparty combo during that reload does not trigger a second account reload.
        /// </summary>
        private bool blokadaZdarzen = false;
        private XOkresy okres;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Infra.Formy.InfraDateEdit ideDataSalda;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtSaldoRS;
        private System.Windows.Forms.TextBox txtSaldoINFRA;
        private System.Windows.Forms.Button btnSprawdzSaldo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private Infra.Formy.InfraFlexGrid dgKonta;
        private System.Windows.Forms.BindingSource bdsXtpOpis;
        private DSUzgadnianieRozrachunkow ds;
        private System.Windows.Forms.BindingSource bdsSySlow;
        private Infra.Formy.InfraC1Combo cmbLista;
        private Infra.Formy.InfraKthCombo cmbAnalityka;


        public FrmSprawdzenieSald(Uprawnienia upr, XOkresy okres) {
            InitializeComponent();
            this.upr = upr;
            this.okres = okres;
        }


        /// <summary>
        /// Null when the combo has no selection or the binding source has no current row; otherwise
        /// the dictionary row behind the current item.
        /// </summary>
        private DSUzgadnianieRozrachunkow.XNagObEwRow WybranySySlow {
            get {
                DSUzgadnianieRozrachunkow.XNagObEwRow result = null;
                if ((cmbLista.SelectedIndex >= 0) && (bdsSySlow.Current != null)) {
                    result = (DSUzgadnianieRozrachunkow.XNagObEwRow)((System.Data.DataRowView)(bdsSySlow.Current)).Row;
                }
                return result;
            }
        }


        /// <summary>
        /// Null when the combo is empty or its value is not a Kontrahent.
        /// </summary>
        private Kontrahent WybranaAnalityka {
            get {
                Kontrahent result = null;
                if (!cmbAnalityka.ValueIsDbNull) {
                    result = cmbAnalityka.Value as Kontrahent;
                }
                return result;
            }
        }


        /// <summary>
        /// True only if every account row is ticked, and also true for an empty table; drives the
        /// header checkbox in dgKonta_OwnerDrawCell.
        /// </summary>
        private bool CzyWszystkieKontaWybrane() {
            bool result = true;
            foreach (DSUzgadnianieRozrachunkow.XTPKOpisRow row in ds.XTPKOpis) {
                if (!row.CustWybor) {
                    result = false;
                    break;
                }
            }
            return result;
        }


        /// <summary>
        /// Reloads ds.XTPKOpis for the current period and counterparty, passing null keys when no
        /// counterparty is chosen, then ticks the accounts.
        /// </summary>
        private void PokazKontaWybranejAnalityki(bool odswiezDekrety = true) {
            int okresOid = okres.okresO;
            string doSySlow = null;
            string doSyKth = null;
            Kontrahent kth = WybranaAnalityka;
            if (kth != null) {
                doSySlow = kth.SySlow;
                doSyKth = kth.SyKth;
            }
            CntrlRozrachunki cntrl = new CntrlRozrachunki(upr, okres);
            cntrl.UzgadnianieRozrachOdswiezKontaAnalityki(okresOid, doSySlow, doSyKth, ds);

            // przygotowanie okna pod konkretną integrację
            RSAquaParametry prm = RSAquaIntegration.DajParametry();

            // Without integration parameters every account is ticked; otherwise only accounts
            // whose number starts with Konto1 or Konto2. For example, with prefixes "201" and
            // "202", "201-05" is ticked and "240" keeps its loaded state.
            foreach (DSUzgadnianieRozrachunkow.XTPKOpisRow row in ds.XTPKOpis) {
                if ((prm == null) || row.Konto.StartsWith(prm.Konto1) || row.Konto.StartsWith(prm.Konto2)) {
                    row.CustWybor = true;
                }
            }
        }


        private void OdswiezListeSySlow(string doZaznaczenia) {
            int okresOid = okres.okresO;
            CntrlRozrachunki cntrl = new CntrlRozrachunki(upr, okres);
            cntrl.UzgadnianieRozrachOdswiezListeSySlow(okresOid, ds);
            ZaznaczSySlow(doZaznaczenia);
        }


        /// <summary>
        /// Looks up the value under the SySlow column name; when it is not found Find gives -1 and
        /// the current selection stays as it was.
        /// </summary>
        private void ZaznaczSySlow(string doZaznaczenia) {
            if (doZaznaczenia != null) {
                int pozycja = bdsSySlow.Find(ds.XTPKOpis.SySlowColumn.ColumnName, doZaznaczenia);
                if (pozycja >= 0) {
                    cmbLista.SelectedIndex = pozycja;
                }
            }
        }


        /// <summary>
        /// The counterparty combo is filtered by the chosen dictionary's key, or left unfiltered
        /// when none is chosen. After reloading, the given counterparty key is reselected within
        /// that dictionary.
        /// </summary>
        private void OdswiezListeAnalityka(string doZaznaczenia) {
            string filtrSySlow = null;
            DSUzgadnianieRozrachunkow.XNagObEwRow wiersz = WybranySySlow;
            if (wiersz != null) {
                filtrSySlow = wiersz.SySlow;
            }
            cmbAnalityka._FiltrSySlow = filtrSySlow;
            cmbAnalityka.PobierzDane();
            if (doZaznaczenia != null) {
                cmbAnalityka.WybierzKth(filtrSySlow, doZaznaczenia);
            }
        }


        private void FrmSprawdzenieSald_Load(object sender, System.EventArgs e) {
            try {
                string doZaznaczenia = null;

                // nagłówki (Słownik kth)
                OdswiezListeSySlow(doZaznaczenia);
                // doZaznaczenia is null here, so this branch runs on every load: a single
                // dictionary row is selected directly, otherwise the operator's stored group for
                // the period is selected if settings exist.
                if (doZaznaczenia == null) {
                    if (bdsSySlow.Count == 1) {
                        cmbLista.SelectedIndex = 0;
                    } else {
                        FKDowUstawieniaOperator fkdw = FKDowUstawieniaOperator.DajObiekt(okres.okresO, upr.Login);
                        if (fkdw != null) {
                            ZaznaczSySlow(fkdw.grupaKth);
                        }
                    }
                }

                // analityka
                OdswiezListeAnalityka(null);

                // konta
                PokazKontaWybranejAnalityki(false);

            } catch (Exception ex) {
                OknaDialogowe.ErrorWLoad(ex);
            } finally {
                blokadaZdarzen = false;
            }
        }


        /// <summary>
        /// Counterparties are reloaded first so that the account reload below sees the combo's new
        /// state.
        /// </summary>
        private void cmbLista_RowChange(object sender, System.EventArgs e) {
            if (!blokadaZdarzen) {
                blokadaZdarzen = true;
                try {
                    OdswiezListeAnalityka(null);
                    PokazKontaWybranejAnalityki();
                } finally {
                    blokadaZdarzen = false;
                }
            }
        }


        private void cmbAnalityka_ValueChanged(object sender, System.EventArgs e) {
            if (!blokadaZdarzen) {
                PokazKontaWybranejAnalityki();
            }
        }


        /// <summary>
        /// Does nothing without a chosen dictionary. If the search returns an object, its key
        /// becomes the selection; otherwise the current counterparty's key is reselected after the
        /// reload.
        /// </summary>
        private void cmbAnalityka_BtnSzukajClick(object sender, System.EventArgs e) {
            DSUzgadnianieRozrachunkow.XNagObEwRow wiersz = WybranySySlow;
            if (wiersz != null) {
                Kontrahent kth = WybranaAnalityka;
                string doZaznaczenia = (kth != null) ? kth.SyKth : null;
                try {
                    IKlasaDziedzinowa nowaAnal = new CntrlRefleksja(upr, okres).DajObiektSzukanie(wiersz.SySlow, this);
                    if (nowaAnal != null) {
                        doZaznaczenia = nowaAnal.I_DajKlucz();
                    }
                    OdswiezListeAnalityka(doZaznaczenia);
                } catch (Exception ex) {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wyszukiwaniu analityki", "Błąd", ex);
                }
            }
        }


        /// <summary>
        /// Only header row 0 of the selection column is drawn, showing a checked glyph when all
        /// accounts are ticked and an unchecked one otherwise.
        /// </summary>
        private void dgKonta_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e) {
            if ((e.Row == 0) && (dgKonta.Cols[e.Col].Name == ds.XTPKOpis.CustWyborColumn.ColumnName)) {
                if (CzyWszystkieKontaWybrane()) {
                    e.Image = dgKonta.Glyphs[C1.Win.C1FlexGrid.GlyphEnum.Checked];
                } else {
                    e.Image = dgKonta.Glyphs[C1.Win.C1FlexGrid.GlyphEnum.Unchecked];
                }
            }
        }

        #region Integracja specyficzne

        /// <summary>
        /// Does nothing unless a counterparty is chosen; any exception is shown in full in a
        /// message box.
        /// </summary>
        private void btnSprawdzSaldo_Click(object sender, EventArgs e) {
            try {
                Kontrahent kth = WybranaAnalityka;
                // An empty date field gives null, which is passed on as no cut-off date.
                DateTime? doDaty = ideDataSalda.ValueIsDbNull ? (DateTime?)null : ideDataSalda.Value.Date;
                if (kth != null) {
                    CntrlRSAquaObsluga cntrl = new CntrlRSAquaObsluga(upr, okres);
                    string[] kontaKth = ds.XTPKOpis.Where(k => k.CustWybor).Select(k => k.Konto).ToArray();
                    RSAquaParametry prm = RSAquaIntegration.DajParametry();
                    // Document number length comes from the global parameter FKFORMATNRDOKUM and
                    // is 0 when the parameter or its value is missing; a non-numeric value makes
                    // int.Parse throw, which the catch below reports.
                    int dlugoscNumeru = int.Parse(Faktura.FAParGlob.DajObiekt("FKFORMATNRDOKUM")?.wartoscParam ?? "0");
                    string[] rejestryDlaAnalityki = prm.DajWszystkieUzyteRejestry();
                    DSPorownanieSald dsPorownanieSald = new DSPorownanieSald();
                    // The controller fills this detached row, which is never added to the Salda
                    // table; it is only read below.
                    DSPorownanieSald.SaldaRow fraSaldaRow = dsPorownanieSald.Salda.NewSaldaRow();
                    // Only the ticked accounts are passed.
                    cntrl.DajSaldaKthPorownanieSald(kth.SySlow, kth.SyKth, kontaKth, doDaty, rejestryDlaAnalityki, dlugoscNumeru, fraSaldaRow);

                    // A null balance is shown as an empty box rather than 0.
                    if (!fraSaldaRow.IsSaldoKthERPNull()) {
                        txtSaldoINFRA.Text = fraSaldaRow.SaldoKthERP.ToString("N2");
                    } else {
                        txtSaldoINFRA.Text = "";
                    }
                    if (!fraSaldaRow.IsSaldoKthRSNull()) {
                        txtSaldoRS.Text = fraSaldaRow.SaldoKthRS.ToString("N2");
                    } else {
                        txtSaldoRS.Text = "";
                    }

                    // An error description filled in by the controller is shown in addition to any
                    // balances already displayed.
                    if(!fraSaldaRow.IsBladOpisNull() && !string.IsNullOrEmpty(fraSaldaRow.BladOpis)) {
                        MessageBox.Show("Wystąpił błąd: " + fraSaldaRow.BladOpis);
                    }
                }
            } catch (Exception ex) {

                MessageBox.Show("Wystąpił błąd: " + ex.ToString());
            }
        }

        #endregion


        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// The grid uses owner drawing, which is what routes header painting to
        /// dgKonta_OwnerDrawCell; both combos and the grid bind to tables of the shared ds dataset
        /// through the two binding sources.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSprawdzenieSald));
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            ideDataSalda = new Infra.Formy.InfraDateEdit();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            txtSaldoRS = new System.Windows.Forms.TextBox();
            txtSaldoINFRA = new System.Windows.Forms.TextBox();
            btnSprawdzSaldo = new System.Windows.Forms.Button();
            groupBox1 = new System.Windows.Forms.GroupBox();
            label5 = new System.Windows.Forms.Label();
            bdsXtpOpis = new System.Windows.Forms.BindingSource(components);
            ds = new DSUzgadnianieRozrachunkow();
            dgKonta = new Infra.Formy.InfraFlexGrid();
            bdsSySlow = new System.Windows.Forms.BindingSource(components);
            cmbLista = new Infra.Formy.InfraC1Combo();
            cmbAnalityka = new Infra.Formy.InfraKthCombo();
            ((System.ComponentModel.ISupportInitialize)(ideDataSalda)).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(bdsXtpOpis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgKonta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bdsSySlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbAnalityka)).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(52, 43);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(62, 13);
            label1.TabIndex = 2;
            label1.Text = "Kontrahent:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(52, 70);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(61, 13);
            label2.TabIndex = 4;
            label2.Text = "Data salda:";
            // 
            // ideDataSalda
            // 
            ideDataSalda._NazwaPola = "";
            ideDataSalda._Wymagane = false;
            ideDataSalda.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            ideDataSalda.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            ideDataSalda.Calendar.UIStrings.Content = new string[] { "&Clear:&Wyczyść", "&Today:&Dziś" };
            ideDataSalda.EmptyAsNull = true;
            ideDataSalda.FormatType = (C1.Win.C1Input.FormatTypeEnum)18;
            ideDataSalda.Location = new System.Drawing.Point(174, 67);
            ideDataSalda.Name = "ideDataSalda";
            ideDataSalda.Size = new System.Drawing.Size(289, 20);
            ideDataSalda.TabIndex = 5;
            ideDataSalda.Tag = null;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(52, 295);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(94, 13);
            label3.TabIndex = 8;
            label3.Text = "Saldo w RS Aqua:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(52, 319);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(108, 13);
            label4.TabIndex = 10;
            label4.Text = "Saldo w NORREVIO:";
            // 
            // txtSaldoRS
            // 
            txtSaldoRS.Location = new System.Drawing.Point(174, 292);
            txtSaldoRS.Name = "txtSaldoRS";
            txtSaldoRS.ReadOnly = true;
            txtSaldoRS.Size = new System.Drawing.Size(289, 20);
            txtSaldoRS.TabIndex = 9;
            txtSaldoRS.TabStop = false;
            // 
            // txtSaldoINFRA
            // 
            txtSaldoINFRA.Location = new System.Drawing.Point(174, 316);
            txtSaldoINFRA.Name = "txtSaldoINFRA";
            txtSaldoINFRA.ReadOnly = true;
            txtSaldoINFRA.Size = new System.Drawing.Size(289, 20);
            txtSaldoINFRA.TabIndex = 11;
            txtSaldoINFRA.TabStop = false;
            // 
            // btnSprawdzSaldo
            // 
            btnSprawdzSaldo.Location = new System.Drawing.Point(174, 246);
            btnSprawdzSaldo.Name = "btnSprawdzSaldo";
            btnSprawdzSaldo.Size = new System.Drawing.Size(173, 23);
            btnSprawdzSaldo.TabIndex = 7;
            btnSprawdzSaldo.Text = "Sprawdź";
            btnSprawdzSaldo.UseVisualStyleBackColor = true;
            btnSprawdzSaldo.Click += new System.EventHandler(btnSprawdzSaldo_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(dgKonta);
            groupBox1.Location = new System.Drawing.Point(55, 90);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(408, 145);
            groupBox1.TabIndex = 6;
            groupBox1.TabStop = false;
            groupBox1.Text = "Konta kontrahenta";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(52, 15);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(67, 13);
            label5.TabIndex = 0;
            label5.Text = "Słownik kth:";
            // 
            // bdsXtpOpis
            // 
            bdsXtpOpis.DataMember = "XTPKOpis";
            bdsXtpOpis.DataSource = ds;
            // 
            // ds
            // 
            ds.DataSetName = "DSUzgadnianieRozrachunkow";
            ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dgKonta
            // 
            dgKonta.AllowEditing = true;
            dgKonta.AutoSearchDelay = 5D;
            dgKonta.ColumnInfo = resources.GetString("dgKonta.ColumnInfo");
            dgKonta.DataSource = bdsXtpOpis;
            dgKonta.Dock = System.Windows.Forms.DockStyle.Fill;
            dgKonta.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            dgKonta.FiltrIgnorujKolumne = null;
            dgKonta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dgKonta.Location = new System.Drawing.Point(3, 16);
            dgKonta.Name = "dgKonta";
            dgKonta.OriginalFilter = null;
            dgKonta.Rows.Count = 2;
            dgKonta.Rows.DefaultSize = 17;
            dgKonta.Rows.Fixed = 2;
            dgKonta.Size = new System.Drawing.Size(402, 126);
            dgKonta.StyleInfo = resources.GetString("dgKonta.StyleInfo");
            dgKonta.TabIndex = 1;
            dgKonta.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(dgKonta_OwnerDrawCell);
            // 
            // bdsSySlow
            // 
            bdsSySlow.DataMember = "XNagObEw";
            bdsSySlow.DataSource = ds;
            // 
            // cmbLista
            // 
            cmbLista._NazwaPola = "Lista";
            cmbLista._PierwszaWartosc = -1;
            cmbLista._Wymagane = false;
            cmbLista.AddItemSeparator = ';';
            cmbLista.Caption = "";
            cmbLista.CaptionHeight = 17;
            cmbLista.CaptionStyle = style1;
            cmbLista.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            cmbLista.ColumnCaptionHeight = 17;
            cmbLista.ColumnFooterHeight = 17;
            cmbLista.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            cmbLista.ContentHeight = 15;
            cmbLista.DataSource = bdsSySlow;
            cmbLista.DeadAreaBackColor = System.Drawing.Color.Empty;
            cmbLista.DisplayMember = "SySlow";
            cmbLista.DropdownPosition = (C1.Win.C1List.DropdownPositionEnum)3;
            cmbLista.DropDownWidth = 300;
            cmbLista.EditorBackColor = System.Drawing.SystemColors.Window;
            cmbLista.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            cmbLista.EditorForeColor = System.Drawing.SystemColors.WindowText;
            cmbLista.EditorHeight = 15;
            cmbLista.EvenRowStyle = style2;
            cmbLista.ExtendRightColumn = true;
            cmbLista.FooterStyle = style3;
            cmbLista.HeadingStyle = style4;
            cmbLista.HighLightRowStyle = style5;
            cmbLista.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbLista.Images"))));
            cmbLista.ItemHeight = 15;
            cmbLista.KolumnaOpisu = null;
            cmbLista.KontrolkaOpisu = null;
            cmbLista.Location = new System.Drawing.Point(174, 10);
            cmbLista.MatchEntryTimeout = ((long)(2000));
            cmbLista.MaxDropDownItems = ((short)(16));
            cmbLista.MaxLength = 32767;
            cmbLista.MouseCursor = System.Windows.Forms.Cursors.Default;
            cmbLista.Name = "cmbLista";
            cmbLista.NullText = null;
            cmbLista.OddRowStyle = style6;
            cmbLista.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            cmbLista.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            cmbLista.RowDivider.Color = System.Drawing.Color.DarkGray;
            cmbLista.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            cmbLista.RowSubDividerColor = System.Drawing.Color.DarkGray;
            cmbLista.SelectedStyle = style7;
            cmbLista.Size = new System.Drawing.Size(289, 21);
            cmbLista.Style = style8;
            cmbLista.TabIndex = 1;
            cmbLista.RowChange += new System.EventHandler(cmbLista_RowChange);
            cmbLista.PropBag = resources.GetString("cmbLista.PropBag");
            // 
            // cmbAnalityka
            // 
            cmbAnalityka._AutomatyczniePobierajDane = false;
            cmbAnalityka._DropDownWidth = 500;
            cmbAnalityka._NazwaPola = "Analityka";
            cmbAnalityka.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            cmbAnalityka.Cursor = System.Windows.Forms.Cursors.Arrow;
            cmbAnalityka.CzyPokazacZnakWodnyPustyTekst = true;
            cmbAnalityka.DataType = typeof(Kontrahent);
            cmbAnalityka.DisplayFormat.FormatType = (C1.Win.C1Input.FormatTypeEnum)1;
            cmbAnalityka.DisplayFormat.Inherit = (C1.Win.C1Input.FormatInfoInheritFlags)220;
            cmbAnalityka.DropDownFormClassName = "Infra.Formy.InfraKthComboForm";
            cmbAnalityka.EditFormat.FormatType = (C1.Win.C1Input.FormatTypeEnum)1;
            cmbAnalityka.EditFormat.Inherit = (C1.Win.C1Input.FormatInfoInheritFlags)220;
            cmbAnalityka.InitialSelection = C1.Win.C1Input.InitialSelectionEnum.CaretAtStart;
            cmbAnalityka.Location = new System.Drawing.Point(174, 41);
            cmbAnalityka.Name = "cmbAnalityka";
            cmbAnalityka.ParseInfo.FormatType = (C1.Win.C1Input.FormatTypeEnum)1;
            cmbAnalityka.ParseInfo.Inherit = (C1.Win.C1Input.ParseInfoInheritFlags)253;
            cmbAnalityka.Size = new System.Drawing.Size(289, 21);
            cmbAnalityka.TabIndex = 3;
            cmbAnalityka.Tag = null;
            cmbAnalityka.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            cmbAnalityka.BtnSzukajClick += new System.EventHandler(cmbAnalityka_BtnSzukajClick);
            cmbAnalityka.ValueChanged += new System.EventHandler(cmbAnalityka_ValueChanged);
            // 
            // FrmSprawdzenieSald
            // 
            AcceptButton = btnSprawdzSaldo;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(543, 418);
            Controls.Add(cmbAnalityka);
            Controls.Add(cmbLista);
            Controls.Add(label5);
            Controls.Add(groupBox1);
            Controls.Add(btnSprawdzSaldo);
            Controls.Add(txtSaldoINFRA);
            Controls.Add(txtSaldoRS);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(ideDataSalda);
            Controls.Add(label2);
            Controls.Add(label1);
            Name = "FrmSprawdzenieSald";
            Text = "Sprawdzenie sald w RS Aqua i NORREVIO";
            Load += new System.EventHandler(FrmSprawdzenieSald_Load);
            ((System.ComponentModel.ISupportInitialize)(ideDataSalda)).EndInit();
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(bdsXtpOpis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgKonta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bdsSySlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbAnalityka)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
