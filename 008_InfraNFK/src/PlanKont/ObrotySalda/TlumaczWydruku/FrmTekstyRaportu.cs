/*
 * Lets the user edit translations of a report's texts into every language except PL, in one of two
 * modes picked in cmbTrybTlumaczenia. In the function-names mode the grid is bound to
 * dsFunkcjeJez, which cntrl fills for the current language; each changed cell is saved or deleted
 * through cntrl, and the grid is then reloaded. In the texts mode the grid is hidden, and the form
 * that CntrlXWydrukiWykJez gives for the chosen print symbol is embedded in the content panel. A
 * change in the language combo reloads the grid, raises ZmianaJezyka and passes the language on to
 * the embedded texts controller. Load fills the languages, then the symbols, then the status
 * labels, and only then sets the mode and the layout.
 */
using System;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1FlexGrid;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;
using Infra.Standardy;
using Wydruki.Podstawy;

namespace Infra.NFK.PlanKont.ObrotySalda.TlumaczWydruku
{
    public partial class FrmTekstyRaportu : Form, IFormaTlumaczenia
    {
        /// <summary>
        /// Supplies the editing right checked in the constructor, the operator descriptions in the
        /// status bar, and the controllers built later.
        /// </summary>
        private Uprawnienia upr;
        private CntrlObrotySalda cntrl;
        private CntrlXWydrukiWykJez cntrlJezyki;
        /// <summary>
        /// Cell text captured in BeforeEdit and compared in AfterEdit; always non-null.
        /// </summary>
        private String staryTekst = "";
        /// <summary>
        /// Embedded texts window for the current print symbol, or null when none is shown.
        /// </summary>
        private Form pnlTlumaczenieTekstow = null;
        private XOkresy okres;


        /// <summary>
        /// Derived from cmbTrybTlumaczenia: index 0 maps to NazwyFunkcji and any other index maps
        /// to Teksty.
        /// </summary>
        private enum TrybTlumaczeniaEnum
        {
            NazwyFunkcji,
            Teksty
        }


        //*************************************************************************************************************
        public FrmTekstyRaportu(CntrlObrotySalda cntrl, Uprawnienia upr, XOkresy okres)
        {
            InitializeComponent();

            this.okres = okres;


            Infra.Formy.Narzedzia.PoprawUlozenieToolStrip(toolStripContainer1.TopToolStripPanel);

            this.upr = upr;
            this.cntrl = cntrl;

            // przerabianie na prawa dostępu
            if (!upr.CzyUprawniony("FK", "EW", "OBROTYSALDATLUM", "EDYCJA"))
            {
                // Users without the EDYCJA right get a read-only grid, so AfterEdit never runs for
                // them.
                dgFunkcjeJez.AllowEditing = false;
            }
        }


        //*************************************************************************************************************
        public String Jezyk
        {
            // Before the form is created, returns the language stored by the setter. Afterwards,
            // returns the combo's selected item, or null when the combo has no items or nothing is
            // selected.
            get
            {
                string zmJezyk = null;
                if (!Created)
                    zmJezyk = jezykPoczatkowy;
                else if (cmbJezyki.Items.Count > 0)
                    zmJezyk = (String)cmbJezyki.SelectedItem;

                return zmJezyk;
            }
            set
            {
                // Until the handle exists, the combo is not filled yet, so the value is kept in
                // jezykPoczatkowy and applied by OdswiezJezyki in Load.
                if (!Created)
                {
                    jezykPoczatkowy = value;
                    return;
                }

                // Setting the same language does nothing, so no reload is triggered. If setting
                // Text throws, the language simply stays as it was.
                if (value != Jezyk)
                {
                    try
                    {
                        cmbJezyki.Text = value;
                    }
                    catch
                    {
                        // Po prostu nie będzie zmiany języka :-)
                        // a chodzi o to, żeby nie był  wyjątek.
                    }
                }
            }
        }

        public event EventHandler ZmianaListyJezykow;

        public event EventHandler ZmianaJezyka;

        //*************************************************************************************************************
        private void FrmTekstyRaportu_Load(object sender, EventArgs e)
        {
            // The form extender and period handling are added only when the form runs as its own
            // window, not when it is embedded in another control.
            if (TopLevel)
            {
                InfraFormExtender fe = new InfraFormExtender(components);
                Controls.Add(fe);
                CntrlXOkresy.ExtendForm(this, okres, false);
            }
            // Languages come first because OdswiezDane and the embedded texts window both read
            // Jezyk.
            OdswiezJezyki(jezykPoczatkowy);
            OdswiezSymboleWydrukow();
            // Called with nulls only to fill the status labels for whatever row is current after
            // loading.
            bdsFunkcjeJez_CurrentChanged(null, null);
            // Setting index 0 raises SelectedIndexChanged only if the index was different; the
            // explicit call below makes sure the layout is applied either way.
            cmbTrybTlumaczenia.SelectedIndex = 0;
            UstawOknoDlaTrybuTlumaczenia();
        }

