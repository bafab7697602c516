/*
 * Edits one fee decision for a single contractor in one of four modes that the caller picks: new,
 * status change, fee change, or full change. The constructor fills defaults for a new decision.
 * The Load handler fills the contractor header and the status list. For an existing decision it
 * also loads the stored register record and its fees, and disables the controls that mode may not
 * change. While fees are typed, the grid's AfterEdit handler splits each gross fee into net and
 * VAT and suggests a payment date. OK checks the fee rows, writes register, fees and status in one
 * database transaction, and closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1List;

using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.Formy;

using Infra.Standardy;
using Infra.NFK;
using Infra.NFK.Slowniki.FKGruntyOplaty;



namespace Infra.NFK.Grunty
{
    /// <summary>
    /// Formularz decyzji
    /// </summary>
	public class Decyzja : Form
	{
        /// <summary>
        /// Mode values passed in as pFunkcja. Load and OK both branch on them, so a value outside
        /// 0–3 only gets the header, the status list and the VAT table, and OK saves nothing before
        /// closing.
        /// </summary>
        private const int NOWA = 0;
        private const int STATUS = 1;
        private const int OPLATY = 2;
        private const int ZMIANA = 3;

        /// <summary>
        /// Gives the database access used for the connection and transaction around every save.
        /// </summary>
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Carries the key of the decision being edited (sySlow, syKth, numerDecyzji), the period
        /// okresO and the VAT settings that every load, check and save reads.
        /// </summary>
        private CntrlGrunty cntrl;
        private int funkcja;
        /// <summary>
        /// Period passed on to the classification search and to CntrlXOkresy.ExtendForm.
        /// </summary>
        private Infra.XInfra.XOkresy okres;

		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbLpRejestru;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbDataRejestracji;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private Infra.Formy.InfraDateEdit dataDecyzji;
        private Infra.Formy.InfraTextBox tbNumerDecyzji;
        private System.Windows.Forms.Label label5;
        private Infra.Formy.ProstySlownikKontrolka klasyfikacjaProstaKontrolka;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private Infra.Formy.InfraFlexGrid grid;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button anulujButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.BindingSource bdsGruntyOplaty;
        private Infra.NFK.Slowniki.FKGruntyOplaty.DSFKGruntyOplaty ds;
        private System.Windows.Forms.TextBox tbKthAdres;
        private System.Windows.Forms.TextBox tbKthNazwa;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbStatus;
        private System.Windows.Forms.BindingSource bdsOperacje;
        private Infra.XInfra.DSXTabVat dsXTabVat;
        private System.Windows.Forms.BindingSource bdsXTabVat;
        private Infra.Formy.InfraC1Combo cmbCombo;


        /// <summary>
        /// Only the new-decision mode is prepared here. Every other mode gets its field values
        /// later in DajDane, which runs from the Load event after this constructor.
        /// </summary>
        public Decyzja(Infra.Bezpieczenstwo.Uprawnienia pUpr, CntrlGrunty pCntrl, int pFunkcja, Infra.XInfra.XOkresy okres)
		{
            this.upr = pUpr;
            this.cntrl = pCntrl;
            this.funkcja = pFunkcja;
            this.okres = okres;

			InitializeComponent();

            if ( funkcja == NOWA  )
            {
                // The register number is taken at construction and parsed back from this read-only
                // box when OK writes the record.
                tbLpRejestru.Text = FKGruntyRejestr.DajKolejnyLpRejestru(pCntrl.sySlow).ToString();
                tbDataRejestracji.Text = DateTime.Today.ToString("dd.MM.yyyy");
                tbNumerDecyzji.Text = "";
                dataDecyzji.Value = DateTime.Today;

                this.Text = "Nowa decyzja";
            }
            else
            {
                this.Text = "Edycja decyzji";
            }

            // Runs after InitializeComponent, so the form's controls already exist when the period
            // extension is applied.
            Infra.XInfra.CntrlXOkresy.ExtendForm(this, okres, false);
		}


        /// <summary>
        /// Load
        /// </summary>
        private void Decyzja_Load(object sender, EventArgs e)
        {
            // Loading is deferred to Load so that every control and binding created by
            // InitializeComponent is in place first.
            DajDane();
        }


        /// <summary>
        /// Daj dane
        /// </summary>
        private void DajDane()
        {
            // Builds the read-only header. The address joins postal code, city name (empty when no
            // city is found), a comma, street and house number, and adds "/" plus the flat number
            // only when one is set.
            XSlKth kth = XSlKth.DajObiekt(cntrl.sySlow, cntrl.syKth);
            this.tbKthNazwa.Text = kth.DajNazwePelna();
            XSlMiast miasto = XSlMiast.DajObiekt(kth.idMiejscowosc);
            this.tbKthAdres.Text = kth.kodPoczt + (miasto == null ? "" : miasto.nMiasta) + ", " + kth.ulica + " " + kth.nrDomu + (kth.nrLokalu == "" ? "" : "/" + kth.nrLokalu);

            // Fills the FKGruntyOperacje table of ds, which backs cbStatus through bdsOperacje.
            // Index 0 is then the default status shown for a new decision.
            FKGruntyOperacje.DajWszystko(this.ds);
            cbStatus.SelectedIndex = 0;

            // Without VAT the rate, net and VAT columns are hidden, and OK neither reads nor
            // checks them.
            grid.Cols["ProcVAT"].Visible = cntrl.czyVAT;
            grid.Cols["KwotaNetto"].Visible = cntrl.czyVAT;
            grid.Cols["KwotaVat"].Visible = cntrl.czyVAT; 

            if ( funkcja == STATUS )
            {
                // Status mode shows the stored data but lets only the status combo be changed; the
                // grid is disabled so the fees stay as stored.
                FKGruntyOplaty.DajDlaDecyzji1(ds, cntrl.sySlow, cntrl.syKth, cntrl.numerDecyzji);

                FKGruntyRejestr r = FKGruntyRejestr.DajObiekt(cntrl.sySlow, cntrl.syKth, cntrl.numerDecyzji);
                tbLpRejestru.Text = r.lpRejestru.ToString();
                tbDataRejestracji.Text = r.dataCzasZaloz.Value.ToString("dd.MM.yyyy");
                tbNumerDecyzji.Text = r.numerDecyzji;
                tbNumerDecyzji.Enabled = false;
                dataDecyzji.Value = r.dataDecyzji.Value;
                klasyfikacjaProstaKontrolka.Text = r.symbolKlasyfikacji;
                klasyfikacjaProstaKontrolka.Enabled = false;
                grid.Enabled = false;
                // The combo's value member is SymbolOperacji, so this selects the entry whose
                // symbol matches the stored status.
                cbStatus.SelectedValue = r.statusDecyzji;
                if (cbStatus.SelectedValue == null)
                    cbStatus.SelectedItem = NOWA;
                cbStatus.Enabled = true;
                cbStatus.Focus();
            }

            if ( funkcja == OPLATY )
            {
                // Fee mode freezes number, date, classification and status, leaving only the fee
                // grid editable.
                FKGruntyOplaty.DajDlaDecyzji1(ds, cntrl.sySlow, cntrl.syKth, cntrl.numerDecyzji);

                FKGruntyRejestr r = FKGruntyRejestr.DajObiekt(cntrl.sySlow, cntrl.syKth, cntrl.numerDecyzji);
                tbLpRejestru.Text = r.lpRejestru.ToString();
                tbDataRejestracji.Text = r.dataCzasZaloz.Value.ToString("dd.MM.yyyy");
                tbNumerDecyzji.Text = r.numerDecyzji;
                tbNumerDecyzji.Enabled = false ;
                dataDecyzji.Value = r.dataDecyzji.Value;
                dataDecyzji.Enabled = false ;
                klasyfikacjaProstaKontrolka.Text = r.symbolKlasyfikacji;
                klasyfikacjaProstaKontrolka.Enabled = false;
                cbStatus.SelectedValue = r.statusDecyzji;
                if (cbStatus.SelectedValue == null)
                    cbStatus.SelectedItem = NOWA;
                cbStatus.Enabled = false;
                grid.Focus();
            }

            if (funkcja == ZMIANA)
            {
                // Full-change mode leaves number, date, classification and grid editable. Only the
                // status combo stays disabled; it was disabled in the designer and is set false
                // again here.
                FKGruntyOplaty.DajDlaDecyzji1(ds, cntrl.sySlow, cntrl.syKth, cntrl.numerDecyzji);

                FKGruntyRejestr r = FKGruntyRejestr.DajObiekt(cntrl.sySlow, cntrl.syKth, cntrl.numerDecyzji);
                tbLpRejestru.Text = r.lpRejestru.ToString();
                tbDataRejestracji.Text = r.dataCzasZaloz.Value.ToString("dd.MM.yyyy");
                tbNumerDecyzji.Text = r.numerDecyzji;
                dataDecyzji.Value = r.dataDecyzji.Value;
                klasyfikacjaProstaKontrolka.Text = r.symbolKlasyfikacji;
                cbStatus.SelectedValue = r.statusDecyzji;
                if (cbStatus.SelectedValue == null)
                    cbStatus.SelectedItem = NOWA;
                cbStatus.Enabled = false;
            }

            // Fills dsXTabVat for the period; bdsXTabVat and the hidden cmbCombo are bound to it.
            Infra.XInfra.XTabVat.DajWszystkoOkresSprzedaz(this.dsXTabVat, cntrl.okresO);
        }


        /// <summary>
        /// Szukaj klasyfikacji
        /// </summary>
        private void klasyfikacjaProstaKontrolka_OnSzukajClick(object sender, EventArgs args)
        {
            // Opens the classification search with this form as owner. A null result (nothing
            // chosen) leaves the current text unchanged.
            CntrlFKGruntyKlasyfikacja c = new CntrlFKGruntyKlasyfikacja(upr, this.okres);

            FKGruntyKlasyfikacja k = c.Szukaj(this);
            if (k != null)
            {
                klasyfikacjaProstaKontrolka.Text = k.I_DajKlucz();
            }
        }


        /// <summary>
        /// Every mode ends in Close. Only a failed validation, a duplicate number or a bad fee row
        /// returns early and keeps the form open for correction. A save that throws shows the
        /// message, rolls back, and still closes.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (!InfraFormExtender.Validate(this))
            { return; }

            if ( funkcja == NOWA || funkcja == ZMIANA )
            {

                // Duplicate numbers are checked only for a new decision. In full-change mode the
                // number can be edited without this check.
                if ( funkcja == NOWA && FKGruntyRejestr.CzyIstnieje(cntrl.sySlow, cntrl.syKth, tbNumerDecyzji.Text))
                {
                    MessageBox.Show("Kontrahent ma już decyzję o takim numerze.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Row 0 and row 1 are the fixed header rows (Rows.Fixed = 2). The last row is left
                // out because AllowAddNew keeps an empty new-row line there. A row counts as
                // filled when it has a year or an amount.
                for (int w = 2; w < grid.Rows.Count - 1; w++)
                {
                    if (grid[w, "RokOplatyOd"].ToString() != "" || grid[w, "KwotaOplaty"].ToString() != "")
                    {
                        try
                        {
                            // These casts only validate the row. An empty or wrongly typed year,
                            // amount, date or, with VAT, net/VAT cell throws, and the whole save
                            // stops before any database work.
                            short r = (short)grid[w, "RokOplatyOd"];
                            decimal k = (decimal)grid[w, "KwotaOplaty"];
                            DateTime t = (DateTime)grid[w, "TerminZaplaty"];
                            if (cntrl.czyVAT)
                            {
                                decimal kn = (decimal)grid[w, "KwotaNetto"];
                                decimal kv = (decimal)grid[w, "KwotaVat"];
                            }
                        }
                        catch
                        {
                            MessageBox.Show("Błąd w opłatach");
                            return;
                        }
                    }
                } // for ( int w = 2 ; w < grid.Rows.Count - 1 ; w++ )

                // The connection and transaction are opened only after all rows have passed, so a
                // bad row never leaves a transaction open.
                this.upr.DajDostepBd().OtworzPolaczenie();
                this.upr.DajDostepBd().OtworzTransakcje();
                try
                {
                    // Full change replaces the register record. The old one is found by the key
                    // the form was opened with, then a new one is written from the edited fields.
                    if ( funkcja == ZMIANA )
                        FKGruntyRejestr.DajObiekt(cntrl.sySlow, cntrl.syKth, cntrl.numerDecyzji).Usun(); 

                    FKGruntyRejestr r = new FKGruntyRejestr();
                    r.dataCzas = DateTime.Now;
                    r.dataCzasZaloz = DateTime.Now;
                    r.dataDecyzji = dataDecyzji.Value;
                    r.lpRejestru = int.Parse(tbLpRejestru.Text);
                    r.numerDecyzji = tbNumerDecyzji.Text;
                    // Both the register record and the status record written below start with
                    // status "AA", whatever the combo shows.
                    r.statusDecyzji = "AA";
                    r.syKth = cntrl.syKth;
                    // An empty classification box leaves symbolKlasyfikacji unset on the new
                    // record.
                    if (klasyfikacjaProstaKontrolka.Text != "")
                        r.symbolKlasyfikacji = klasyfikacjaProstaKontrolka.Text;
                    r.sySlow = cntrl.sySlow;

                    r.Dopisz();

                    // usunąć starą grupę opłat
                    FKGruntyOplaty.UsunDlaDecyzji(cntrl.sySlow, cntrl.syKth, cntrl.numerDecyzji);

                    for (int w = 2; w < grid.Rows.Count - 1; w++)
                    {
                        if (grid[w, "RokOplatyOd"].ToString() != "" || grid[w, "KwotaOplaty"].ToString() != "")
                        {
                            // The year cell holds a short; it is cast to short first and then
                            // widened to int for rokOplatyOd.
                            int y = (short)grid[w, "RokOplatyOd"];
                            decimal k = (decimal)grid[w, "KwotaOplaty"];
                            DateTime t = (DateTime)grid[w, "TerminZaplaty"];

                            FKGruntyOplaty o = new FKGruntyOplaty();
                            o.kwotaOplaty = k;
                            o.numerDecyzji = r.numerDecyzji;
                            o.rokOplatyOd = y;
                            o.syKth = cntrl.syKth;
                            o.sySlow = cntrl.sySlow;
                            o.terminZaplaty = t;
                            // With VAT the row's net and VAT amounts are stored with the position
                            // text and rate from cntrl, not the rate typed in the row's ProcVAT
                            // cell. Without VAT all four are zeroed.
                            if ( cntrl.czyVAT )
                            {
                                o.kwotaNetto = (decimal)grid[w, "KwotaNetto"];
                                o.kwotaVat = (decimal)grid[w, "KwotaVat"];
                                o.pozVat = cntrl.VATTekst;
                                o.procVat = cntrl.VATProcent;
                            }
                            else
                            {
                                o.kwotaNetto = 0;
                                o.kwotaVat = 0;
                                o.pozVat = "";
                                o.procVat = 0;
                            }
                            o.Dopisz();
                        }
                    } // for ( int w = 2 ; w < grid.Rows.Count - 1 ; w++ )


                    // Each new or fully changed decision also gets a status record dated on the
                    // decision date.
                    FKGruntyStatusy s = new FKGruntyStatusy();
                    s.dataStatusOd = dataDecyzji.Value;
                    s.numerDecyzji = r.numerDecyzji;
                    s.statusDecyzji = "AA";
                    s.syKth = r.syKth;
                    s.sySlow = r.sySlow;
                    s.Dopisz();

                    this.upr.DajDostepBd().ZamknijTransakcje(true);

                }
                catch (Exception ecp)
                {
                    // Any exception inside the block rolls back every write made in it. The
                    // connection is closed on both paths.
                    MessageBox.Show(ecp.Message);
                    this.upr.DajDostepBd().ZamknijTransakcje(false);
                }
                this.upr.DajDostepBd().ZamknijPolaczenie();

            }

            if ( funkcja == STATUS )
            {
                this.upr.DajDostepBd().OtworzPolaczenie();
                this.upr.DajDostepBd().OtworzTransakcje();
                try
                {
                    // Status mode changes only the status: the register record is updated, and the
                    // status record is updated, or created when missing, dated on the decision
                    // date.
                    FKGruntyRejestr r = FKGruntyRejestr.DajObiekt(cntrl.sySlow, cntrl.syKth, cntrl.numerDecyzji);
                    FKGruntyStatusy s = FKGruntyStatusy.DajObiekt(cntrl.sySlow, cntrl.syKth, cntrl.numerDecyzji);
                    // SelectedValue is the chosen SymbolOperacji; it is read again for the status
                    // record.
                    r.statusDecyzji = cbStatus.SelectedValue.ToString();
                    r.Modyfikuj();
                    if (s == null)
                    {
                        s = new FKGruntyStatusy();
                        s.dataStatusOd = r.dataDecyzji.Value;
                        s.numerDecyzji = r.numerDecyzji;
                        s.statusDecyzji = cbStatus.SelectedValue.ToString();
                        s.syKth = r.syKth;
                        s.sySlow = r.sySlow;
                        s.Dopisz();
                    }
                    else
                    {
                        s.statusDecyzji = cbStatus.SelectedValue.ToString();
                        s.Modyfikuj();
                    }
                    this.upr.DajDostepBd().ZamknijTransakcje(true);

                }
                catch (Exception ecp)
                {
                    MessageBox.Show(ecp.Message);
                    this.upr.DajDostepBd().ZamknijTransakcje(false);
                }
                this.upr.DajDostepBd().ZamknijPolaczenie();

            }

            if ( funkcja == OPLATY )
            {

                // Same row check as for a new or changed decision, so a fee-mode save also stops
                // before opening a transaction when a row is incomplete.
                for (int w = 2; w < grid.Rows.Count - 1; w++)
                {
                    if (grid[w, "RokOplatyOd"].ToString() != "" || grid[w, "KwotaOplaty"].ToString() != "")
                    {
                        try
                        {
                            short r = (short)grid[w, "RokOplatyOd"];
                            decimal k = (decimal)grid[w, "KwotaOplaty"];
                            DateTime t = (DateTime)grid[w, "TerminZaplaty"];
                            if (cntrl.czyVAT)
                            {
                                decimal kn = (decimal)grid[w, "KwotaNetto"];
                                decimal kv = (decimal)grid[w, "KwotaVat"];
                            }
                        }
                        catch
                        {
                            MessageBox.Show("Błąd w opłatach");
                            return;
                        }
                    }
                } // for ( int w = 2 ; w < grid.Rows.Count - 1 ; w++ )

                this.upr.DajDostepBd().OtworzPolaczenie();
                this.upr.DajDostepBd().OtworzTransakcje();
                try
                {
                    // The register record is read only to get its number for the fee rows; in fee
                    // mode it is not modified.
                    FKGruntyRejestr r = FKGruntyRejestr.DajObiekt(cntrl.sySlow, cntrl.syKth, cntrl.numerDecyzji);

                    // usunąć starą grupę opłat
                    FKGruntyOplaty.UsunDlaDecyzji(cntrl.sySlow, cntrl.syKth, cntrl.numerDecyzji);

                    for (int w = 2; w < grid.Rows.Count - 1; w++)
                    {
                        if (grid[w, "RokOplatyOd"].ToString() != "" || grid[w, "KwotaOplaty"].ToString() != "")
                        {
                            int y = (short)grid[w, "RokOplatyOd"];
                            decimal k = (decimal)grid[w, "KwotaOplaty"];
                            DateTime t = (DateTime)grid[w, "TerminZaplaty"];

                            FKGruntyOplaty o = new FKGruntyOplaty();
                            o.kwotaOplaty = k;
                            o.numerDecyzji = r.numerDecyzji;
                            o.rokOplatyOd = y;
                            o.syKth = cntrl.syKth;
                            o.sySlow = cntrl.sySlow;
                            o.terminZaplaty = t;
                            if (cntrl.czyVAT)
                            {
                                o.kwotaNetto = (decimal)grid[w, "KwotaNetto"];
                                o.kwotaVat = (decimal)grid[w, "KwotaVat"];
                                o.pozVat = cntrl.VATTekst;
                                o.procVat = cntrl.VATProcent;
                            }
                            else
                            {
                                o.kwotaNetto = 0;
                                o.kwotaVat = 0;
                                o.pozVat = "";
                                o.procVat = 0;
                            }
                            o.Dopisz();
                        }
                    } // for ( int w = 2 ; w < grid.Rows.Count - 1 ; w++ )
                    // Commits the deletion and every new fee together.
                    this.upr.DajDostepBd().ZamknijTransakcje(true);
                }
                catch (Exception ecp)
                {
                    MessageBox.Show(ecp.Message);
                    this.upr.DajDostepBd().ZamknijTransakcje(false);
                }
                this.upr.DajDostepBd().ZamknijPolaczenie();
            }

            Close();
        }


        /// <summary>
        /// Po zakończeniu edycji
        /// </summary>
        private void grid_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // All of this handler's work, including the year check and the payment date, runs only
            // when cntrl.czyVAT is true. Any exception ends it silently through the empty catch,
            // leaving the row as far as it got.
            InfraFlexGrid gr = (InfraFlexGrid)sender;

            // Edits on the two fixed header rows are ignored.
            if (gr.Row >= 2)
            {
                if (cntrl.czyVAT)
                {
                    #region opłaty 
                    try
                    {
                        decimal oplata;
                        int procent;
                        // A non-numeric or empty amount throws here, so nothing else in the row is
                        // filled.
                        oplata = decimal.Parse(gr[gr.Row, "KwotaOplaty"].ToString());
                        // An empty rate cell gets the default rate from cntrl before it is read.
                        if (gr[gr.Row, "ProcVAT"] == null || gr[gr.Row, "ProcVAT"] == System.DBNull.Value )
                        {
                            gr[gr.Row, "ProcVAT"] = cntrl.VATProcent;
                        }
                        // A rate missing from the VAT table is replaced in the cell and read
                        // again, so the net/VAT split uses the rate the cell ends up holding.
                        procent = int.Parse(gr[gr.Row, "ProcVat"].ToString());
                        if (XTabVat.DajObiekt(cntrl.okresO, procent) == null)
                        {
                            gr[gr.Row, "ProcVAT"] = cntrl.VATProcent;
                            procent = int.Parse(gr[gr.Row, "ProcVat"].ToString());
                        }
                        if (procent > 0)
                        {
                            // The net amount is taken out of the gross and rounded to two places.
                            // For example, a fee of 123 at 23 percent gives 123 × 100 / 123 =
                            // 100.00 net.
                            gr[gr.Row, "KwotaNetto"] = Math.Round(oplata * 100 / (100 + procent), 2);
                            // VAT is the remainder, not its own rounded product, so net plus VAT
                            // always equals the fee exactly; in the example 123 − 100.00 = 23.00.
                            gr[gr.Row, "KwotaVat"] = oplata - (decimal)gr[gr.Row, "KwotaNetto"];
                        }
                        else
                        {
                            // A zero rate books the whole fee as net.
                            gr[gr.Row, "KwotaNetto"] = oplata;
                            gr[gr.Row, "KwotaVat"] = 0;
                        }
                        #region walidacja roku
                        // An empty year cell throws on this cast, so the duplicate check and the
                        // date suggestion are skipped until a year is entered.
                        int rokWprowadzony = (short)gr[gr.Row, "RokOplatyOd"];
                        // The duplicate check looks at fees already stored for the decision, not
                        // at other rows in the grid. Clearing the year makes the row fail the
                        // pre-save check until a new year is entered. A loaded row keeping its own
                        // stored year is not a duplicate of itself.
                        DataRowView drv = gr.Rows[gr.Row].DataSource as DataRowView;
                        // The row's original version exists only for rows that came from ds, so a
                        // newly added grid row is always checked against the stored fees.
                        bool wlasnyRok = drv != null && drv.Row.HasVersion(DataRowVersion.Original) && drv.Row["RokOplatyOd", DataRowVersion.Original].ToString() == rokWprowadzony.ToString();
                        if (!wlasnyRok && FKGruntyOplaty.CzyIstnieje(cntrl.sySlow, cntrl.syKth, cntrl.numerDecyzji, rokWprowadzony))
                        {
                            gr[gr.Row, "RokOplatyOd"] = null;
                            MessageBox.Show("Dla tej decyzji zdefiniowano już opłatę dla roku " + rokWprowadzony);
                            return;
                        }
                        #endregion

                        // A date is suggested only for a positive year and only when the payment
                        // date is still empty, so a typed date is never overwritten.
                        if ((short)gr[gr.Row, "RokOplatyOd"] > 0)
                        {
                            if ((gr[gr.Row, "TerminZaplaty"]).ToString() == "")
                            {
                                // For the decision's own year the term is 14 days after the
                                // decision date, which can run into the next month. A year before
                                // the decision year gets no suggestion.
                                if (rokWprowadzony == dataDecyzji.Value.Year)
                                {
                                    gr[gr.Row, "TerminZaplaty"] = new DateTime(rokWprowadzony, dataDecyzji.Value.Month, dataDecyzji.Value.Day).AddDays(14);
                                }
                                else if (rokWprowadzony > dataDecyzji.Value.Year)
                                {
                                    // For later years the term comes from parameter "50TermOp" of
                                    // the period, read as "day|month". For example "15|3" gives
                                    // day 15 of month 3 in the entered year. A missing parameter
                                    // or a bad value throws and leaves the date empty.
                                    FKParGrunty parTermin = FKParGrunty.DajObiekt(cntrl.okresO, "50TermOp");
                                    string[] termin = parTermin.tekstParam.Split('|');
                                    gr[gr.Row, "TerminZaplaty"] = new DateTime((short)gr[gr.Row, "RokOplatyOd"], int.Parse(termin[1]), int.Parse(termin[0]));
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    #endregion


                }
            }
        }



        #region Dispose
        /// <summary>
        /// Releases the components created in InitializeComponent (extender and binding sources)
        /// along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Kod wygenerowany przez Projektanta Formularzy

		/// <summary>
		/// Designer layout. The grid is bound to table FKGruntyOplaty1 of ds and has two fixed rows
		/// and an add-new row. cbStatus starts disabled and bound to FKGruntyOperacje. The Cancel
		/// button closes through DialogResult.Cancel, while OK has its own click handler.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Decyzja));
            C1.Win.C1List.Style StyleCaptionStyle = new C1.Win.C1List.Style();
            C1.Win.C1List.Style StyleEvenRowStyle = new C1.Win.C1List.Style();
            C1.Win.C1List.Style StyleFooterStyle = new C1.Win.C1List.Style();
            C1.Win.C1List.Style StyleHeadingStyle = new C1.Win.C1List.Style();
            C1.Win.C1List.Style StyleHighLightRowStyle = new C1.Win.C1List.Style();
            C1.Win.C1List.Style StyleOddRowStyle = new C1.Win.C1List.Style();
            C1.Win.C1List.Style StyleSelectedStyle = new C1.Win.C1List.Style();
            C1.Win.C1List.Style StyleStyle = new C1.Win.C1List.Style();
            this.label1 = new System.Windows.Forms.Label();
            this.tbLpRejestru = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbDataRejestracji = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbKthAdres = new System.Windows.Forms.TextBox();
            this.tbKthNazwa = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dataDecyzji = new Infra.Formy.InfraDateEdit();
            this.tbNumerDecyzji = new Infra.Formy.InfraTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.klasyfikacjaProstaKontrolka = new Infra.Formy.ProstySlownikKontrolka();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.grid = new Infra.Formy.InfraFlexGrid();
            this.bdsGruntyOplaty = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.NFK.Slowniki.FKGruntyOplaty.DSFKGruntyOplaty();
            this.panel2 = new System.Windows.Forms.Panel();
            this.anulujButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.cbStatus = new System.Windows.Forms.ComboBox();
            this.bdsOperacje = new System.Windows.Forms.BindingSource(this.components);
            this.dsXTabVat = new Infra.XInfra.DSXTabVat();
            this.bdsXTabVat = new System.Windows.Forms.BindingSource(this.components);
            this.cmbCombo = new Infra.Formy.InfraC1Combo();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataDecyzji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbNumerDecyzji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsGruntyOplaty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOperacje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsXTabVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXTabVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCombo)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Lp rejestru ";
            // 
            // tbLpRejestru
            // 
            this.tbLpRejestru.Location = new System.Drawing.Point(93, 70);
            this.tbLpRejestru.Name = "tbLpRejestru";
            this.tbLpRejestru.ReadOnly = true;
            this.tbLpRejestru.Size = new System.Drawing.Size(67, 20);
            this.tbLpRejestru.TabIndex = 1;
            this.tbLpRejestru.TabStop = false;
            this.tbLpRejestru.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(397, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Data rejestracji";
            // 
            // tbDataRejestracji
            // 
            this.tbDataRejestracji.Location = new System.Drawing.Point(480, 70);
            this.tbDataRejestracji.Name = "tbDataRejestracji";
            this.tbDataRejestracji.ReadOnly = true;
            this.tbDataRejestracji.Size = new System.Drawing.Size(100, 20);
            this.tbDataRejestracji.TabIndex = 3;
            this.tbDataRejestracji.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.tbKthAdres);
            this.panel1.Controls.Add(this.tbKthNazwa);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.tbDataRejestracji);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.tbLpRejestru);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(609, 97);
            this.panel1.TabIndex = 4;
            // 
            // tbKthAdres
            // 
            this.tbKthAdres.Location = new System.Drawing.Point(93, 33);
            this.tbKthAdres.Name = "tbKthAdres";
            this.tbKthAdres.ReadOnly = true;
            this.tbKthAdres.Size = new System.Drawing.Size(487, 20);
            this.tbKthAdres.TabIndex = 6;
            // 
            // tbKthNazwa
            // 
            this.tbKthNazwa.Location = new System.Drawing.Point(93, 11);
            this.tbKthNazwa.Name = "tbKthNazwa";
            this.tbKthNazwa.ReadOnly = true;
            this.tbKthNazwa.Size = new System.Drawing.Size(487, 20);
            this.tbKthNazwa.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Kontrahent";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(55, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Numer decyzji";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(312, 119);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Data decyzji";
            // 
            // dataDecyzji
            // 
            this.dataDecyzji._NazwaPola = "";
            this.dataDecyzji._Wymagane = true;
            // 
            // 
            // 
            this.dataDecyzji.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.dataDecyzji.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dataDecyzji.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dataDecyzji.Culture = 1045;
            this.dataDecyzji.EmptyAsNull = true;
            this.dataDecyzji.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dataDecyzji.Location = new System.Drawing.Point(392, 117);
            this.dataDecyzji.Name = "dataDecyzji";
            this.dataDecyzji.Size = new System.Drawing.Size(136, 20);
            this.dataDecyzji.TabIndex = 8;
            this.dataDecyzji.Tag = null;
            // 
            // tbNumerDecyzji
            // 
            this.tbNumerDecyzji._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.tbNumerDecyzji._NazwaPola = "";
            this.tbNumerDecyzji._PoleWymagane = true;
            this.tbNumerDecyzji._PowiekszajPierwszaLitere = false;
            this.tbNumerDecyzji.EditMask = null;
            // 
            // 
            // 
            this.tbNumerDecyzji.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.tbNumerDecyzji.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.tbNumerDecyzji.ErrorInfo.ShowErrorMessage = false;
            this.tbNumerDecyzji.Location = new System.Drawing.Point(146, 117);
            this.tbNumerDecyzji.MaxLength = 20;
            this.tbNumerDecyzji.Name = "tbNumerDecyzji";
            this.tbNumerDecyzji.NullText = null;
            this.tbNumerDecyzji.Size = new System.Drawing.Size(141, 20);
            this.tbNumerDecyzji.TabIndex = 8;
            this.tbNumerDecyzji.Tag = null;
            this.tbNumerDecyzji.Value = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(55, 150);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Klasyfikacja";
            // 
            // klasyfikacjaProstaKontrolka
            // 
            this.klasyfikacjaProstaKontrolka._MaskaInfra = false;
            this.klasyfikacjaProstaKontrolka.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.klasyfikacjaProstaKontrolka.CzlonPo = "";
            this.klasyfikacjaProstaKontrolka.CzlonPrzed = "";
            this.klasyfikacjaProstaKontrolka.EditMask = null;
            this.klasyfikacjaProstaKontrolka.KlasaDziedzinowa = "Infra.NFK.FKGruntyKlasyfikacja";
            this.klasyfikacjaProstaKontrolka.Location = new System.Drawing.Point(124, 150);
            this.klasyfikacjaProstaKontrolka.MaxLength = 4;
            this.klasyfikacjaProstaKontrolka.Name = "klasyfikacjaProstaKontrolka";
            this.klasyfikacjaProstaKontrolka.NullText = null;
            this.klasyfikacjaProstaKontrolka.PlikDLL = "nfk.dll";
            this.klasyfikacjaProstaKontrolka.Size = new System.Drawing.Size(404, 20);
            this.klasyfikacjaProstaKontrolka.StosunekDlugosci = new decimal(new int[] {
            12,
            0,
            0,
            65536});
            this.klasyfikacjaProstaKontrolka.StronaOpisu = Infra.Formy.StronaWyswietlania.Prawa;
            this.klasyfikacjaProstaKontrolka.TabIndex = 10;
            this.klasyfikacjaProstaKontrolka.Wartosc = null;
            this.klasyfikacjaProstaKontrolka.OnSzukajClick += new Infra.Formy.Szukaj(this.klasyfikacjaProstaKontrolka_OnSzukajClick);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(17, 386);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 21;
            this.infraFormExtender1.TabStop = false;
            // 
            // grid
            // 
            this.grid._AutoSkalowanieKolumnyDlaInnychDPI = false;
            this.grid._EdycjaPoWejsciu = true;
            this.grid.AllowAddNew = true;
            this.grid.AllowDelete = true;
            this.grid.AllowEditing = true;
            this.grid.AutoSearchDelay = 5D;
            this.grid.ColumnInfo = resources.GetString("grid.ColumnInfo");
            this.grid.DataSource = this.bdsGruntyOplaty;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.grid.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.grid.Location = new System.Drawing.Point(42, 227);
            this.grid.Name = "grid";
            this.grid.OriginalFilter = "";
            this.grid.Rows.Count = 2;
            this.grid.Rows.DefaultSize = 17;
            this.grid.Rows.Fixed = 2;
            this.grid.Size = new System.Drawing.Size(486, 242);
            this.grid.StyleInfo = resources.GetString("grid.StyleInfo");
            this.grid.TabIndex = 22;
            this.grid.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grid_AfterEdit);
            // 
            // bdsGruntyOplaty
            // 
            this.bdsGruntyOplaty.DataMember = "FKGruntyOplaty1";
            this.bdsGruntyOplaty.DataSource = this.ds;
            this.bdsGruntyOplaty.Filter = "";
            // 
            // ds
            // 
            this.ds.DataSetName = "DSFKGruntyOplaty";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.anulujButton);
            this.panel2.Controls.Add(this.okButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 484);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(609, 50);
            this.panel2.TabIndex = 23;
            // 
            // anulujButton
            // 
            this.anulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.anulujButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.anulujButton.Location = new System.Drawing.Point(518, 15);
            this.anulujButton.Name = "anulujButton";
            this.anulujButton.Size = new System.Drawing.Size(75, 23);
            this.anulujButton.TabIndex = 40;
            this.anulujButton.Text = "Anuluj";
            this.anulujButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.okButton.Location = new System.Drawing.Point(437, 15);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 39;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(55, 188);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 13);
            this.label7.TabIndex = 24;
            this.label7.Text = "Status decyzji";
            // 
            // cbStatus
            // 
            this.cbStatus.DataSource = this.bdsOperacje;
            this.cbStatus.DisplayMember = "NazwaOperacji";
            this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatus.Enabled = false;
            this.cbStatus.FormattingEnabled = true;
            this.cbStatus.Location = new System.Drawing.Point(146, 188);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(382, 21);
            this.cbStatus.TabIndex = 26;
            this.cbStatus.ValueMember = "SymbolOperacji";
            // 
            // bdsOperacje
            // 
            this.bdsOperacje.DataMember = "FKGruntyOperacje";
            this.bdsOperacje.DataSource = this.ds;
            // 
            // dsXTabVat
            // 
            this.dsXTabVat.DataSetName = "DSXTabVat";
            this.dsXTabVat.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bdsXTabVat
            // 
            this.bdsXTabVat.DataMember = "XTabVat";
            this.bdsXTabVat.DataSource = this.dsXTabVat;
            // 
            // cmbCombo
            // 
            this.cmbCombo._NazwaPola = "";
            this.cmbCombo._PierwszaWartosc = -1;
            this.cmbCombo._Wymagane = true;
            this.cmbCombo.AddItemSeparator = ';';
            this.cmbCombo.Caption = "";
            this.cmbCombo.CaptionHeight = 17;
            this.cmbCombo.CaptionStyle = StyleCaptionStyle;
            this.cmbCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbCombo.ColumnCaptionHeight = 17;
            this.cmbCombo.ColumnFooterHeight = 17;
            this.cmbCombo.ContentHeight = 15;
            this.cmbCombo.DataSource = this.bdsXTabVat;
            this.cmbCombo.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbCombo.DisplayMember = "PozVat";
            this.cmbCombo.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbCombo.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbCombo.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbCombo.EditorHeight = 15;
            this.cmbCombo.EvenRowStyle = StyleEvenRowStyle;
            this.cmbCombo.ExtendRightColumn = true;
            this.cmbCombo.FooterStyle = StyleFooterStyle;
            this.cmbCombo.HeadingStyle = StyleHeadingStyle;
            this.cmbCombo.HighLightRowStyle = StyleHighLightRowStyle;
            this.cmbCombo.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbCombo.Images"))));
            this.cmbCombo.ItemHeight = 15;
            this.cmbCombo.KolumnaOpisu = null;
            this.cmbCombo.KontrolkaOpisu = null;
            this.cmbCombo.Location = new System.Drawing.Point(207, 255);
            this.cmbCombo.MatchEntryTimeout = ((long)(2000));
            this.cmbCombo.MaxDropDownItems = ((short)(5));
            this.cmbCombo.MaxLength = 32767;
            this.cmbCombo.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbCombo.Name = "cmbCombo";
            this.cmbCombo.NullText = null;
            this.cmbCombo.OddRowStyle = StyleOddRowStyle;
            this.cmbCombo.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbCombo.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbCombo.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbCombo.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbCombo.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbCombo.SelectedStyle = StyleSelectedStyle;
            this.cmbCombo.Size = new System.Drawing.Size(80, 21);
            this.cmbCombo.Style = StyleStyle;
            this.cmbCombo.TabIndex = 27;
            this.cmbCombo.ValueMember = "PozVat";
            this.cmbCombo.Visible = false;
            this.cmbCombo.PropBag = resources.GetString("cmbCombo.PropBag");
            // 
            // Decyzja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(609, 534);
            this.Controls.Add(this.cmbCombo);
            this.Controls.Add(this.cbStatus);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.infraFormExtender1);
            this.Controls.Add(this.klasyfikacjaProstaKontrolka);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbNumerDecyzji);
            this.Controls.Add(this.dataDecyzji);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.Name = "Decyzja";
            this.Text = "Decyzja";
            this.Load += new System.EventHandler(this.Decyzja_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataDecyzji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbNumerDecyzji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsGruntyOplaty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bdsOperacje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsXTabVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXTabVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCombo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion
	}
}
