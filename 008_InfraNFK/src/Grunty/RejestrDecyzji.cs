/*
 * Lists contractors with their land decisions and fees in three linked grids, and lets the user
 * add, change and delete decisions and fees, print a register, and export a flat table. The form
 * does not load data itself. Each edit button writes the selected contractor symbol and decision
 * number into shared fields of the CntrlGrunty controller, calls one of its methods, then empties
 * the DSGruntyRejestr dataset and refills it through OdswiezDane. The two combo boxes only choose
 * which decisions and fees are loaded. Changing either one hides the grids until Pokaż is pressed,
 * and Pokaż reloads. Printing binds C1Report sections to the same dataset and first registers the
 * print definition and its parameters if they are not stored yet.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Infra;
using Infra.NFK.Dzienniki.TlumaczWydruku;
using C1.Win.C1FlexGrid;

namespace Infra.NFK.Grunty
{
    /// <summary>
    /// Form built over one DSGruntyRejestr instance (ds). Its three grids sit on a chain of
    /// BindingSources (contractors, then decisions, then fees), so the current contractor row
    /// limits the two lower grids through the dataset relations.
    /// </summary>
    public class RejestrDecyzji : Form
    {
        /// <summary>
        /// Shared controller. The form passes selections and date ranges to it through public
        /// fields, and it both loads ds and performs the edits. Several of its fields (syKth,
        /// numerDecyzji, tylkoNastOkres, vWybranySymbolKlasyfikacji, wyborWydruk, wyborKth) are
        /// read here and then reset as one-shot values.
        /// </summary>
        private CntrlGrunty cntrl;
        /// <summary>
        /// Permissions object, passed on unchanged to the print option form and the print preview
        /// form.
        /// </summary>
        private Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Running total of fee amounts in the details report. btnDrukuj resets it to 0, and
        /// repDetale_PrintSection adds to it for each detail section.
        /// </summary>
        private decimal suma;
        /// <summary>
        /// Accounting period. Its dataOd and dataDo bound the decision dates for the 'issued in
        /// current period' choice, and it is passed to both print forms.
        /// </summary>
        private XInfra.XOkresy okres;

        /// <summary>
        /// The order matters here. Both combo boxes get their items and a selected index before
        /// PokazPanele runs, because OdswiezDane unboxes SelectedItem of each and would throw on a
        /// null selection. The handlers are already attached by InitializeComponent, so setting
        /// SelectedIndex raises SelectedIndexChanged, which hides the grids. The closing
        /// PokazPanele call is what shows them again and loads the first data.
        /// </summary>
        public RejestrDecyzji(CntrlGrunty cntrl, Bezpieczenstwo.Uprawnienia upr, XInfra.XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            XInfra.CntrlXOkresy.ExtendForm(this, okres, false);
            this.cntrl = cntrl;
            this.upr = upr;
            // The item order fixes the default: index 0, active decisions in the current period,
            // is selected two statements below.
            cmbRejestr.Items.AddRange(new object[] { 
                RejestrDecyzjiEnum.AktywneWBiezacymOkresieObr,
                RejestrDecyzjiEnum.WystawioneWBiezacymOkresieObr,
                RejestrDecyzjiEnum.Wszystkie,
                RejestrDecyzjiEnum.NieaktywneWBiezacymOkresieObr,
                RejestrDecyzjiEnum.WszystkieNieaktywne});
            // Going from -1 to 0 fires cmbRejestr_SelectedIndexChanged, which calls ZgasPanele.
            // The grids stay hidden until PokazPanele runs at the end of the constructor.
            cmbRejestr.SelectedIndex = 0;

            // Starts with an open decision date range. OdswiezDane sets the range again on every
            // load, so this only matters before the first load.
            cntrl.dataDecyzjiOd = DateTime.MinValue;
            cntrl.dataDecyzjiDo = DateTime.MaxValue;

            // Fee scope. Index 0, fees from the current accounting period, is the default. The
            // selected value reaches DajDaneDecyzje as rejestrOpl.
            cmbOplaty.Items.AddRange(new object[] {
                OplatyEnum.ZBiezacegoOkresuObrachunkowego,
                OplatyEnum.Wszystkie});
            cmbOplaty.SelectedIndex = 0;

            // First load: shows the grids and fills ds.
            PokazPanele();
        }

        /// <summary>
        /// DataSet.Clear empties every table in ds, including the Zbiorcze and SumyOplat helper
        /// tables. Callers run it directly before OdswiezDane so the reload starts from empty
        /// tables.
        /// </summary>
        private void WyczyscDane()
        {
            ds.Clear();
        }

        /// <summary>
        /// Loads decisions and fees into ds for the current combo choices. It first sets the
        /// decision date range in cntrl. The range is MinValue to MaxValue for each choice except
        /// 'issued in current period', which uses okres.dataOd to okres.dataDo. A range held in
        /// cntrl.dataWyborOd/Do overrides that for this load and is then reset. After the load it
        /// consumes two more one-shot flags and, if cntrl.syKth is set, points the contractor grid
        /// at that symbol.
        /// </summary>
        private void OdswiezDane()
        {
            // Both casts unbox SelectedItem, so they depend on each combo having a selection. The
            // constructor sets index 0 on both before the first call.
            RejestrDecyzjiEnum rejestrDec = (RejestrDecyzjiEnum)cmbRejestr.SelectedItem;
            OplatyEnum rejestrOpl = (OplatyEnum)cmbOplaty.SelectedItem;

            // Four of the five choices leave the range open. Only WystawioneWBiezacymOkresieObr
            // narrows it, to the bounds of okres. With any other choice, DajDaneDecyzje gets
            // MinValue and MaxValue.
            if (rejestrDec == RejestrDecyzjiEnum.AktywneWBiezacymOkresieObr)
            {
                cntrl.dataDecyzjiOd = DateTime.MinValue;
                cntrl.dataDecyzjiDo = DateTime.MaxValue;
            }
            else if (rejestrDec == RejestrDecyzjiEnum.NieaktywneWBiezacymOkresieObr)
            {
                cntrl.dataDecyzjiOd = DateTime.MinValue;
                cntrl.dataDecyzjiDo = DateTime.MaxValue;
            }
            else if (rejestrDec == RejestrDecyzjiEnum.Wszystkie)
            {
                cntrl.dataDecyzjiOd = DateTime.MinValue;
                cntrl.dataDecyzjiDo = DateTime.MaxValue;
            }
            else if (rejestrDec == RejestrDecyzjiEnum.WszystkieNieaktywne)
            {
                cntrl.dataDecyzjiOd = DateTime.MinValue;
                cntrl.dataDecyzjiDo = DateTime.MaxValue;
            }
            else if (rejestrDec == RejestrDecyzjiEnum.WystawioneWBiezacymOkresieObr)
            {
                cntrl.dataDecyzjiOd = okres.dataOd;
                cntrl.dataDecyzjiDo = okres.dataDo;
            }
            
            // A dataWyborOd other than MinValue marks a range stored in cntrl. It replaces the
            // range chosen above for this load only, because both fields go back to MinValue and
            // MaxValue right after, so the next reload falls back to the combo choice.
            if (cntrl.dataWyborOd != DateTime.MinValue)
            {
                cntrl.dataDecyzjiOd = cntrl.dataWyborOd;
                cntrl.dataDecyzjiDo = cntrl.dataWyborDo;
                cntrl.dataWyborOd = DateTime.MinValue;
                cntrl.dataWyborDo = DateTime.MaxValue;
            }

            // Repainting is switched off for the reload and the row autosize, and switched back on
            // at the end of the method, so the grid repaints once with the final rows.
            dgSlKth.Redraw = false;
            // The checkbox, the fee scope, the decision scope and tylkoNastOkres are all passed
            // through. How they filter rows is decided inside DajDaneDecyzje.
            cntrl.DajDaneDecyzje(ds,chkTylkoPlatnicyZDec.Checked,rejestrOpl, rejestrDec, cntrl.tylkoNastOkres);

            // One-shot flag. When it is set, contractors without the chosen classification are
            // removed from the freshly loaded ds, and the flag is cleared so the next reload does
            // not repeat the removal.
            if (cntrl.vWybranySymbolKlasyfikacji)
            {
                cntrl.UsunKthBezWybranejKlasyfikacji(ds);
                cntrl.vWybranySymbolKlasyfikacji = false;
            }

            // After an edit, syKth still holds the symbol of the contractor that was edited. It is
            // passed with the column name SyKth to _UstawNaWierszu. The call is skipped when syKth
            // is empty.
            if (cntrl.syKth != "")
                dgSlKth._UstawNaWierszu(new string[] { "SyKth", cntrl.syKth });

            // Cleared after every load, so the value handed to DajDaneDecyzje applies to one
            // reload only.
            cntrl.tylkoNastOkres = false;
            dgSlKth.AutoSizeRows();
            dgSlKth.Redraw = true;
        }

        /// <summary>
        /// Supplies the display text for each RejestrDecyzjiEnum item. The combo's Text becomes
        /// this string, and btnDrukuj copies it into the printed selection summary. Any value
        /// outside the five listed cases shows the prompt text.
        /// </summary>
        private void cmbRejestr_Format(object sender, ListControlConvertEventArgs e)
        {
            switch ((RejestrDecyzjiEnum)e.ListItem)
            {
                case RejestrDecyzjiEnum.AktywneWBiezacymOkresieObr:
                    e.Value = "Aktywne w bieżącym okresie obrachunkowym";
                    break;
                case RejestrDecyzjiEnum.WystawioneWBiezacymOkresieObr:
                    e.Value = "Wystawione w bieżącym okresie obrachunkowym";
                    break;
                case RejestrDecyzjiEnum.Wszystkie:
                    e.Value = "Wszystkie";
                    break;
                case RejestrDecyzjiEnum.NieaktywneWBiezacymOkresieObr:
                    e.Value = "Nieaktywne w bieżącym okresie obrachunkowym";
                    break;
                case RejestrDecyzjiEnum.WszystkieNieaktywne:
                    e.Value = "Wszystkie nieaktywne";
                    break;
                default:
                    e.Value = "Wybierz zakres decyzji";
                    break;
            }
        }

        /// <summary>
        /// Display text for the two fee scopes. Like cmbRejestr.Text, the resulting Text is printed
        /// in the selection summary. Unlisted values show a prompt.
        /// </summary>
        private void cmbOplaty_Format(object sender, ListControlConvertEventArgs e)
        {
            switch ((OplatyEnum)e.ListItem)
            {
                case OplatyEnum.ZBiezacegoOkresuObrachunkowego:
                    e.Value = "Z bieżącego okresu obrachunkowego";
                    break;
                case OplatyEnum.Wszystkie:
                    e.Value = "Wszystkie";
                    break;
                default:
                    e.Value = "Wybierz okres dla opłat";
                    break;              
            }
        }

        /// <summary>
        /// Pokaż is enabled only while the grids are hidden after a combo change. It reloads with
        /// the new choices.
        /// </summary>
        private void btnPokaz_Click(object sender, EventArgs e)
        {
            PokazPanele();
        }

        /// <summary>
        /// A new decision scope does not reload at once. It hides the grids and disables printing
        /// until Pokaż is pressed, so what is printed matches the combo text.
        /// </summary>
        private void cmbRejestr_SelectedIndexChanged(object sender, EventArgs e)
        {
            ZgasPanele();
        }

        /// <summary>
        /// Hidden state: grids invisible, Pokaż enabled, Drukuj disabled, Excel button hidden.
        /// btnPokaz.Enabled also serves other handlers as the sign that the shown data does not
        /// match the current choices.
        /// </summary>
        private void ZgasPanele()
        {
            tableLayoutPanel1.Visible = false;
            btnPokaz.Enabled = true;
            btnDrukuj.Enabled = false;
            btnDoExcela.Visible = false;
        }

        /// <summary>
        /// The reverse of ZgasPanele, followed by a full clear and reload, so the grids and the
        /// print always reflect the current combo values when shown.
        /// </summary>
        private void PokazPanele()
        {
            btnDoExcela.Visible = true;
            btnPokaz.Enabled = false;
            tableLayoutPanel1.Visible = true;
            btnDrukuj.Enabled = true;
            WyczyscDane();
            OdswiezDane();
        }

        /// <summary>
        /// Same as the decision scope: hide the grids and wait for Pokaż.
        /// </summary>
        private void cmbOplaty_SelectedIndexChanged(object sender, EventArgs e)
        {
            ZgasPanele();
        }

        /// <summary>
        /// Reloads at once only while data is shown (Pokaż disabled). While the grids are hidden,
        /// the new checkbox value is picked up by the next Pokaż, which reads Checked in
        /// OdswiezDane.
        /// </summary>
        private void chkTylkoPlatnicyZDec_CheckedChanged(object sender, EventArgs e)
        {
            if (btnPokaz.Enabled == false)
            {
                WyczyscDane();
                OdswiezDane();
            }
        }

        /// <summary>
        /// Column 2 of the contractor grid holds the contractor symbol, and a null cell there is
        /// treated as no contractor selected. numerDecyzji is cleared so EdycjaDecyzji starts
        /// without a decision number. The reload afterwards brings in whatever the controller
        /// saved.
        /// </summary>
        private void btnNowaDecyzja_Click(object sender, EventArgs e)
        {
            if (dgSlKth[dgSlKth.RowSel, 2] == null)
            {
                MessageBox.Show("Nie wybrano kontrahenta!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The symbol stays in cntrl.syKth after the edit, and OdswiezDane uses it to return
            // the grid to this contractor.
            cntrl.syKth = dgSlKth[dgSlKth.RowSel, 2].ToString();
            cntrl.numerDecyzji = "";
            cntrl.EdycjaDecyzji(this);
            WyczyscDane();
            OdswiezDane();
        }

        /// <summary>
        /// Deleting needs both a contractor and a decision. Column 4 of the decision grid holds the
        /// decision number. Both keys must be in cntrl before UsunDecyzjeZRejestru is called,
        /// because that method takes no arguments.
        /// </summary>
        private void btnUsunDecyzje_Click(object sender, EventArgs e)
        {
            if (dgSlKth[dgSlKth.RowSel, 2] == null)
            {
                MessageBox.Show("Nie wybrano kontrahenta!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (dgDecyzje[dgDecyzje.RowSel, 4] == null)
            {
                MessageBox.Show("Nie wybrano decyzji lub kontrahent bez decyzji!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Only an explicit No stops the delete. With YesNo buttons, that leaves Yes as the
            // only way on.
            if (MessageBox.Show("Usunąć decyzję?", "Zdecyduj", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            cntrl.syKth = dgSlKth[dgSlKth.RowSel, 2].ToString();
            cntrl.numerDecyzji = dgDecyzje[dgDecyzje.RowSel, 4].ToString();
            cntrl.UsunDecyzjeZRejestru();

            WyczyscDane();
            OdswiezDane();           
        }

        /// <summary>
        /// Only toggles the contractor grid's filter row. The data is not reloaded.
        /// </summary>
        private void cbFiltr_CheckedChanged(object sender, EventArgs e)
        {
            dgSlKth._WidocznyWierszFiltra = cbFiltr.Checked;
        }

        /// <summary>
        /// Same key hand-off as the other edit buttons. Here the decision selection is tested with
        /// RowSel equal to -1, and the number is then read from column 4. The form is passed as
        /// owner, and ds is rebuilt after ZmianaStatusuDecyzji returns.
        /// </summary>
        private void btnZmianaStatusu_Click(object sender, EventArgs e)
        {
            if (dgSlKth[dgSlKth.RowSel, 2] == null)
            {
                MessageBox.Show("Nie wybrano kontrahenta!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (dgDecyzje.RowSel == -1)
            {
                MessageBox.Show("Nie wybrano decyzji lub kontrahent bez decyzji!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            cntrl.syKth = dgSlKth[dgSlKth.RowSel, 2].ToString();
            cntrl.numerDecyzji = dgDecyzje[dgDecyzje.RowSel, 4].ToString();
            cntrl.ZmianaStatusuDecyzji(this);
            WyczyscDane();
            OdswiezDane();
        }

        /// <summary>
        /// Wired to the Zmień button under the fee grid (btnZmianaOplaty2). The decision number
        /// comes from column 4 of the decision grid, and OplatyDecyzji works from that contractor
        /// and decision pair. The dataset is reloaded afterwards.
        /// </summary>
        private void btnZmianaOplaty_Click(object sender, EventArgs e)
        {
            if (dgSlKth[dgSlKth.RowSel, 2] == null)
            {
                MessageBox.Show("Nie wybrano kontrahenta!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (dgDecyzje.RowSel == -1)
            {
                MessageBox.Show("Nie wybrano decyzji lub kontrahent bez decyzji!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            cntrl.syKth = dgSlKth[dgSlKth.RowSel, 2].ToString();
            cntrl.numerDecyzji = dgDecyzje[dgDecyzje.RowSel, 4].ToString();
            cntrl.OplatyDecyzji(this);
            WyczyscDane();
            OdswiezDane();
        }

        /// <summary>
        /// Opens the decision change through ZmianaDecyzji with the same contractor and decision
        /// keys, then rebuilds ds so the grids show the result.
        /// </summary>
        private void btnZmienDecyzje_Click(object sender, EventArgs e)
        {
            if (dgSlKth[dgSlKth.RowSel, 2] == null)
            {
                MessageBox.Show("Nie wybrano kontrahenta!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (dgDecyzje.RowSel == -1)
            {
                MessageBox.Show("Nie wybrano decyzji lub kontrahent bez decyzji!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            cntrl.syKth = dgSlKth[dgSlKth.RowSel, 2].ToString();
            cntrl.numerDecyzji = dgDecyzje[dgDecyzje.RowSel, 4].ToString();
            cntrl.ZmianaDecyzji(this);
            WyczyscDane();
            OdswiezDane();
        }

        /// <summary>
        /// A fee row carries its own decision number in column 3 and its year in column 4, so a fee
        /// is identified by contractor, decision and year. The year cell goes through int.Parse,
        /// which throws FormatException unless the text is a whole number.
        /// </summary>
        private void btnUsunOplate_Click(object sender, EventArgs e)
        {
            if (dgSlKth[dgSlKth.RowSel, 2] == null)
            {
                MessageBox.Show("Nie wybrano kontrahenta!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (dgOplaty[dgOplaty.RowSel, 3] == null)
            {
                MessageBox.Show("Nie wybrano Opłaty lub kontrahent bez opłat!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBox.Show("Usunąć opłatę?", "Zdecyduj", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            cntrl.syKth = dgSlKth[dgSlKth.RowSel, 2].ToString();
            cntrl.numerDecyzji = dgOplaty[dgOplaty.RowSel, 3].ToString();
            cntrl.rokOplaty = int.Parse(dgOplaty[dgOplaty.RowSel, 4].ToString());
            cntrl.UsunOplateZRejestru();

            WyczyscDane();
            OdswiezDane();
        }

        /// <summary>
        /// Print flow: reload the report definitions, let the user pick options in
        /// FrmWyborOpcjiWydruku, register the print definition if it is absent, build the selection
        /// summary, then open FrmWydruk with the five reports and the contractor binding source. A
        /// null cntrl.wyborWydruk after the option form ends the method. When wyborWydruk or
        /// wyborKth is non-empty, ds is rebuilt before binding, and again after printing once both
        /// are cleared.
        /// </summary>
        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            // Reloading each ReportDefinition from resources discards field texts and visibility
            // changed during an earlier print, such as the hidden VAT columns and the Brutto
            // caption set further down.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RejestrDecyzji));
            repDetale.ReportDefinition = resources.GetString("repDetale.ReportDefinition");
            repRaportWyboru.ReportDefinition = resources.GetString("repRaportWyboru.ReportDefinition");
            repTabelaNazw.ReportDefinition = resources.GetString("repTabelaNazw.ReportDefinition");
            repTabelaNumerow.ReportDefinition = resources.GetString("repTabelaNumerow.ReportDefinition");
            repTabelaFiltra.ReportDefinition = resources.GetString("repTabelaFiltra.ReportDefinition");

            // The option form gets ds, cntrl, the permissions and the period. It reports back
            // through cntrl fields read below: wyborWydruk, wyborKth, wyborDecyzji and
            // nieDrukDaneVAT.
            using (FrmWyborOpcjiWydruku f = new FrmWyborOpcjiWydruku(ds, cntrl, upr, okres ))
            {
                f.ShowDialog(this);

                // A null wyborWydruk ends the print here. wyborKth is emptied so a later reload or
                // print starts without it.
                if (cntrl.wyborWydruk == null)
                {
                    cntrl.wyborKth = "";
                    return;
                }

                #region Wstawki do wydruku
                // Writes the print definition once. CzyIstnieje is asked for language PL, module
                // NFK and the symbol. Only when the answer is false are the header and its 22
                // parameter rows added with Dopisz.
                if (!Wydruki.Podstawy.XWydrukiWykJez.CzyIstnieje("PL", "NFK", "FK-GR-REJGRUNTY-01"))
                {
                    // Header of the print definition. Its language, module and symbol match the
                    // CzyIstnieje check above, which is what keeps this block from adding the rows
                    // again on later prints.
                    new Wydruki.Podstawy.XWydrukiWykJez
                    {
                        syJezyka = "PL",
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        tytul1 = "Rejestr opłat",
                        tytul2 = "",
                        tytul3 = "",
                        tytul4 = "",
                        tytulSkrot = "Rejestr opłat",//do wynajdowania wydruku przy wyborze
                        wersjaOd = "1.0",
                        dataCzas = DateTime.Today,
                        opis512 = "",
                        dataCzasZaloz = DateTime.Today,
                        plikDLL = "",
                        sciezkaKlasy = "",
                        nazwaMetody = "",
                        czyWydrukZListy = true,
                        czyTlumacz = false,
                        kluczUprawnienie = "FK-GR-GRUNTY-Rejestr"
                    }.Dopisz();

                    // 22 parameter rows follow in six groups: ST10, ST20, ST30, ST45, ST50 and
                    // ST55. Each has type 'L' and a text value of "True" or "False", stored
                    // identically as tekstParam and tekstParamInstal.
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST10",
                        naGrupy = "Wydruk strony pierwszej",
                        syParam = "10CzyLogo",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "False",
                        tekstParamInstal = "False",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                   }.Dopisz();
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST10",
                        naGrupy = "Wydruk strony pierwszej",
                        syParam = "20NPStr1",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "True",
                        tekstParamInstal = "True",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                   }.Dopisz();
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST10",
                        naGrupy = "Wydruk strony pierwszej",
                        syParam = "30NSStr1",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "False",
                        tekstParamInstal = "False",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                    }.Dopisz();
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST10",
                        naGrupy = "Wydruk strony pierwszej",
                        syParam = "40AdrStr1",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "True",
                        tekstParamInstal = "True",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                    }.Dopisz();
                    // Group ST20 holds seven flags, in the same row format as ST10.
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST20",
                        naGrupy = "Wydruk stron następnych",
                        syParam = "10NPStrN",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "False",
                        tekstParamInstal = "False",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                   }.Dopisz();
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST20",
                        naGrupy = "Wydruk stron następnych",
                        syParam = "20NSStrN",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "True",
                        tekstParamInstal = "True",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                    }.Dopisz();
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST20",
                        naGrupy = "Wydruk stron następnych",
                        syParam = "30AdrStrN",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "False",
                        tekstParamInstal = "False",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                   }.Dopisz();
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST20",
                        naGrupy = "Wydruk stron następnych",
                        syParam = "40OpisKol",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "True",
                        tekstParamInstal = "True",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                   }.Dopisz();
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST20",
                        naGrupy = "Wydruk stron następnych",
                        syParam = "50TytPelny",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "False",
                        tekstParamInstal = "False",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                   }.Dopisz();
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST20",
                        naGrupy = "Wydruk stron następnych",
                        syParam = "60TytulSkr",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "True",
                        tekstParamInstal = "True",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                   }.Dopisz();
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST20",
                        naGrupy = "Wydruk stron następnych",
                        syParam = "70NrKol",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "True",
                        tekstParamInstal = "True",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                   }.Dopisz();

                    // Group ST30 holds three flags; the first and third are "True".
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST30",
                        naGrupy = "Wydruk legendy",
                        syParam = "10DrLeg",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "True",
                        tekstParamInstal = "True",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                   }.Dopisz();
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST30",
                        naGrupy = "Wydruk legendy",
                        syParam = "20LegStr1",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "False",
                        tekstParamInstal = "False",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                   }.Dopisz();
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST30",
                        naGrupy = "Wydruk legendy",
                        syParam = "30LegStrO",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "True",
                        tekstParamInstal = "True",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                    }.Dopisz();

                    // Group ST45 holds three flags, and only the first is "True".
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST45",
                        naGrupy = "Szczegółowe opcje wyboru",
                        syParam = "10OpcWyb",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "True",
                        tekstParamInstal = "True",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                   }.Dopisz();
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST45",
                        naGrupy = "Szczegółowe opcje wyboru",
                        syParam = "20OpcWyb",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "False",
                        tekstParamInstal = "False",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                   }.Dopisz();
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST45",
                        naGrupy = "Szczegółowe opcje wyboru",
                        syParam = "30OpcWyb",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "False",
                        tekstParamInstal = "False",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                    }.Dopisz();

                    // Group ST50 holds two flags, both "True".
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST50",
                        naGrupy = "Sumowania stron",
                        syParam = "10SumaDoP",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "True",
                        tekstParamInstal = "True",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                   }.Dopisz();
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST50",
                        naGrupy = "Sumowania stron",
                        syParam = "20SumaStr",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "True",
                        tekstParamInstal = "True",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                    }.Dopisz();

                    // Group ST55 holds three flags, and only the first is "True".
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST55",
                        naGrupy = "Wydruk sum wydawnictwa",
                        syParam = "10SumaWyd",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "True",
                        tekstParamInstal = "True",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                   }.Dopisz();
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST55",
                        naGrupy = "Wydruk sum wydawnictwa",
                        syParam = "20SumaWyd",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "False",
                        tekstParamInstal = "False",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                   }.Dopisz();
                    new Wydruki.Podstawy.XWydrukiPar
                    {
                        symbolModulu = "NFK",
                        symbolWydruku = "FK-GR-REJGRUNTY-01",
                        typ = 'L',
                        syGrupy = "ST55",
                        naGrupy = "Wydruk sum wydawnictwa",
                        syParam = "30SumaWyd",
                        naParam = "",
                        oper = "",
                        aktywna = true,
                        tekstParam = "False",
                        tekstParamInstal = "False",
                        dataCzas = DateTime.Today,
                        dataCzasZal = DateTime.Today,
                        dodOpisParam = "",
                        Operator = "Instalacja",
                        operZal = "",
                        status = "",
                        syJezyka = "PL"
                    }.Dopisz();
                }
                #endregion

                #region Dane wyboru
                // Selection summary printed in repRaportWyboru. It holds both combo texts as shown
                // on screen, a line when the checkbox is ticked, and cntrl.wyborDecyzji when it is
                // non-empty. With the defaults and the box unticked, the text is three lines: the
                // header, "Decyzje: Aktywne w bieżącym okresie obrachunkowym" and "Opłaty:  Z
                // bieżącego okresu obrachunkowego".
                string warunki = "Warunki wyboru: " + Environment.NewLine;
                warunki += "     Decyzje: " + cmbRejestr.Text + Environment.NewLine;
                warunki += "     Opłaty:  " + cmbOplaty.Text;
                if (chkTylkoPlatnicyZDec.Checked)
                    warunki += Environment.NewLine + "     Tylko płatnicy z decyzjami.";

                if (cntrl.wyborDecyzji.Length > 0)
                    warunki += Environment.NewLine + cntrl.wyborDecyzji;


                repRaportWyboru.Fields["Linia1"].Text = warunki;
                #endregion

                // Hides the net and VAT fields in the nested fee subreport (srRejestr, then
                // srOplaty) and retitles the amount column. The next print undoes this by
                // reloading the definitions at the top of the method.
                if (cntrl.nieDrukDaneVAT)
                {
                    repDetale.Fields["srRejestr"].Subreport.Fields["srOplaty"].Subreport.Fields["KwotaNetto"].Visible = false;
                    repDetale.Fields["srRejestr"].Subreport.Fields["srOplaty"].Subreport.Fields["KwotaVat"].Visible = false;
                    repTabelaNazw.Fields["lblNVB"].Text = "Brutto ";
                }

                // Both totals start empty because repDetale_PrintSection adds to suma and to the
                // SumyOplat rows while the report renders.
                suma = 0;
                ds.SumyOplat.Clear();
                // Positional arguments. The null C1Report and the null dictionary fill those
                // slots. The final array names the SySlow column of FKGruntyRejestr.
                using (Wydruki.Prezentacja.FrmWydruk p = new Wydruki.Prezentacja.FrmWydruk(this,
                                                                                            upr,
                                                                                            "NFK",
                                                                                            "FK-GR-RejGrunty-01",
                                                                                            repRaportWyboru,
                                                                                            (C1.Win.C1Report.C1Report)null,
                                                                                            repTabelaNazw,
                                                                                            repTabelaNumerow,
                                                                                            repDetale,
                                                                                            repTabelaFiltra,
                                                                                            bdsSlKth,
                                                                                            (Dictionary<string, string>)null,
                                                                                            okres,
                                                                                            new string[] { ds.FKGruntyRejestr.SySlowColumn.ColumnName }))
                {
                    // When p.Anuluj is true, the method returns before any data source is bound.
                    // The cntrl selection fields are then left as they are.
                    if (p.Anuluj)
                        return;

                    // ds is rebuilt while wyborWydruk or wyborKth is still set. Both are cleared
                    // only after printing, followed by another rebuild.
                    if (cntrl.wyborWydruk.Length > 0 || cntrl.wyborKth.Length > 0)
                    {
                        WyczyscDane();
                        OdswiezDane();
                    }

                    //tabele xtra z glownymi danymi
                    repDetale.DataSource.Recordset = ds.XSlKth;
                    // The report levels mirror the grids: contractors in the main report,
                    // decisions in srRejestr, fees in srOplaty. SumyOplat feeds its own subreport
                    // and is filled while the detail sections print.
                    repDetale.Fields["srRejestr"].Subreport.DataSource.Recordset = ds.FKGruntyRejestr;
                    repDetale.Fields["srRejestr"].Subreport.Fields["srOplaty"].Subreport.DataSource.Recordset = ds.FKGruntyOplaty;
                    repDetale.Fields["SumyOplatSubReport"].Subreport.DataSource.Recordset = ds.SumyOplat;

                    // Fits the main report to the page width first, then sets a fixed left margin
                    // of 1000 in the report's layout units.
                    new Formy.SkalowanieRaportow().DostosujSzerokoscDoStrony(p.RaportGlowny);
                    p.RaportGlowny.Layout.MarginLeft = 1000;
                    // Opens the print. The four recordsets above must be bound before this call.
                    p.PokazSlownik();      

                    // Clears the narrowed selection and rebuilds ds, so the screen again shows the
                    // list chosen by the combos.
                    if (cntrl.wyborWydruk.Length > 0 || cntrl.wyborKth.Length > 0)
                    {
                        cntrl.wyborWydruk = null;
                        cntrl.wyborKth = "";
                        WyczyscDane();
                        OdswiezDane();
                    }
                }
            }
        }

        #region Raporty
        /// <summary>
        /// Runs for each rendered section, and only Detail sections count; the recordset is XSlKth,
        /// one detail per contractor. It scans every fee in ds and keeps those whose SyKth equals
        /// the SyKthCtl field and whose decision is found in FKGruntyRejestr. Each match adds to
        /// suma and to the SumyOplat row for its RokOplatyOd, which is created at 0 first. Example:
        /// fees 100 and 50 with year value A and 30 with B give A=150, B=30 and suma 180.
        /// </summary>
        private void repDetale_PrintSection(object sender, C1.Win.C1Report.ReportEventArgs e)
        {
            C1.Win.C1Report.SectionTypeEnum sekcja = e.Section;
            // Compares the enum name as text; every other section type is ignored.
            if (sekcja.ToString() == "Detail")
            {
                // Lp is kept as text in the report field and parsed back each time. StartReport
                // sets it to "0", so the first detail prints 1 and the next prints 2.
                repDetale.Fields["Lp"].Text = (int.Parse(repDetale.Fields["Lp"].Text.ToString()) + 1).ToString();
                foreach (DSGruntyRejestr.FKGruntyOplatyRow opl in ds.FKGruntyOplaty.Rows)
                {
                    // The contractor match uses SyKth alone. The decision lookup uses the full key
                    // SySlow, SyKth, NumerDecyzji, so fees whose decision is not in ds are left
                    // out of both totals.
                    if (opl.SyKth == repDetale.Fields["SyKthCtl"].Value.ToString() &&
                        ds.FKGruntyRejestr.FindBySySlowSyKthNumerDecyzji(opl.SySlow, opl.SyKth, opl.NumerDecyzji) != null)
                    {
                        suma += opl.KwotaOplaty;
                        //Suma terminowa
                        DSGruntyRejestr.SumyOplatRow sopl = ds.SumyOplat.FindByRokOplatyOd(opl.RokOplatyOd);
                        // FindByRokOplatyOd looks a row up by RokOplatyOd, so there is one
                        // SumyOplat row per year value. A missing row is created at 0 and added to
                        // the table before the amount is added.
                        if (sopl == null)
                        {
                            sopl = ds.SumyOplat.NewSumyOplatRow();
                            sopl.RokOplatyOd = opl.RokOplatyOd;
                            sopl.KwotaOplaty = 0;
                            ds.SumyOplat.AddSumyOplatRow(sopl);
                        }
                        sopl.KwotaOplaty = sopl.KwotaOplaty + opl.KwotaOplaty;
                    }
                }
                // Shows the cumulative total so far, not the current contractor's share, because
                // suma is not reset between detail sections. The n2 format gives two decimals with
                // separators from the current culture.
                repDetale.Fields["suma"].Text = suma.ToString("n2");
            }
        }

        /// <summary>
        /// Resets the visible counter and total text when the report starts. The numeric suma and
        /// the SumyOplat table are reset in btnDrukuj before the preview opens.
        /// </summary>
        private void repDetale_StartReport(object sender, EventArgs e)
        {
            repDetale.Fields["Lp"].Text = "0";
            repDetale.Fields["suma"].Text = "";
        }
        #endregion

        /// <summary>
        /// Recomputes the fee total label for the new current contractor from ds in memory. It
        /// selects the contractor's fees by SySlow and SyKth and finds each fee's decision. With
        /// the active scope it skips decisions whose status is not "AA"; with either inactive scope
        /// it skips those whose status is "AA". Any exception empties the label. Example: fees 200
        /// (status AA) and 80 (other status) under the active scope give "Razem suma opłat=200.00".
        /// </summary>
        private void bdsSlKth_CurrentChanged(object sender, EventArgs e)
        {
            lblRazemDecyzje.Text = "";
            try
            {
                DSGruntyRejestr.XSlKthRow rowKth = (DSGruntyRejestr.XSlKthRow)((DataRowView)bdsSlKth.Current).Row;
                RejestrDecyzjiEnum rejestrDec = (RejestrDecyzjiEnum)cmbRejestr.SelectedItem;

                DataRow[] oplatyDoKth = ds.FKGruntyOplaty.Select("SySlow='" + rowKth.SySlow + "' and SyKth='" + rowKth.SyKth + "'");
                decimal sumaOplat = 0;
                // The label is filled only when the contractor has two or more fees. With none or
                // one it stays empty after the clearing above.
                if (oplatyDoKth.Length > 1)
                {
                    for (int o = 0; o < oplatyDoKth.Length; o++)
                    {
                        DataRow[] decDoOpl = ds.FKGruntyRejestr.Select("SySlow='" + rowKth.SySlow + "' and SyKth='" + rowKth.SyKth + "' and NumerDecyzji='" + oplatyDoKth[o]["NumerDecyzji"].ToString() + "'");

                        // decDoOpl[0] assumes the fee's decision is in FKGruntyRejestr. If no row
                        // matches, the index throws, and the catch below empties the label.
                        if ((rejestrDec == RejestrDecyzjiEnum.AktywneWBiezacymOkresieObr) && (decDoOpl[0]["StatusDecyzji"].ToString() != "AA"))
                            continue;
                        if ((rejestrDec == RejestrDecyzjiEnum.NieaktywneWBiezacymOkresieObr || rejestrDec == RejestrDecyzjiEnum.WszystkieNieaktywne) && (decDoOpl[0]["StatusDecyzji"].ToString() == "AA"))
                            continue;

                        // The amount goes through ToString and decimal.Parse, so it is read in the
                        // current culture's number format.
                        sumaOplat += decimal.Parse(oplatyDoKth[o]["KwotaOplaty"].ToString());
                    }
                    lblRazemDecyzje.Text = "Razem suma opłat=" + sumaOplat.ToString("n2");
                }
            }
            catch
            {
                // Also reached when bdsSlKth has no current row, because the null Current gives a
                // null DataRowView and reading its Row throws.
                lblRazemDecyzje.Text = "";
            }
            // Refresh repaints the label at once instead of waiting for the next paint cycle.
            lblRazemDecyzje.Refresh();
        }

        /// <summary>
        /// Flattens the contractors in bdsSlKth's current view, with its filter and order, into
        /// Zbiorcze, one row per fee. A decision without fees gives one row with empty fee columns
        /// and amount 0. A contractor without decisions gives one row with only its own columns.
        /// Example: a contractor with two decisions, one with three fees and one with none, yields
        /// four rows. Dates are written as yyyy-MM-dd text, and FrmDoExcela then gets the whole ds.
        /// </summary>
        private void btnDoExcela_Click(object sender, EventArgs e)
        {            
            // Emptied first so repeated exports do not pile up rows from earlier runs.
            ds.Zbiorcze.Clear();
            foreach (DataRowView drowview in bdsSlKth) //ze wskazaniem wierszy
            {
                DSGruntyRejestr.XSlKthRow drow = (DSGruntyRejestr.XSlKthRow)drowview.Row;
                // GetFKGruntyRejestrRows follows the same relation as bdsDecyzje, so only
                // decisions loaded into ds for this contractor are exported.
                if (drow.GetFKGruntyRejestrRows().Length == 0)
                {
                    ds.Zbiorcze.AddZbiorczeRow(drow.SySlow, drow.SyKth, drow.NaSkrKth, "", "", "", 0, "", "");
                }
                else
                {
                    foreach (DSGruntyRejestr.FKGruntyRejestrRow decyzja in drow.GetFKGruntyRejestrRows())
                    {
                        if (decyzja.GetFKGruntyOplatyRows().Length == 0)
                        {
                            ds.Zbiorcze.AddZbiorczeRow(drow.SySlow,
                                                       drow.SyKth,
                                                       drow.NaSkrKth,                                                       
                                                       decyzja.NumerDecyzji,
                                                       decyzja.DataDecyzji.ToString("yyyy-MM-dd"),
                                                       "",
                                                       0,
                                                       "",
                                                       decyzja.SymbolKlasyfikacji);
                        }
                        else
                        {
                            foreach (DSGruntyRejestr.FKGruntyOplatyRow oplata in decyzja.GetFKGruntyOplatyRows())
                            {
                                ds.Zbiorcze.AddZbiorczeRow(drow.SySlow,
                                                           drow.SyKth,
                                                           drow.NaSkrKth,
                                                           decyzja.NumerDecyzji,
                                                           decyzja.DataDecyzji.ToString("yyyy-MM-dd"),
                                                           oplata.RokOplatyOd.ToString(),
                                                           oplata.KwotaOplaty,
                                                           oplata.TerminZaplaty.ToString("yyyy-MM-dd"),
                                                           decyzja.SymbolKlasyfikacji);
                            }
                        }
                    }
                }
            }

            FrmDoExcela f = new FrmDoExcela(ds);
            f.ShowDialog(this);
        }

        /// <summary>
        /// Disposes the components container, which holds the three binding sources and
        /// ifeExtender, before the base Form disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: a top panel with the two scope combos, Pokaż and Drukuj, the checkboxes
        /// and edit buttons. Below it, a 60/40 split puts the contractor grid above the decision
        /// and fee grids, which sit side by side. bdsSlKth is bound to ds.XSlKth, bdsDecyzje to its
        /// XSlKth_FKGruntyRejestr relation, and bdsOplaty to FKGruntyRejestr_FKGruntyOplaty_FK1
        /// under bdsDecyzje. The grid ColumnInfo resources loaded here fix the column indices the
        /// buttons read: 2 for contractors, 4 for decisions, 3 and 4 for fees.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RejestrDecyzji));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnDrukuj = new System.Windows.Forms.Button();
            this.btnPokaz = new System.Windows.Forms.Button();
            this.cmbOplaty = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbRejestr = new System.Windows.Forms.ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnDoExcela = new System.Windows.Forms.Button();
            this.btnZmianaStatusu = new System.Windows.Forms.Button();
            this.cbFiltr = new System.Windows.Forms.CheckBox();
            this.btnNowaDecyzja = new System.Windows.Forms.Button();
            this.chkTylkoPlatnicyZDec = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dgSlKth = new Infra.Formy.InfraFlexGrid();
            this.bdsSlKth = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new DSGruntyRejestr();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.dgOplaty = new Infra.Formy.InfraFlexGrid();
            this.bdsOplaty = new System.Windows.Forms.BindingSource(this.components);
            this.bdsDecyzje = new System.Windows.Forms.BindingSource(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.dgDecyzje = new Infra.Formy.InfraFlexGrid();
            this.label3 = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.btnUsunOplate = new System.Windows.Forms.Button();
            this.btnZmianaOplaty2 = new System.Windows.Forms.Button();
            this.ifeExtender = new Infra.Formy.InfraFormExtender(this.components);
            this.panel6 = new System.Windows.Forms.Panel();
            this.lblRazemDecyzje = new System.Windows.Forms.Label();
            this.btnUsunDecyzje = new System.Windows.Forms.Button();
            this.btnZmienDecyzje = new System.Windows.Forms.Button();
            this.repRaportWyboru = new C1.Win.C1Report.C1Report();
            this.repTabelaNumerow = new C1.Win.C1Report.C1Report();
            this.repTabelaNazw = new C1.Win.C1Report.C1Report();
            this.repTabelaFiltra = new C1.Win.C1Report.C1Report();
            this.repDetale = new C1.Win.C1Report.C1Report();
            this.dsDzienniki1 = new Infra.NFK.Dzienniki.DSDzienniki();
            this.dsDzienniki2 = new Infra.NFK.Dzienniki.DSDzienniki();
            this.dsDzienniki3 = new Infra.NFK.Dzienniki.DSDzienniki();
            this.dsDzienniki4 = new Infra.NFK.Dzienniki.DSDzienniki();
            this.dsfkDziennikiTlum1 = new Infra.NFK.Dzienniki.TlumaczWydruku.DSFKDziennikiTlum();
            this.dsfkDziennikiTlum2 = new Infra.NFK.Dzienniki.TlumaczWydruku.DSFKDziennikiTlum();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSlKth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSlKth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgOplaty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOplaty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDecyzje)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDecyzje)).BeginInit();
            this.panel9.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repRaportWyboru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTabelaNumerow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTabelaNazw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTabelaFiltra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDetale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDzienniki1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDzienniki2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDzienniki3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDzienniki4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsfkDziennikiTlum1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsfkDziennikiTlum2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(951, 98);
            this.panel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.panel5, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.cmbOplaty, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cmbRejestr, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel4, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.00001F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(951, 98);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.Controls.Add(this.btnDrukuj);
            this.panel5.Controls.Add(this.btnPokaz);
            this.panel5.Location = new System.Drawing.Point(862, 0);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.tableLayoutPanel2.SetRowSpan(this.panel5, 2);
            this.panel5.Size = new System.Drawing.Size(89, 45);
            this.panel5.TabIndex = 3;
            // 
            // btnDrukuj
            // 
            this.btnDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDrukuj.Location = new System.Drawing.Point(8, 21);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new System.Drawing.Size(75, 23);
            this.btnDrukuj.TabIndex = 1;
            this.btnDrukuj.Text = "&Drukuj";
            this.btnDrukuj.UseVisualStyleBackColor = true;
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // btnPokaz
            // 
            this.btnPokaz.Location = new System.Drawing.Point(8, 1);
            this.btnPokaz.Name = "btnPokaz";
            this.btnPokaz.Size = new System.Drawing.Size(75, 23);
            this.btnPokaz.TabIndex = 0;
            this.btnPokaz.Text = "&Pokaż";
            this.btnPokaz.UseVisualStyleBackColor = true;
            this.btnPokaz.Click += new System.EventHandler(this.btnPokaz_Click);
            // 
            // cmbOplaty
            // 
            this.cmbOplaty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOplaty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOplaty.FormattingEnabled = true;
            this.cmbOplaty.Location = new System.Drawing.Point(87, 25);
            this.cmbOplaty.Name = "cmbOplaty";
            this.cmbOplaty.Size = new System.Drawing.Size(772, 21);
            this.cmbOplaty.TabIndex = 5;
            this.cmbOplaty.SelectedIndexChanged += new System.EventHandler(this.cmbOplaty_SelectedIndexChanged);
            this.cmbOplaty.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbOplaty_Format);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Rejestr decyzji:";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Opłaty:";
            // 
            // cmbRejestr
            // 
            this.cmbRejestr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbRejestr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRejestr.FormattingEnabled = true;
            this.cmbRejestr.Location = new System.Drawing.Point(87, 3);
            this.cmbRejestr.Name = "cmbRejestr";
            this.cmbRejestr.Size = new System.Drawing.Size(772, 21);
            this.cmbRejestr.TabIndex = 4;
            this.cmbRejestr.SelectedIndexChanged += new System.EventHandler(this.cmbRejestr_SelectedIndexChanged);
            this.cmbRejestr.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbRejestr_Format);
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.panel4, 3);
            this.panel4.Controls.Add(this.btnDoExcela);
            this.panel4.Controls.Add(this.btnZmianaStatusu);
            this.panel4.Controls.Add(this.cbFiltr);
            this.panel4.Controls.Add(this.btnNowaDecyzja);
            this.panel4.Controls.Add(this.chkTylkoPlatnicyZDec);
            this.panel4.Location = new System.Drawing.Point(0, 45);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(951, 53);
            this.panel4.TabIndex = 2;
            // 
            // btnDoExcela
            // 
            this.btnDoExcela.Location = new System.Drawing.Point(384, 9);
            this.btnDoExcela.Name = "btnDoExcela";
            this.btnDoExcela.Size = new System.Drawing.Size(163, 23);
            this.btnDoExcela.TabIndex = 3;
            this.btnDoExcela.Text = "Przygotuj dane do Excel-a";
            this.btnDoExcela.UseVisualStyleBackColor = true;
            this.btnDoExcela.Click += new System.EventHandler(this.btnDoExcela_Click);
            // 
            // btnZmianaStatusu
            // 
            this.btnZmianaStatusu.Location = new System.Drawing.Point(788, 9);
            this.btnZmianaStatusu.Name = "btnZmianaStatusu";
            this.btnZmianaStatusu.Size = new System.Drawing.Size(114, 23);
            this.btnZmianaStatusu.TabIndex = 2;
            this.btnZmianaStatusu.Text = "Zmiana statusu";
            this.btnZmianaStatusu.UseVisualStyleBackColor = true;
            this.btnZmianaStatusu.Click += new System.EventHandler(this.btnZmianaStatusu_Click);
            // 
            // cbFiltr
            // 
            this.cbFiltr.AutoSize = true;
            this.cbFiltr.Location = new System.Drawing.Point(176, 13);
            this.cbFiltr.Name = "cbFiltr";
            this.cbFiltr.Size = new System.Drawing.Size(42, 17);
            this.cbFiltr.TabIndex = 1;
            this.cbFiltr.Text = "Filtr";
            this.cbFiltr.UseVisualStyleBackColor = true;
            this.cbFiltr.CheckedChanged += new System.EventHandler(this.cbFiltr_CheckedChanged);
            // 
            // btnNowaDecyzja
            // 
            this.btnNowaDecyzja.Location = new System.Drawing.Point(668, 10);
            this.btnNowaDecyzja.Name = "btnNowaDecyzja";
            this.btnNowaDecyzja.Size = new System.Drawing.Size(114, 23);
            this.btnNowaDecyzja.TabIndex = 0;
            this.btnNowaDecyzja.Text = "Nowa decyzja";
            this.btnNowaDecyzja.UseVisualStyleBackColor = true;
            this.btnNowaDecyzja.Click += new System.EventHandler(this.btnNowaDecyzja_Click);
            // 
            // chkTylkoPlatnicyZDec
            // 
            this.chkTylkoPlatnicyZDec.AutoSize = true;
            this.chkTylkoPlatnicyZDec.Location = new System.Drawing.Point(12, 13);
            this.chkTylkoPlatnicyZDec.Name = "chkTylkoPlatnicyZDec";
            this.chkTylkoPlatnicyZDec.Size = new System.Drawing.Size(150, 17);
            this.chkTylkoPlatnicyZDec.TabIndex = 0;
            this.chkTylkoPlatnicyZDec.Text = "Tylko płatnicy z decyzjami";
            this.chkTylkoPlatnicyZDec.UseVisualStyleBackColor = true;
            this.chkTylkoPlatnicyZDec.CheckedChanged += new System.EventHandler(this.chkTylkoPlatnicyZDec_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableLayoutPanel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 98);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(951, 604);
            this.panel2.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.dgSlKth, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(951, 604);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // dgSlKth
            // 
            this.dgSlKth.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgSlKth.AutoResize = true;
            this.dgSlKth.AutoSearchDelay = 5D;
            this.dgSlKth.ColumnInfo = resources.GetString("dgSlKth.ColumnInfo");
            this.dgSlKth.DataSource = this.bdsSlKth;
            this.dgSlKth.FiltrIgnorujKolumne = null;
            this.dgSlKth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgSlKth.Location = new System.Drawing.Point(3, 3);
            this.dgSlKth.Name = "dgSlKth";
            this.dgSlKth.OriginalFilter = "";
            this.dgSlKth.Rows.Count = 2;
            this.dgSlKth.Rows.DefaultSize = 17;
            this.dgSlKth.Rows.Fixed = 2;
            this.dgSlKth.Size = new System.Drawing.Size(945, 356);
            this.dgSlKth.StyleInfo = resources.GetString("dgSlKth.StyleInfo");
            this.dgSlKth.TabIndex = 2;
            // 
            // bdsSlKth
            // 
            this.bdsSlKth.DataMember = "XSlKth";
            this.bdsSlKth.DataSource = this.ds;
            this.bdsSlKth.Filter = "";
            this.bdsSlKth.CurrentChanged += new System.EventHandler(this.bdsSlKth_CurrentChanged);
            // 
            // ds
            // 
            this.ds.DataSetName = "DSGruntyRejestr";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.panel8, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel9, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.panel6, 0, 1);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 365);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(945, 236);
            this.tableLayoutPanel3.TabIndex = 3;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.label4);
            this.panel8.Controls.Add(this.dgOplaty);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(475, 3);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(467, 199);
            this.panel8.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(3, -1);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 15);
            this.label4.TabIndex = 7;
            this.label4.Text = "Opłaty";
            // 
            // dgOplaty
            // 
            this.dgOplaty.AutoSearchDelay = 5D;
            this.dgOplaty.ColumnInfo = resources.GetString("dgOplaty.ColumnInfo");
            this.dgOplaty.DataSource = this.bdsOplaty;
            this.dgOplaty.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgOplaty.FiltrIgnorujKolumne = null;
            this.dgOplaty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgOplaty.Location = new System.Drawing.Point(0, 18);
            this.dgOplaty.Name = "dgOplaty";
            this.dgOplaty.OriginalFilter = "";
            this.dgOplaty.Rows.Count = 2;
            this.dgOplaty.Rows.DefaultSize = 17;
            this.dgOplaty.Rows.Fixed = 2;
            this.dgOplaty.Size = new System.Drawing.Size(467, 181);
            this.dgOplaty.StyleInfo = resources.GetString("dgOplaty.StyleInfo");
            this.dgOplaty.TabIndex = 4;
            // 
            // bdsOplaty
            // 
            this.bdsOplaty.DataMember = "FKGruntyRejestr_FKGruntyOplaty_FK1";
            this.bdsOplaty.DataSource = this.bdsDecyzje;
            this.bdsOplaty.Filter = "";
            // 
            // bdsDecyzje
            // 
            this.bdsDecyzje.DataMember = "XSlKth_FKGruntyRejestr";
            this.bdsDecyzje.DataSource = this.bdsSlKth;
            this.bdsDecyzje.Filter = "";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dgDecyzje);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(466, 199);
            this.panel3.TabIndex = 4;
            // 
            // dgDecyzje
            // 
            this.dgDecyzje.AutoSearchDelay = 5D;
            this.dgDecyzje.ColumnInfo = resources.GetString("dgDecyzje.ColumnInfo");
            this.dgDecyzje.DataSource = this.bdsDecyzje;
            this.dgDecyzje.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgDecyzje.FiltrIgnorujKolumne = null;
            this.dgDecyzje.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgDecyzje.Location = new System.Drawing.Point(0, 16);
            this.dgDecyzje.Name = "dgDecyzje";
            this.dgDecyzje.OriginalFilter = "";
            this.dgDecyzje.Rows.Count = 2;
            this.dgDecyzje.Rows.DefaultSize = 17;
            this.dgDecyzje.Rows.Fixed = 2;
            this.dgDecyzje.Size = new System.Drawing.Size(466, 183);
            this.dgDecyzje.StyleInfo = resources.GetString("dgDecyzje.StyleInfo");
            this.dgDecyzje.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "Decyzje";
            // 
            // panel9
            // 
            this.panel9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel9.Controls.Add(this.btnUsunOplate);
            this.panel9.Controls.Add(this.btnZmianaOplaty2);
            this.panel9.Controls.Add(this.ifeExtender);
            this.panel9.Location = new System.Drawing.Point(472, 205);
            this.panel9.Margin = new System.Windows.Forms.Padding(0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(473, 31);
            this.panel9.TabIndex = 6;
            // 
            // btnUsunOplate
            // 
            this.btnUsunOplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUsunOplate.Location = new System.Drawing.Point(395, 3);
            this.btnUsunOplate.Name = "btnUsunOplate";
            this.btnUsunOplate.Size = new System.Drawing.Size(75, 23);
            this.btnUsunOplate.TabIndex = 1;
            this.btnUsunOplate.Text = "&Usuń";
            this.btnUsunOplate.UseVisualStyleBackColor = true;
            this.btnUsunOplate.Click += new System.EventHandler(this.btnUsunOplate_Click);
            // 
            // btnZmianaOplaty2
            // 
            this.btnZmianaOplaty2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZmianaOplaty2.Location = new System.Drawing.Point(314, 3);
            this.btnZmianaOplaty2.Name = "btnZmianaOplaty2";
            this.btnZmianaOplaty2.Size = new System.Drawing.Size(75, 23);
            this.btnZmianaOplaty2.TabIndex = 0;
            this.btnZmianaOplaty2.Text = "&Zmień";
            this.btnZmianaOplaty2.UseVisualStyleBackColor = true;
            this.btnZmianaOplaty2.Click += new System.EventHandler(this.btnZmianaOplaty_Click);
            // 
            // ifeExtender
            // 
            this.ifeExtender.Location = new System.Drawing.Point(5, 6);
            this.ifeExtender.Name = "ifeExtender";
            this.ifeExtender.Size = new System.Drawing.Size(446, 18);
            this.ifeExtender.SupressKeyEvents = false;
            this.ifeExtender.TabIndex = 16;
            this.ifeExtender.TabStop = false;
            // 
            // panel6
            // 
            this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel6.Controls.Add(this.lblRazemDecyzje);
            this.panel6.Controls.Add(this.btnUsunDecyzje);
            this.panel6.Controls.Add(this.btnZmienDecyzje);
            this.panel6.Location = new System.Drawing.Point(0, 205);
            this.panel6.Margin = new System.Windows.Forms.Padding(0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(472, 31);
            this.panel6.TabIndex = 1;
            // 
            // lblRazemDecyzje
            // 
            this.lblRazemDecyzje.AutoSize = true;
            this.lblRazemDecyzje.Location = new System.Drawing.Point(12, 9);
            this.lblRazemDecyzje.Name = "lblRazemDecyzje";
            this.lblRazemDecyzje.Size = new System.Drawing.Size(74, 13);
            this.lblRazemDecyzje.TabIndex = 2;
            this.lblRazemDecyzje.Text = "razem decyzje";
            // 
            // btnUsunDecyzje
            // 
            this.btnUsunDecyzje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUsunDecyzje.Location = new System.Drawing.Point(394, 3);
            this.btnUsunDecyzje.Name = "btnUsunDecyzje";
            this.btnUsunDecyzje.Size = new System.Drawing.Size(75, 23);
            this.btnUsunDecyzje.TabIndex = 1;
            this.btnUsunDecyzje.Text = "&Usuń";
            this.btnUsunDecyzje.UseVisualStyleBackColor = true;
            this.btnUsunDecyzje.Click += new System.EventHandler(this.btnUsunDecyzje_Click);
            // 
            // btnZmienDecyzje
            // 
            this.btnZmienDecyzje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZmienDecyzje.Location = new System.Drawing.Point(313, 3);
            this.btnZmienDecyzje.Name = "btnZmienDecyzje";
            this.btnZmienDecyzje.Size = new System.Drawing.Size(75, 23);
            this.btnZmienDecyzje.TabIndex = 0;
            this.btnZmienDecyzje.Text = "&Zmień";
            this.btnZmienDecyzje.UseVisualStyleBackColor = true;
            this.btnZmienDecyzje.Click += new System.EventHandler(this.btnZmienDecyzje_Click);
            // 
            // repRaportWyboru
            // 
            this.repRaportWyboru.ReportDefinition = resources.GetString("repRaportWyboru.ReportDefinition");
            this.repRaportWyboru.ReportName = "New Report";
            // 
            // repTabelaNumerow
            // 
            this.repTabelaNumerow.ReportDefinition = resources.GetString("repTabelaNumerow.ReportDefinition");
            this.repTabelaNumerow.ReportName = "New Report";
            // 
            // repTabelaNazw
            // 
            this.repTabelaNazw.ReportDefinition = resources.GetString("repTabelaNazw.ReportDefinition");
            this.repTabelaNazw.ReportName = "New Report";
            // 
            // repTabelaFiltra
            // 
            this.repTabelaFiltra.ReportDefinition = resources.GetString("repTabelaFiltra.ReportDefinition");
            this.repTabelaFiltra.ReportName = "New Report";
            // 
            // repDetale
            // 
            this.repDetale.ReportDefinition = resources.GetString("repDetale.ReportDefinition");
            this.repDetale.ReportName = "XSlKth Report";
            this.repDetale.StartReport += new System.EventHandler(this.repDetale_StartReport);
            this.repDetale.PrintSection += new C1.Win.C1Report.ReportEventHandler(this.repDetale_PrintSection);
            // 
            // dsDzienniki1
            // 
            this.dsDzienniki1.DataSetName = "DSDzienniki";
            this.dsDzienniki1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dsDzienniki2
            // 
            this.dsDzienniki2.DataSetName = "DSDzienniki";
            this.dsDzienniki2.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dsDzienniki3
            // 
            this.dsDzienniki3.DataSetName = "DSDzienniki";
            this.dsDzienniki3.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dsDzienniki4
            // 
            this.dsDzienniki4.DataSetName = "DSDzienniki";
            this.dsDzienniki4.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dsfkDziennikiTlum1
            // 
            this.dsfkDziennikiTlum1.DataSetName = "DSFKDziennikiTlum";
            this.dsfkDziennikiTlum1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dsfkDziennikiTlum2
            // 
            this.dsfkDziennikiTlum2.DataSetName = "DSFKDziennikiTlum";
            this.dsfkDziennikiTlum2.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // RejestrDecyzji
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(951, 702);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "RejestrDecyzji";
            this.Text = "Rejestr decyzji";
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSlKth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSlKth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgOplaty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOplaty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDecyzje)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDecyzje)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repRaportWyboru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTabelaNumerow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTabelaNazw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTabelaFiltra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDetale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDzienniki1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDzienniki2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDzienniki3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDzienniki4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsfkDziennikiTlum1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsfkDziennikiTlum2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button btnDrukuj;
        private System.Windows.Forms.Button btnPokaz;
        private System.Windows.Forms.ComboBox cmbRejestr;
        private System.Windows.Forms.ComboBox cmbOplaty;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox chkTylkoPlatnicyZDec;
        private System.Windows.Forms.Button btnZmianaStatusu;
        private System.Windows.Forms.Button btnNowaDecyzja;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Button btnUsunDecyzje;
        private System.Windows.Forms.Button btnZmienDecyzje;
        /// <summary>
        /// Contractor grid. Column 2 is read as the contractor symbol by every edit button.
        /// </summary>
        private Formy.InfraFlexGrid dgSlKth;
        /// <summary>
        /// The single dataset shared by the grids, the reports and the export. It is cleared and
        /// refilled on every reload.
        /// </summary>
        private DSGruntyRejestr ds;
        /// <summary>
        /// Bound to the decisions relation of bdsSlKth, so it lists only the current contractor's
        /// decisions.
        /// </summary>
        private System.Windows.Forms.BindingSource bdsDecyzje;
        /// <summary>
        /// Bound to the fees relation of bdsDecyzje, so it lists only the current decision's fees.
        /// </summary>
        private System.Windows.Forms.BindingSource bdsOplaty;
        private System.Windows.Forms.BindingSource bdsSlKth;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Decision grid. Column 4 is read as the decision number.
        /// </summary>
        private Formy.InfraFlexGrid dgDecyzje;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Fee grid. Column 3 is read as the decision number and column 4 as the year parsed with
        /// int.Parse.
        /// </summary>
        private Formy.InfraFlexGrid dgOplaty;
        private System.Windows.Forms.CheckBox cbFiltr;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Button btnUsunOplate;
        /// <summary>
        /// Its Click event is handled by btnZmianaOplaty_Click.
        /// </summary>
        private System.Windows.Forms.Button btnZmianaOplaty2;
        private C1.Win.C1Report.C1Report repRaportWyboru;
        private C1.Win.C1Report.C1Report repTabelaNumerow;
        private C1.Win.C1Report.C1Report repTabelaNazw;
        private C1.Win.C1Report.C1Report repTabelaFiltra;
        /// <summary>
        /// Main detail report. Its StartReport and PrintSection handlers keep the Lp counter and
        /// the running totals.
        /// </summary>
        private C1.Win.C1Report.C1Report repDetale;
        private Dzienniki.DSDzienniki dsDzienniki1;
        /// <summary>
        /// Filled by bdsSlKth_CurrentChanged whenever the current contractor changes.
        /// </summary>
        private System.Windows.Forms.Label lblRazemDecyzje;
        private Dzienniki.DSDzienniki dsDzienniki2;
        private Dzienniki.DSDzienniki dsDzienniki3;
        private Formy.InfraFormExtender ifeExtender;
        private Dzienniki.DSDzienniki dsDzienniki4;
        private DSFKDziennikiTlum dsfkDziennikiTlum1;
        private DSFKDziennikiTlum dsfkDziennikiTlum2;
        /// <summary>
        /// Visible only while the grids show data matching the combo choices.
        /// </summary>
        private System.Windows.Forms.Button btnDoExcela;
    }
}