        //*************************************************************************************************************
        private void UstawOknoDlaTrybuTlumaczenia()
        {
            switch (TrybTlumaczenia)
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

                // Hides the grid and its tools; the prompt panel or the embedded window then fills
                // the content panel.
                case TrybTlumaczeniaEnum.Teksty:
                    pnlFunkcjeJezyki.Visible = false;

                    lblSymbolWydruku.Visible = true;
                    cmbSymbolWydruku.Visible = true;

                    stsStatus.Visible = false;

                    infraWordExcelToolStrip1.Enabled = false;
                    infraBindingNavigator1.Enabled = false;

                    // With nothing selected, "(brak)" is selected. Its SelectedIndexChanged shows
                    // the prompt asking the user to pick a symbol.
                    if (cmbSymbolWydruku.SelectedIndex < 0)
                        cmbSymbolWydruku.SelectedIndex = 0;
                    break;
            }
        }

        //*************************************************************************************************************
        private void cmbTrybTlumaczenia_SelectedIndexChanged(object sender, EventArgs e)
        {
            UstawOknoDlaTrybuTlumaczenia();
        }

        //*************************************************************************************************************
        private TrybTlumaczeniaEnum TrybTlumaczenia
        {
            get
            {
                TrybTlumaczeniaEnum tt;
                if (cmbTrybTlumaczenia.SelectedIndex == 0)
                    tt = TrybTlumaczeniaEnum.NazwyFunkcji;
                else
                    tt = TrybTlumaczeniaEnum.Teksty;

                return tt;
            }
        }

        //*************************************************************************************************************
        private void UstawOknoDlaSymboluWydruku()
        {
            switch (TrybTlumaczenia)
            {
                case TrybTlumaczeniaEnum.NazwyFunkcji:
                    break;
                case TrybTlumaczeniaEnum.Teksty:
                    // Index 0 is the "(brak)" entry added by OdswiezSymboleWydrukow, so it means
                    // no real symbol is chosen.
                    if (cmbSymbolWydruku.SelectedIndex == 0)
                    {
                        pnlWybierzSymbolWydruku.Visible = true;
                        UsunPanelTlumaczeniaTekstow();
                    }
                    else
                    {
                        pnlWybierzSymbolWydruku.Visible = false;

                        // A new controller is built on every symbol change and replaces the
                        // previous one. cmbJezyki_SelectedIndexChanged then forwards language
                        // changes to this newest controller.
                        cntrlJezyki = new CntrlXWydrukiWykJez(upr, "NFK", (String)cmbSymbolWydruku.SelectedItem, okres);

                        UsunPanelTlumaczeniaTekstow();
                        pnlTlumaczenieTekstow = cntrlJezyki.DajOkno(Jezyk);
                        // TopLevel must be false before Parent is set, because WinForms refuses to
                        // add a top-level form to a container control.
                        pnlTlumaczenieTekstow.TopLevel = false;
                        pnlTlumaczenieTekstow.FormBorderStyle = FormBorderStyle.None;
                        pnlTlumaczenieTekstow.Parent = toolStripContainer1.ContentPanel;
                        pnlTlumaczenieTekstow.Dock = DockStyle.Fill;
                        pnlTlumaczenieTekstow.Show();
                    }
                    break;
            }
        }

        //*************************************************************************************************************
        private void UsunPanelTlumaczeniaTekstow()
        {
            if (pnlTlumaczenieTekstow != null)
            {
                // The window is only detached from the content panel; the field is cleared so the
                // next call does nothing.
                toolStripContainer1.ContentPanel.Controls.Remove(pnlTlumaczenieTekstow);
                pnlTlumaczenieTekstow = null;
            }
        }

        //*************************************************************************************************************
        private void cmbSymbolWydruku_SelectedIndexChanged(object sender, EventArgs e)
        {
            UstawOknoDlaSymboluWydruku();
        }

        //*************************************************************************************************************
        // 1. realizuje tłumaczenie w oknie
        // 2. służy do odświeżania zawartości okna po operacjach typu
        //      - zmiana_języka_global
        //      - zmiana_pliku_tłumaczeń
        //*************************************************************************************************************
        private void OdswiezDane()
        {
            // Keeps the row by index, not by key, so after the reload the grid returns to the same
            // position. If rows were added or removed, that position may hold a different
            // function.
            int bieżWiersz = bdsFunkcjeJez.Position;
            cntrl.DajFunkcjeDoTlumaczeniaWJezyku(Jezyk, dsFunkcjeJez);
            bdsFunkcjeJez.Position = bieżWiersz;
        }

