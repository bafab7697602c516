/*
 * Lets the user translate either the function names used on journal printouts or the texts of a
 * chosen printout. In function-name mode the grid edits rows of dsFunkcjeJez for the language
 * picked in cmbJezyki, and each change is saved or deleted through cntrl and then reloaded. In
 * text mode a separate form, built by CntrlXWydrukiWykJez for the chosen printout symbol, is
 * embedded in the content panel in place of the grid. A language set before the form is created is
 * held until Load fills the language list. Changing the language reloads the grid and is passed on
 * to the embedded text form.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Infra.Formy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

namespace Infra.NFK.Dzienniki.TlumaczWydruku
{
    /// <summary>
    /// Rysuje okno do tłumaczenia nazw funkcji i tekstów wydruków dzienników
    /// </summary>
    public partial class FrmTekstyRaportu : Form, IFormaTlumaczenia
    {
        /// <summary>
        /// Zdarzenie zmiany listy języków
        /// </summary>
        public event EventHandler ZmianaListyJezykow;

        /// <summary>
        /// Zdarzenie zmiany języka
        /// </summary>
        public event EventHandler ZmianaJezyka;
        
        /// <summary>
        /// Cell text captured in BeforeEdit and compared in AfterEdit; a null cell is stored as
        /// empty so it matches the "?? """ on the AfterEdit side.
        /// </summary>
        private string staryTekst = "";
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        private CntrlDzienniki cntrl;
        /// <summary>
        /// Null until a symbol other than "(brak)" is chosen; a new instance is created for each
        /// chosen symbol, and language changes are forwarded to it.
        /// </summary>
        private Wydruki.Podstawy.CntrlXWydrukiWykJez cntrlJezyki;
        /// <summary>
        /// Form embedded as a borderless child of the content panel while text mode shows a
        /// printout.
        /// </summary>
        private Form pnlTlumaczenieTekstow;
        /// <summary>
        /// Holds a language set through Jezyk before the form exists; Load passes it to
        /// OdswiezJezyki.
        /// </summary>
        private string jezykPoczatkowy = string.Empty;
        private XOkresy okres;

        /// <summary>
        /// Konstruktor klasy okna do tłumaczenia nazw funkcji
        /// </summary>
        public FrmTekstyRaportu(CntrlDzienniki cntrl, Uprawnienia upr, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            Infra.Formy.Narzedzia.PoprawUlozenieToolStrip(toolStripContainer1.TopToolStripPanel);
            this.upr = upr;
            this.cntrl = cntrl;
            // Permission is checked once here; without it the grid cannot be edited, so AfterEdit
            // is never reached from user input.
            if (!upr.CzyUprawniony("FK","EW","OBROTYSALDATLUM","EDYCJA"))
                dgFunkcjeJez.AllowEditing = false;
        }

        /// <summary>
        /// Zwraca aktualny tryb pracy okna
        /// </summary>
        private TrybTlumaczeniaEnum TrybTlumaczenia
        {
            get
            {
                TrybTlumaczeniaEnum result;
                // Index 0 maps to NazwyFunkcji; any other index, including -1 before Load selects
                // index 0, maps to Teksty.
                if (cmbTrybTlumaczenia.SelectedIndex == 0)
                    result = TrybTlumaczeniaEnum.NazwyFunkcji;
                else
                    result = TrybTlumaczeniaEnum.Teksty;
                return result;
            }
        }

        /// <summary>
        /// Język, w którym wyświetlane są teksty jako właściwość
        /// </summary>
        public string Jezyk
        {
            get
            {
                string result = null;
                // Before creation the combo is still empty, so the buffered value is returned
                // instead.
                if (!this.Created)
                {
                    result = jezykPoczatkowy;
                }
                else
                {
                    // Returns null when the list is empty or nothing is selected.
                    if (cmbJezyki.Items.Count > 0)
                        result = (string) cmbJezyki.SelectedItem;
                }
                return result;
            }
            set
            {
                if (!this.Created)
                {
                    jezykPoczatkowy = value;
                    return;
                }
                // Assigning Text selects the matching item, which raises SelectedIndexChanged and
                // reloads the data; any exception is swallowed.
                if (value != this.Jezyk)
                {
                    try
                    {
                        cmbJezyki.Text = value;
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// Rysuje odpowiednie okno w zależności od trybu pracy tłumaczenia
        /// </summary>
        private void UstawOknoDlaTrybuTlumaczenia()
        {
            // The Teksty branch does not set pnlWybierzSymbolWydruku itself; that happens in
            // UstawOknoDlaSymboluWydruku, through the symbol combo's change event.
            switch (this.TrybTlumaczenia)
            {
                case TrybTlumaczeniaEnum.NazwyFunkcji:
                    lblSymbolWydruku.Visible = false;
                    cmbSymbolWydruku.Visible = false;
                    pnlFunkcjeJezyki.Visible = true;
                    pnlWybierzSymbolWydruku.Visible = false;
                    stsStatus.Visible = true;
                    infraWordExcelToolStrip1.Enabled = true;
                    infraBindingNavigator1.Enabled = true;
                    break;
                case TrybTlumaczeniaEnum.Teksty:
                    pnlFunkcjeJezyki.Visible = false;
                    lblSymbolWydruku.Visible = true;
                    cmbSymbolWydruku.Visible = true;
                    stsStatus.Visible = false;
                    infraWordExcelToolStrip1.Enabled = false;
                    infraBindingNavigator1.Enabled = false;
                    // The first switch to text mode selects "(brak)", which raises
                    // SelectedIndexChanged and shows the prompt panel.
                    if (cmbSymbolWydruku.SelectedIndex < 0)
                        cmbSymbolWydruku.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Rysuje odpowiednie okno w zależności od symbolu wydruku
        /// </summary>
        private void UstawOknoDlaSymboluWydruku()
        {
            if (this.TrybTlumaczenia == TrybTlumaczeniaEnum.Teksty)
            {
                // Index 0 is the "(brak)" placeholder that OdswiezSymboleWydrukow inserts first.
                if (cmbSymbolWydruku.SelectedIndex == 0) 
                {
                    pnlWybierzSymbolWydruku.Visible = true;
                    UsunPanelTlumaczeniaTekstow();
                }
                else
                {
                    pnlWybierzSymbolWydruku.Visible = false;
                    string symbolWydruku = (string) cmbSymbolWydruku.SelectedItem;
                    // The old embedded form is removed before DajOkno builds a new one in the
                    // current language, so only one is ever parented to the panel.
                    cntrlJezyki = new Wydruki.Podstawy.CntrlXWydrukiWykJez(upr, "NFK", symbolWydruku, okres);
                    UsunPanelTlumaczeniaTekstow();
                    pnlTlumaczenieTekstow = cntrlJezyki.DajOkno(Jezyk);
                    // A Form must have TopLevel false before it can be placed inside another
                    // control; docking with Fill makes it take the grid panel's place.
                    pnlTlumaczenieTekstow.TopLevel = false;
                    pnlTlumaczenieTekstow.FormBorderStyle = FormBorderStyle.None;
                    pnlTlumaczenieTekstow.Parent = toolStripContainer1.ContentPanel;
                    pnlTlumaczenieTekstow.Dock = DockStyle.Fill;
                    pnlTlumaczenieTekstow.Show();
                }
            }
        }

        /// <summary>
        /// Usuwa okno do tłumaczenia tekstów wydruku
        /// </summary>
        private void UsunPanelTlumaczeniaTekstow()
        {
            if (pnlTlumaczenieTekstow != null)
            {                
                // The form is only detached and the reference cleared, so a second call does
                // nothing.
                toolStripContainer1.ContentPanel.Controls.Remove(pnlTlumaczenieTekstow);
                pnlTlumaczenieTekstow = null;              
            }                            
        }

        /// <summary>
        /// Metoda do odświeżania danych okna doTłumaczenia nazw funkcji
        /// </summary>
        private void OdswiezDane()
        {
            // Reloading the dataset moves the current row, so the previous position is put back
            // afterwards.
            int aktWiersz = bdsFunkcjeJez.Position;
            cntrl.DajFunkcjeDoTlumaczeniaWJezyku(Jezyk, dsFunkcjeJez);
            bdsFunkcjeJez.Position = aktWiersz;
        }

        /// <summary>
        /// Odświeża listę języków w oknie tłumaczenia nazw funkcji
        /// </summary>
        /// <param name="wybranyJezyk">Język do wybrania na liście</param>
        public void OdswiezJezyki(string wybranyJezyk)
        {
            // The list is rebuilt from the language dictionary without "PL", matched in any letter
            // case. A requested language that is empty or PL falls back to the first item;
            // clearing and reselecting raises SelectedIndexChanged, which reloads the grid.
            dsxJezyki.XJezyki.Clear();
            new CntrlXJezyki(upr, okres).GetData(dsxJezyki);
            cmbJezyki.Items.Clear();
            for (int x = 0; x < dsxJezyki.XJezyki.Rows.Count; x++)
            {
                if(dsxJezyki.XJezyki[x].SyJezyka.ToUpper()!="PL")
                    cmbJezyki.Items.Add(dsxJezyki.XJezyki[x].SyJezyka);
            }
            if (!string.IsNullOrEmpty(wybranyJezyk) && wybranyJezyk.ToUpper() != "PL")
            {
                cmbJezyki.Text = wybranyJezyk;
            }
            else
            {
                if (cmbJezyki.Items.Count > 0)
                    cmbJezyki.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Odświeża listę symboli wydruków w oknie tłumaczenia
        /// </summary>
        private void OdswiezSymboleWydrukow()
        {
            // "(brak)" goes in at index 0 ahead of the symbols that match the mask, so index 0
            // always means no printout.
            string[] symboleWydrukow = Wydruki.Podstawy.CntrlXWydrukiWykJez.DajSymboleWydrukowZMaski("NFK", "FK-EW-DZIENNIK-%");
            cmbSymbolWydruku.Items.Clear();
            cmbSymbolWydruku.Items.Add("(brak)");
            foreach (string symbolWydruku in symboleWydrukow)
                cmbSymbolWydruku.Items.Add(symbolWydruku);
        }

        /// <summary>
        /// Uruchamia metodę obsługi zmiany języka 
        /// </summary>
        protected virtual void OnZmianaJezyka(EventArgs e)
        {
            // The check avoids a call when there are no subscribers.
            if (!ReferenceEquals(ZmianaJezyka, null))
                ZmianaJezyka(this, e);
        }

        /// <summary>
        /// Uruchamia metode obsługi zmiany listy języków
        /// </summary>
        protected virtual void OnZmianaListyJezykow(EventArgs e)
        {
            if (!ReferenceEquals(ZmianaListyJezykow, null))
                ZmianaListyJezykow(this, e);
        }

        #region Obsluga zdarzen
        private void FrmTekstyRaportu_Load(object sender, EventArgs e)
        {
            // The extender and period decoration are added only when the form runs as its own
            // window, not when embedded.
            if (TopLevel)
            {
                InfraFormExtender infraFormExtender1 = new InfraFormExtender(components);
                this.Controls.Add(infraFormExtender1);
                CntrlXOkresy.ExtendForm(this, okres, false);
            }
            // The order matters: languages are filled first so Jezyk reads from the combo, and
            // symbols are filled before the mode is set so the Teksty branch can select index 0.
            // The CurrentChanged handler is called by hand to fill the status labels, and the
            // layout call runs even if setting the index raises no event.
            this.OdswiezJezyki(jezykPoczatkowy);
            this.OdswiezSymboleWydrukow();
            this.bdsFunkcjeJez_CurrentChanged(null, null);
            cmbTrybTlumaczenia.SelectedIndex = 0;
            UstawOknoDlaTrybuTlumaczenia();
        }

        private void cmbJezyki_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid is reloaded and subscribers notified first; the text controller gets the
            // language only if one exists, and its errors are ignored.
            this.OdswiezDane();
            this.OnZmianaJezyka(EventArgs.Empty);
            try
            {
                if (!ReferenceEquals(cntrlJezyki, null))
                    cntrlJezyki.ZmienJezyk(cmbJezyki.Text);
            }
            catch
            { }            
        }

        private void cmbTrybTlumaczenia_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UstawOknoDlaTrybuTlumaczenia();
        }

        private void cmbSymbolWydruku_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UstawOknoDlaSymboluWydruku();
        }

        private void bdsFunkcjeJez_CurrentChanged(object sender, EventArgs e)
        {
            DSFKDziennikiTlum.FKDziennikiFunkcjeJezRow row = null;
            if (!ReferenceEquals(bdsFunkcjeJez.Current, null))
                row = (DSFKDziennikiTlum.FKDziennikiFunkcjeJezRow)((DataRowView)bdsFunkcjeJez.Current).Row;

            // Each status label shows "(brak)" when there is no current row or when its operator
            // or timestamp is null.
            if (row != null && !row.IsDataCzasNull() && !row.IsOperNull())
                lblAktualizacjaOperatorDataCzas.Text = upr.DajOpisUzytkownika(row.Oper) + " " + row.DataCzas.ToString();
            else
                lblAktualizacjaOperatorDataCzas.Text = "(brak)";
            if (row != null && !row.IsDataCzasZalozNull() && !row.IsOperZalozNull())
                lblZalozenieOperatorDataCzas.Text = upr.DajOpisUzytkownika(row.OperZaloz) + " " + row.DataCzasZaloz.ToString();
            else
                lblZalozenieOperatorDataCzas.Text = "(brak)";
        }

        private void dgFunkcjeJez_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            staryTekst = dgFunkcjeJez[e.Row, e.Col] as string;
            if(ReferenceEquals(staryTekst,null))
                staryTekst=string.Empty;
        }

        private void dgFunkcjeJez_SetupEditor(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Limits typed input to 30 characters, but only when the grid editor is a TextBox.
            TextBox tb = dgFunkcjeJez.Editor as TextBox;
            if (!ReferenceEquals(tb, null))
                    tb.MaxLength = 30;
        }

        private void dgFunkcjeJez_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Unchanged text makes no call. For example, clearing one report name while the other
            // is already empty deletes the translation. Otherwise nulls become empty strings and
            // the row is saved. Errors go to a dialog, and the grid is reloaded in every case.
            if (((dgFunkcjeJez[e.Row, e.Col] as string) ?? "") != staryTekst)
            {
                FKDziennikiFunkcjeJez funkcja = FKDziennikiFunkcjeJez.DataRow2FKDziennikiFunkcjeJez(((DSFKDziennikiTlum.FKDziennikiFunkcjeJezRow)((DataRowView)dgFunkcjeJez.Rows[e.Row].DataSource).Row));
                if (string.IsNullOrEmpty(funkcja.dzFunNzRaport1) && string.IsNullOrEmpty(funkcja.dzFunNzRaport2))
                {
                    try
                    {
                        cntrl.UsunTlumaczenieFunkcji(funkcja);
                    }
                    catch (Exception ex)
                    {
                        OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(funkcja.dzFunNzRaport1))
                        funkcja.dzFunNzRaport1 = string.Empty;
                    if (string.IsNullOrEmpty(funkcja.dzFunNzRaport2))
                        funkcja.dzFunNzRaport2 = string.Empty;
                    try
                    {
                        cntrl.ZapiszTlumaczenieFunkcji(funkcja);
                    }
                    catch (Exception ex)
                    {
                        OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                    }
                }
                this.OdswiezDane();
            }
        }

        private void infraWordExcelToolStrip1_RefreshClick(EventArgs args, object sender)
        {
            this.OdswiezDane();
            // The text is read before OdswiezJezyki clears the combo, so the same language can be
            // selected again.
            string jezyk = cmbJezyki.Text;
            this.OdswiezJezyki(jezyk);
        }

        private void btnJezyki_Click(object sender, EventArgs e)
        {
            string wybranyJezyk;
            XJezyki pokazanyJezyk;
            wybranyJezyk = null;
            // Opens the language lookup; the list-change event is raised whether or not a language
            // was picked, and the current language is kept when none was.
            pokazanyJezyk = CntrlXJezyki.DajUchwyt(upr, okres).Szukaj(this);
            this.OnZmianaListyJezykow(EventArgs.Empty);
            if (!ReferenceEquals(pokazanyJezyk, null))
                wybranyJezyk = pokazanyJezyk.syJezyka;
            else
                wybranyJezyk = this.Jezyk;
            this.OdswiezJezyki(wybranyJezyk);
            if (!ReferenceEquals(pokazanyJezyk, null) && pokazanyJezyk.syJezyka != this.Jezyk)
                this.OdswiezDane();
        }

        private void cmbJezyki_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 in the language combo acts like the button, but only while the form is enabled.
            if (e.KeyCode == Keys.F5 && Enabled)
            {
                btnJezyki_Click(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Member order matches the items of cmbTrybTlumaczenia, which TrybTlumaczenia reads by
        /// index.
        /// </summary>
        private enum TrybTlumaczeniaEnum { NazwyFunkcji, Teksty };
    }
}