        //*************************************************************************************************************
        // Metoda odświeżająca listę języków tłumaczeń. Ustala również domyślny język tłumaczeń. 
        // Pilnuje,aby pierwszym językiem domyślnym był język inny niż PL, ponieważ jest to język źródłowy.
        // Jeżeli w menu nie ma żadnych innych języków, to wyświestli się pusta lista.
        // - parametr - wybrany język. Jeżeli na liscie języków jest wybrany język (parametr) to zostanie domyślnym wybranym językiem w combobox-ie.
        //*************************************************************************************************************
        public void OdswiezJezyki(String wybranyJezyk)
        {
            // Cleared first so GetData does not add a second copy of the languages.
            dsxJezyki.XJezyki.Clear();
            new CntrlXJezyki(upr, okres).GetData(dsxJezyki);

            cmbJezyki.Items.Clear();
            for (int i = 0; i < dsxJezyki.XJezyki.Rows.Count; i++)
            {
                // PL is the source language, so it is never offered; the match ignores case, so
                // "pl" is skipped too.
                if (dsxJezyki.XJezyki[i].SyJezyka.ToUpper() == "PL") 
                    continue;

                cmbJezyki.Items.Add(dsxJezyki.XJezyki[i].SyJezyka);
            }

            // A non-PL language passed in is selected by its text. Otherwise the first item is
            // selected; if the list is empty nothing is selected, and Jezyk returns null.
            if (!String.IsNullOrEmpty(wybranyJezyk) && wybranyJezyk.ToUpper() != "PL")
            {
                cmbJezyki.Text = wybranyJezyk;
            }
            else
            {
                if (cmbJezyki.Items.Count > 0)
                    cmbJezyki.SelectedIndex = 0;
            }
        }

        private void OdswiezSymboleWydrukow()
        {
            // Lists the print symbols of module NFK that match the given mask.
            String[] symboleWydrukow =
                CntrlXWydrukiWykJez.DajSymboleWydrukowZMaski("NFK", "FK-EW-OBROTYK%");

            cmbSymbolWydruku.Items.Clear();
            // Placeholder at index 0, which UstawOknoDlaSymboluWydruku treats as no symbol chosen.
            cmbSymbolWydruku.Items.Add("(brak)");
            foreach (String sw in symboleWydrukow)
                cmbSymbolWydruku.Items.Add(sw);
        }

        //*************************************************************************************************************
        // reakcje na zmiany języka w liście kombo języków okna (język wywołujący lub inne - wstawione lub słownik)
        //*************************************************************************************************************
        private void cmbJezyki_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid is reloaded and listeners are told before the embedded texts window is
            // switched. A failure in that switch is ignored and does not stop the first two steps.
            OdswiezDane();
            OnZmianaJezyka(EventArgs.Empty);

            try
            {
                if (cntrlJezyki != null)
                    cntrlJezyki.ZmienJezyk(cmbJezyki.Text);
            }
            catch
            {
                // Po prostu nie będzie zmiany języka :-)
                // a chodzi o to, żeby nie był  wyjątek.
            }

        }



        //********************************************************************************
        protected virtual void OnZmianaJezyka(EventArgs  e)
        {
            if (ZmianaJezyka != null)
                ZmianaJezyka(this, e);
        }

        //********************************************************************************
        protected virtual void OnZmianaListyJezykow(EventArgs e)
        {
            if (ZmianaListyJezykow != null)
                ZmianaListyJezykow(this, e);
        }




        //********************************************************************************
        private void dgFunkcjeJez_AfterEdit(object sender, RowColEventArgs e)
        {
            // sprawdź czy tekst się w komórce zmienił
            if (((dgFunkcjeJez[e.Row, e.Col] as String) ?? "") != staryTekst)
            {
                // Goes from the edited grid row, through its bound DataRowView, to the typed row,
                // and converts that row to the object the controller saves.
                FKObrotySaldaFunkcjeJez funkcjaJez = FKObrotySaldaFunkcjeJez.DataRow2FKObrotySaldaFunkcjeJez(
                    (DSFKObrSaldaTlum.FKObrotySaldaFunkcjeJezRow)((DataRowView)dgFunkcjeJez.Rows[e.Row].DataSource).Row);

                // Both report names empty means no translation is left, so the record is deleted.
                // Example: the old text was "Abc" in name 1, name 2 was empty, and the user clears
                // name 1.
                if (String.IsNullOrEmpty(funkcjaJez.funObrSaldaNzRaport1)
                    && String.IsNullOrEmpty(funkcjaJez.funObrSaldaNzRaport2))
                {
                    // usuń tłumaczenie funkcji
                    try
                    {
                        cntrl.UsunTlumaczenieFunkcji(funkcjaJez);
                    }
                    catch (Exception er)
                    {
                        OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, er);
                    }
                }
                else
                {
                    // inserty i updatey w bazie (INSERT lub UPDATE w bazie)
                    if (String.IsNullOrEmpty(funkcjaJez.funObrSaldaNzRaport1))
                        funkcjaJez.funObrSaldaNzRaport1 = String.Empty;
                    // Nulls become empty strings, so a save with only one name filled still sends
                    // both fields.
                    if (String.IsNullOrEmpty(funkcjaJez.funObrSaldaNzRaport2))
                        funkcjaJez.funObrSaldaNzRaport2 = String.Empty;

                    try
                    {
                        cntrl.ZapiszTlumaczenieFunkcji(funkcjaJez);
                    }
                    catch (Exception er)
                    {
                        OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, er);
                    }
                }

                // pobierz zedytowany tekst
                OdswiezDane();
            }

        }

        //********************************************************************************
        private void dgFunkcjeJez_BeforeEdit(object sender, RowColEventArgs e)
        {
            // zapamiętaj tekst komórki. Przydaje się do wyznaczenia zmian po edycji grida
            staryTekst = dgFunkcjeJez[e.Row, e.Col] as String;
            // Null is normalised so that an empty cell left empty compares equal in AfterEdit and
            // triggers no save.
            if (staryTekst == null) staryTekst = "";
        }

        //********************************************************************************
        private void dgFunkcjeJez_SetupEditor(object sender, RowColEventArgs e)
        {
            // ograniczenie długości edytowanego tekstu
            TextBox txt = dgFunkcjeJez.Editor as TextBox;
            // Limits typed input to 30 characters, but only when the grid's editor is a plain
            // TextBox.
            if (txt != null)
                txt.MaxLength = 30;
        }




        /// <summary>
        /// Language given through Jezyk before the form was created; empty by default, which makes
        /// OdswiezJezyki select the first language.
        /// </summary>
        private String jezykPoczatkowy = string.Empty;





        //*************************************************************************************************************
        // odświeżanie kilku pozycji
        //*************************************************************************************************************
        private void infraWordExcelToolStrip1_RefreshClick(EventArgs args, object sender)
        {
            // Reloads the grid first. Then it rebuilds the language list and keeps the language
            // currently typed or selected, if it is still present.
            OdswiezDane();
            string zmJezyk = cmbJezyki.Text;
            OdswiezJezyki(zmJezyk);
        }





        //*************************************************************************************************************
        // informacja o aktualizacji i założeniu bieżącego tłumaczenia
        //*************************************************************************************************************
        private void bdsFunkcjeJez_CurrentChanged(object sender, EventArgs e)
        {
            // For the current row, each status label shows the operator description plus the
            // timestamp. It shows "(brak)" when there is no row or when either value of that pair
            // is null.
            DSFKObrSaldaTlum.FKObrotySaldaFunkcjeJezRow funkcja = null;
            if (bdsFunkcjeJez.Current != null)
                funkcja = (DSFKObrSaldaTlum.FKObrotySaldaFunkcjeJezRow)((DataRowView)bdsFunkcjeJez.Current).Row;

            // ostatnia aktualizacja
            if (funkcja != null && !funkcja.IsDataCzasNull() && !funkcja.IsOperNull())
                lblAktualizacjaOperatorDataCzas.Text = upr.DajOpisUzytkownika(funkcja.Oper) + " " + funkcja.DataCzas;
            else
                lblAktualizacjaOperatorDataCzas.Text = "(brak)";

            // założenie
            if (funkcja != null && !funkcja.IsDataCzasZalozNull() && !funkcja.IsOperZalozNull())
                lblZalozenieOperatorDataCzas.Text = upr.DajOpisUzytkownika(funkcja.OperZaloz) + " " + funkcja.DataCzasZaloz;
            else
                lblZalozenieOperatorDataCzas.Text = "(brak)";
        }




        //*************************************************************************************************************
        // obsługa slownika języków
        //*************************************************************************************************************

        private void btnJezyki_Click(object sender, EventArgs e)
        {
            // Opens the language dictionary. ZmianaListyJezykow is raised whatever the user did
            // there, and the list is then rebuilt around the current language.
            XJezyki okno = CntrlXJezyki.DajUchwyt(upr, okres).Szukaj(this);
            OnZmianaListyJezykow(EventArgs.Empty);

            OdswiezJezyki(Jezyk);

            // The grid is reloaded only when a language was returned and it differs from the one
            // now in the combo.
            if (okno != null)
                if (okno.syJezyka != Jezyk)
                    OdswiezDane();
        }

        //*********************************************************************
        // obsługa klawisza F5 (wywołanie słownika języków)
        //*********************************************************************
        private void cmbJezyki_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 in the language combo acts like the button, but not while the form is disabled.
            if (e.KeyCode == Keys.F5)
                if (Enabled)
                    btnJezyki_Click(this, EventArgs.Empty);
        }


    }
}
