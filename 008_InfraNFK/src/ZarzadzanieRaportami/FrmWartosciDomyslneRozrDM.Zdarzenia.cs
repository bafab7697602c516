/*
 * Event handlers for a WinForms dialog that edits default values for settlement reports. List
 * formatters turn enum items into display text, and validators reject bad date and period ranges.
 * Search-button handlers open a lookup through cntrl and write the chosen pattern back into its
 * combo as a "G|symbol" or "P|symbol" key. Handlers share state through the form's controls, the
 * cntrl object and parametryOperatora. On OK, btnOK_Click runs the validators, builds one
 * FKWartDomyslnePar per parameter code, fills each wDomWartPar with a pipe-joined string read from
 * the controls, stores the array in DaneWprowadzone and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infra.Standardy;
using Infra.XInfra;
using OKDIALOGS = Infra.Standardy.OknaDialogowe;
using Infra.Formy;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// =FN= FrmWartosciDomyslneRozrDM
    /// 
    /// Formatka wartości domyślnych z rozrachunków. 
    /// </summary>
    public partial class FrmWartosciDomyslneRozrDM : Form
    {
        #region Event handlers

        #region cmbRozr.*

        /// <summary>
        /// Formatuje wartości w combo statusów dokumentów.
        /// </summary>
        /// <param name="sender">combo</param>
        /// <param name="e">e</param>
        private void lstStatusDokumentow_Format(object sender, ListControlConvertEventArgs e)
        {
            // Items in this list are StatusDokumentowEnum values. Two pairs of statuses get the
            // same label, matching btnOK_Click, where checking Zaksiegowany saves
            // ZaksiegowanyMcZamkniety too and checking ZbilansowanyNiezatwierdzony saves
            // ZbilansowanyZatwierdzony too.
            StatusDokumentowEnum val = (StatusDokumentowEnum)e.ListItem;
            switch (val)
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
                // Any other status keeps the value the control passed in, so it is shown without a
                // custom label.
                default:
                    break;
            }
        }
        /// <summary>
        /// Sprawdza czy zaznaczone jest przynajmniej 1 pole.
        /// </summary>
        /// <param name="sender">move</param>
        /// <param name="e">e</param>
        private void walStatusDok__WymaganeValidation(object sender, CustomValidationEventArgs e)
        {
            // With nothing checked the error is critical, so InfraFormExtender.Validate in
            // btnOK_Click fails and no empty 300Rozr01 status list is saved.
            if (this.lstStatusDokumentow.CheckedItems.Count == 0)
            {
                e.CriticalError = true;
                e.ErrorMessage = "Proszę zaznaczyć przynajmniej jedną opcję";
            }
        }

        /// <summary>
        /// Zdefiniowanie wyświetlania rodzaju dat.
        /// </summary>
        /// <param name="sender">cmbRodzajDat</param>
        /// <param name="e">e</param>
        private void cmbRodzajDat_Format(object sender, ListControlConvertEventArgs e)
        {
            // DajOpis supplies the human-readable description; the saved value later uses DajKod
            // instead, so display text and stored code stay separate.
            RodzajDatRozrEnum val = (RodzajDatRozrEnum)e.ListItem;
            e.Value = val.DajOpis();
        }

        /// <summary>
        /// Zdefiniowanie wyświetlania wzorca selekcji.
        /// </summary>
        /// <param name="sender">cmbWzorzecSelekcji</param>
        /// <param name="e">e</param>
        private void cmbWzorzecSelekcji_Format(object sender, ListControlConvertEventArgs e)
        {
            WzorzecSelekcjiRozrEnum val = (WzorzecSelekcjiRozrEnum)e.ListItem;
            e.Value = val.DajOpis();
        }

        /// <summary>
        /// Formatuje wyświetlanie właściwości obiektu.
        /// </summary>
        /// <param name="sender">cmbPoziomKontRodzaj</param>
        /// <param name="e">e</param>
        private void cmbPoziomKontRodzaj_Format(object sender, ListControlConvertEventArgs e)
        {
            // Same pattern as the other enum formatters: the list holds PoziomKontEnum values and
            // shows their descriptions.
            PoziomKontEnum val = (PoziomKontEnum)e.ListItem;
            e.Value = val.DajOpis();
        }

        /// <summary>
        /// Formatuje wyświetlanie właściwości konta.
        /// </summary>
        /// <param name="sender">jakis lst z wyborem kont</param>
        /// <param name="e">e</param>
        private void lstRodzajKont_Format(object sender, ListControlConvertEventArgs e)
        {
            RodzajKontEnum val = (RodzajKontEnum)e.ListItem;
            e.Value = val.DajOpis();
        }

        /// <summary>
        /// Obsługa button szukaj dla wyboru wzorca wydruków.
        /// </summary>
        /// <param name="sender">InfraC1Combo</param>
        /// <param name="e">e</param>
        private void cmbWzorzecPrezentacji_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                //dotychczasowy symbol i oper pobrany z comboboxa
                InfraC1Combo cmb = (InfraC1Combo)sender;
                // The combo's Tag carries the extension string passed to both the lookup by symbol
                // and the search dialog.
                string pozExt = (string)cmb.Tag;
                FKRozrachunkiWzorce opIS = null;
                // The combo text has the form "G|symbol" or "P|symbol"; for example "P|ABC" gives
                // operOp true and symbol "ABC". Empty text means there is no current pattern, so
                // opIS stays null.
                if (!String.IsNullOrEmpty(cmb.Text)) {
                    string[] splitted = cmb.Text.Split('|');
                    Boolean operOp = splitted[0] == "P";
                    opIS = cntrl.DajWzorzecWydrukowRozr(splitted[1], pozExt, operOp);
                }
                //pobranie danych iden i sy
                FKRozrachunkiWzorce opWybr = cntrl.WyszukajWzorzecWydrukowRozr(opIS, parametryOperatora, new String[] { pozExt }, this);
                // The list is reloaded before the selection is written back, so the text set below
                // applies to the freshly loaded items.
                OdswiezWzorceWydrukow();
                //ustawienie wybranej in sy
                if (opIS != null && opWybr == null)
                    opWybr = opIS;
                if (opWybr != null)
                {
                    // A non-empty operat maps to "P" and an empty or null one to "G", rebuilding
                    // the same key format parsed above.
                    string oper = String.IsNullOrEmpty(opWybr.operat) ? "G" : "P";
                    cmb.Text = oper + "|" + opWybr.wzrRozrSymb;
                }
            }
            catch (Exception ex)
            {
                // Any failure during the lookup, parsing or refresh is shown in an error dialog
                // and the combo is left as it stood at that point.
                OKDIALOGS.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca wydruków",
                    "Wybór wzorca wydruków", ex);
            }
        }

        /// <summary>
        /// Obsługa button szukaj dla wyboru wzorca wyboru kont.
        /// </summary>
        /// <param name="sender">cmbWyborKontDef</param>
        /// <param name="e">e</param>
        private void cmbWyborKontDef_BtnSzukajClick(object sender, EventArgs e) 
        {
            try
            {
                //dotychczasowy symbol i oper pobrany z comboboxa
                string currValue = (string)cmbWyborKontDef.SelectedValue;
                FKWyborKontWyk prIS = null;
                if (currValue != null) {
                    string[] splitted = currValue.Split('|');
                    Boolean operOp = splitted[0] == "P";
                    prIS = cntrl.DajWybKontWykaz(splitted[1], operOp);
                }
                //pobranie danych iden i sy
                FKWyborKontWyk prWybr = cntrl.WyszukajWyborKont(prIS, parametryOperatora, this);
                // The account-selection list is reloaded after the search, and the selection is
                // then set again explicitly in both branches below.
                OdswiezListeWyboruKont(null);
                //ustawienie wybranej in sy
                if (prWybr != null)
                {
                    string oper = String.IsNullOrEmpty(prWybr.operator_) ? "G" : "P";
                    cmbWyborKontDef.SelectedValue = oper + "|" + prWybr.wyborKontSymbDef;
                }   
                else
                {
                    // With no pick from the dialog the value held before the search, possibly
                    // null, is put back.
                    cmbWyborKontDef.SelectedValue = currValue;
                }              
            }
            catch (Exception ex)
            {
                OKDIALOGS.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca wyboru kont",
                    "Wybór wzorca wyboru kont", ex);
            }        
        }

        /// <summary>
        /// Obsługa CurrentChanged dla bdsWyborKontSymb.
        /// </summary>
        /// <param name="sender">bdsWyborKontSymb</param>
        /// <param name="e">e</param>
        private void bdsWyborKontSymb_CurrentChanged(object sender, EventArgs e)
        {
            // Whenever the binding source moves to another row, the definition details for the new
            // current row are reloaded.
            OdswiezDefinicjeWyboruKont();
        }

        /// <summary>
        /// Obsługa button szukaj dla wyboru wzorca wyboru dokumentów.
        /// </summary>
        /// <param name="sender">cmbWyborDokDef</param>
        /// <param name="e">e</param>
        private void cmbWyborDokDef_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                //dotychczasowy symbol i oper pobrany z comboboxa
                string currValue = (string)cmbWyborDokDef.SelectedValue;
                FKWyborDokWyk prIS = null;
                if (currValue != null) {
                    string[] splitted = currValue.Split('|');
                    Boolean operOp = splitted[0] == "P";
                    prIS = cntrl.DajWybDokWykaz(splitted[1], operOp);
                }
                //pobranie danych iden i sy
                FKWyborDokWyk prWybr = cntrl.WyszukajWyborDok(prIS, parametryOperatora, this);
                OdswiezListeWyboruDokumentow();
                //ustawienie wybranej in sy
                if (prWybr != null)
                {
                    string oper = String.IsNullOrEmpty(prWybr.operator_) ? "G" : "P";
                    cmbWyborDokDef.SelectedValue = oper + "|" + prWybr.wyborDokSymbDef;
                }   
                else
                {
                    // Cancelling the search restores the previous key, which may be null.
                    cmbWyborDokDef.SelectedValue = currValue;
                }              
            }
            catch (Exception ex)
            {
                OKDIALOGS.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca wyboru dokumentów",
                    "Wybór wzorca wyboru dokumentów", ex);
            }                
        }

        /// <summary>
        /// Obsługa CurrentChanged dla bdsWyborDokSymb.
        /// </summary>
        /// <param name="sender">bdsWyborDokSymb</param>
        /// <param name="e">e</param>
        private void bdsWyborDokSymb_CurrentChanged(object sender, EventArgs e)
        {
            // Keeps the shown document-selection definition in step with the current row of
            // bdsWyborDokSymb.
            OdswiezDefinicjeWyboruDokumentow();
        }

        /// <summary>
        /// Obsługa button szukaj dla wyboru wzorca wyboru obiektów ewidencyjnych.
        /// </summary>
        /// <param name="sender">cmbWyborObEwDef</param>
        /// <param name="e">e</param>
        private void cmbWyborObEwDef_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                //dotychczasowy symbol i oper pobrany z comboboxa
                string currValue = (string)cmbWyborObEwDef.SelectedValue;
                FKWyborObEwWyk prIS = null;
                if (currValue != null) {
                    string[] splitted = currValue.Split('|');
                    Boolean operOp = splitted[0] == "P";
                    prIS = cntrl.DajWyborObEwWykaz(splitted[1], operOp);
                }
                //pobranie danych iden i sy
                FKWyborObEwWyk prWybr = cntrl.WyszukajWyborObEw(prIS, parametryOperatora, this);
                OdswiezListeWyboruObEw();
                //ustawienie wybranej in sy
                if (prWybr != null)
                {
                    // The operator for registry-object definitions comes from operDef, not
                    // operator_ as in the other definition types.
                    string oper = String.IsNullOrEmpty(prWybr.operDef) ? "G" : "P";
                    cmbWyborObEwDef.SelectedValue = oper + "|" + prWybr.wyborObEwSymbDef;
                }
                else
                {
                    cmbWyborObEwDef.SelectedValue = currValue;
                }
            }
            catch (Exception ex)
            {
                OKDIALOGS.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca wyboru obiektów ewidencyjnych",
                    "Wybór wzorca wyboru obiektów ewidencyjnych", ex);
            }                
        }

        /// <summary>
        /// Obsługa CurrentChanged dla bdsWyborObEwSymb.
        /// </summary>
        /// <param name="sender">bdsWyborObEwSymb</param>
        /// <param name="e">e</param>
        private void bdsWyborObEwSymb_CurrentChanged(object sender, EventArgs e)
        {
            // Keeps the shown registry-object definition in step with the current row of
            // bdsWyborObEwSymb.
            OdswiezDefinicjeWyboruObEw();
        }
        /// <summary>
        /// Obsługa button szukaj dla wyboru wzorca uporządkowań.
        /// </summary>
        /// <param name="sender">cmbUporzadkowanie</param>
        /// <param name="e">e</param>
        private void cmbUporzadkowanie_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                InfraC1Combo cmb = (InfraC1Combo)sender;
                // Several ordering combos share this handler; each Tag maps through
                // DajNazweFunkcjiUporzadkowania to the ordering kind name used by both the lookup
                // and the search.
                String rodzaj = DajNazweFunkcjiUporzadkowania((String)cmb.Tag);
                //dotychczasowy symbol i oper pobrany z comboboxa
                string currValue = (string)cmb.SelectedValue;
                XRaportySort uIS = null;
                if (currValue != null) {
                    string[] splitted = currValue.Split('|');
                    Boolean operOp = splitted[0] == "P";
                    // Here the second key part is a numeric set number, so "G|3" gives set 3 with
                    // operOp false; Int32.Parse throws on a non-numeric part and the catch below
                    // reports it.
                    uIS = cntrl.DajUporzadkowanie(rodzaj, Int32.Parse(splitted[1]), operOp);
                }
                //pobranie danych iden i sy
                XRaportySort uWybr = cntrl.WyszukajUporzadkowanieRozr(uIS, parametryOperatora, rodzaj, this);
                OdswiezListeUporzadkowan(cmb, null);
                //ustawienie wybranej in sy
                if (uWybr != null)
                {
                    string oper = String.IsNullOrEmpty(uWybr.operator_) ? "G" : "P";
                    // The new key is built from the set number lpZestawu, read through Value.
                    cmb.SelectedValue = oper + "|" + uWybr.lpZestawu.Value;
                }
                else if (!String.IsNullOrEmpty(currValue))
                {
                    cmb.SelectedValue = currValue;
                }
            }
            catch (Exception ex)
            {
                OKDIALOGS.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca uporządkowań",
                    "Wybór wzorca uporządkowań", ex);
            }       
        }
        #endregion

        #region rbWyborKont.*

        /// <summary>
        /// Obsługa CheckedChanged dla rbWyborKonkont i  rbWyborKontbezKont.
        /// </summary>
        /// <param name="sender">rbWyborKont</param>
        /// <param name="e">e</param>
        private void rbWyborKont_CheckedChanged(object sender, EventArgs e)
        {
            // Both account-selection radio buttons share this handler; it fires for the button
            // being unchecked as well as the one being checked, and each time the panel is
            // refreshed.
            OdswiezPanelWyborKont();
        }
        /// <summary>
        /// Obsługa CheckedChanged dla rbWyborDokumentow.
        /// </summary>
        /// <param name="sender">rbWyborDokumentow</param>
        /// <param name="e">e</param>
        private void rbWyborDokumentow_CheckedChanged(object sender, EventArgs e)
        {
            // Refreshes the document-selection panel whenever the radio button's checked state
            // changes.
            OdswiezPanelWyborDokumentow();
        }

        /// <summary>
        /// Obsługa CheckedChanged dla rbWyborObEw.
        /// </summary>
        /// <param name="sender">rbWyborObEw</param>
        /// <param name="e">e</param>
        private void rbWyborObEw_CheckedChanged(object sender, EventArgs e)
        {
            OdswiezPanelWyboruObEw();
        }

        #endregion

        #region ideZakresDat*
        /// <summary>
        /// Walidator dla ideStanNaDzien.
        /// </summary>
        /// <param name="sender">ideStanNaDzien</param>
        /// <param name="e">e</param>
        private void ideStanNaDzien__CustomValidation(object sender, CustomValidationEventArgs e)
        {
        }

        /// <summary>
        /// Walidator dla ideZakresDatOd.
        /// </summary>
        /// <param name="sender">ideZakresDatOd</param>
        /// <param name="e">e</param>
        private void ideZakresDatOd__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            // An empty start date always passes; only a filled one is checked against the balance
            // date.
            if (!ideZakresDatOd.ValueIsDbNull)
            {
                // When the balance date is empty, today is used as the upper limit, so a start
                // date after today fails.
                DateTime dataStanu = ideStanNaDzien.ValueIsDbNull ? DateTime.Today : ideStanNaDzien.Value.Date;
                if (ideZakresDatOd.Value > dataStanu) {
                    e.CriticalError = true;
                    e.ErrorMessage = "Data zakresu od nie może być większa niż data stanu na dzień";
                }
            }
        }

        /// <summary>
        /// Walidator dla ideZakresDatDo.
        /// </summary>
        /// <param name="sender">ideZakresDatDo</param>
        /// <param name="e">e</param>
        private void ideZakresDatDo__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            // An empty end date passes both checks.
            if (!ideZakresDatDo.ValueIsDbNull)
            {
                DateTime dataStanu = ideStanNaDzien.ValueIsDbNull ? DateTime.Today : ideStanNaDzien.Value.Date;
                if (ideZakresDatDo.Value > dataStanu) {
                    e.CriticalError = true;
                    e.ErrorMessage = "Data zakresu do nie może być większa niż data stanu na dzień";
                }
                // If both checks fail, the second message overwrites the first, so only the
                // order-of-dates message is shown.
                if (!ideZakresDatOd.ValueIsDbNull)
                {
                    // Only the date parts are compared, so the same day for start and end is
                    // allowed.
                    if (ideZakresDatDo.Value.Date < ideZakresDatOd.Value.Date)
                    {
                        e.CriticalError = true;
                        e.ErrorMessage = "Data od nie może być większa niż data do";
                    }
                }
            }
        }

        #endregion

        #region cmbOkres*

        /// <summary>
        /// Walidator dla cmbOkresDo.
        /// </summary>
        /// <param name="sender">cmbOkresDo</param>
        /// <param name="e">e</param>
        private void cmbOkresDo__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            // Index 0 is treated as no period chosen, and the check only runs when both combos are
            // visible. Order is taken from list position: start at index 5 and end at index 3
            // fails, while start at index 0 is never checked.
            if (cmbOkresOd.SelectedIndex > 0 && cmbOkresDo.SelectedIndex > 0
                && cmbOkresOd.Visible && cmbOkresDo.Visible
                && cmbOkresOd.SelectedIndex > cmbOkresDo.SelectedIndex)
            {
                e.CriticalError = true;
                e.ErrorMessage = "Okres od nie może być większy niż okres do";
            }
        }
        #endregion

        #region chkcmbStatusRozliczenia
        /// <summary>
        /// Przygotowanie listy do wybierania statusów rozliczeń.
        /// </summary>
        /// <param name="sender">chkcmbStatusRozliczenia</param>
        /// <param name="e">e</param>
        private void chkcmbStatusRozliczenia__FormatLista(object sender, ListControlConvertEventArgs e)
        {
            StatusRozliczeniaEnum typ = (StatusRozliczeniaEnum)e.ListItem;
            e.Value = typ.DajOpis();
        }

        /// <summary>
        /// Przygotowanie wyboru statusów rozliczeń do wyświetlenia.
        /// </summary>
        /// <param name="sender">chkcmbStatusRozliczenia</param>
        /// <param name="e">e</param>
        private void chkcmbStatusRozliczenia__FormatWybor(object sender, ListControlConvertEventArgs e)
        {
            // ListItem here is an object array of the checked StatusRozliczeniaEnum values; two
            // checked values give "description1, description2", and null or an empty array gives
            // empty text.
            object[] lista = (object[])e.ListItem;
            if (lista != null && lista.Length > 0)
            {
                e.Value = String.Join(", ", lista.Cast<StatusRozliczeniaEnum>().Select(obj => obj.DajOpis()));                       
            }
            else
            {
                e.Value = String.Empty;
            }
        }
        #endregion
        #endregion

        #region Button events

        /// <summary>
        /// Obsługa button OK.
        /// </summary>
        /// <param name="sender">btnOK</param>
        /// <param name="e">e</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Validate runs the form's validators, including the custom ones above; on any failure
            // the dialog stays open and nothing is collected.
            if (!InfraFormExtender.Validate(this))
            {
                return;
            }
            // Collects one parameter object per code in a fixed order; each code names a default
            // value stored as a pipe-separated string.
            List<FKWartDomyslnePar> lista = new List<FKWartDomyslnePar>();
            FKWartDomyslnePar parametr;
            //}}====================================    
            // 100Rozr  wzorzec prezentacji dekretów 
            //}}====================================
            parametr = DajParametrDoZapisu("100Rozr01");            
            // The combo value is already a "G|symbol" or "P|symbol" key; a null selection is saved
            // as an empty string.
            parametr.wDomWartPar = (string)cmbWzorzecPrezentacjiDekretyRozliczane.SelectedValue ?? String.Empty;
            lista.Add(parametr);
            //}}====================================    
            // 105Rozr  wzorzec prezentacji dekretów 
            //}}====================================
            parametr = DajParametrDoZapisu("105Rozr01");
            parametr.wDomWartPar = (string)cmbWzorzecPrezentacjiDekretyRozliczajace.SelectedValue ?? String.Empty;
            lista.Add(parametr);
            //}}====================================    
            // 110Rozr  wzorzec prezentacji dekretów 
            //}}====================================
            parametr = DajParametrDoZapisu("110Rozr01");
            parametr.wDomWartPar = (string)cmbWzorzecPrezentacjiDekretyKsiegowo.SelectedValue ?? String.Empty;
            lista.Add(parametr);
            //}}====================================    
            // 115Rozr  wzorzec prezentacji dekretów 
            //}}====================================
            parametr = DajParametrDoZapisu("115Rozr01");
            parametr.wDomWartPar = (string)cmbWzorzecPrezentacjiDekretyRaportowo.SelectedValue ?? String.Empty;
            lista.Add(parametr);

            //}}====================================            
            // 200Rozr  rodzaj daty operacji
            //}}================================== 
            parametr = DajParametrDoZapisu("200Rozr01");
            // The enum code from DajKod is saved, not the description shown in the combo.
            parametr.wDomWartPar = ((RodzajDatRozrEnum)cmbRodzajDat.SelectedItem).DajKod();
            lista.Add(parametr);
            //}}==================================            
            // 210Rozr  stan na dzień            
            //}}================================== 
            parametr = DajParametrDoZapisu("210Rozr01");
            // The date is written with the invariant culture so the stored text does not depend on
            // the user's regional settings; an empty control is saved as "".
            parametr.wDomWartPar = !ideStanNaDzien.ValueIsDbNull ?
                ideStanNaDzien.Value.Date.ToString(CultureInfo.InvariantCulture) : "";
            lista.Add(parametr);
            //}}==========================================     
            // 220Rozr  wzorzec selekcji rozrachunku      
            //}}========================================== 
            parametr = DajParametrDoZapisu("220Rozr01");
            parametr.wDomWartPar = ((WzorzecSelekcjiRozrEnum)cmbWzorzecSelekcji.SelectedItem).DajKod();
            lista.Add(parametr);
            //}}============================================    
            // 230Rozr  zakres dat / okres sprawoz           
            //}}============================================ 
            string preValue = "";
            string postValue = "";
            // For year-month kind the range is stored as reporting periods, otherwise as calendar
            // dates.
            if ((RodzajDatRozrEnum)cmbRodzajDat.SelectedItem == RodzajDatRozrEnum.RokMiesiac)
            {
                if (cmbOkresOd.SelectedIndex > 0)
                {
                    // The period is read from the current row of bdsOkresyMcOd, so that binding
                    // source must follow cmbOkresOd. Month 3 of year Y gives "3|Y".
                    var drowv = (DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd.Current).Row;
                    preValue = String.Format("{0}|{1}", drowv.Mies, drowv.Rok);
                }
                else
                {
                    // "|" keeps the field count fixed when no period is chosen, so a start with no
                    // end yields "3|Y||" with four fields.
                    preValue = "|";
                }
                if (cmbOkresDo.SelectedIndex > 0)
                {
                    var drowv = (DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcDo.Current).Row;
                    postValue = String.Format("{0}|{1}", drowv.Mies, drowv.Rok);
                }
                else
                {
                    postValue = "|";
                }
            }
            else
            {
                // In date mode an empty side stays "", so a start date alone gives "date|" with
                // two fields.
                if (!this.ideZakresDatOd.ValueIsDbNull)
                {
                    preValue = ideZakresDatOd.Value.Date.ToString(CultureInfo.InvariantCulture);
                }
                if (!this.ideZakresDatDo.ValueIsDbNull)
                {
                    postValue = ideZakresDatDo.Value.Date.ToString(CultureInfo.InvariantCulture);
                }
            }
            //kolejność, zakres od-do                
            parametr = DajParametrDoZapisu("230Rozr01");
            // The two sides are joined with one more "|", giving four fields in period mode and
            // two in date mode.
            parametr.wDomWartPar = preValue + "|" + postValue;
            lista.Add(parametr);
            //}}====================================            
            // 300Rozr  statusy dokumentow
            //}}==================================== 
            parametr = DajParametrDoZapisu("300Rozr01");
            List<StatusDokumentowEnum> listaStatusow = new List<StatusDokumentowEnum>();
            // IndexOf finds each enum item's row in the checked list; one checked row can add two
            // status codes.
            if (this.lstStatusDokumentow.GetItemChecked(lstStatusDokumentow.Items.IndexOf(StatusDokumentowEnum.Zaksiegowany)))
            {
                listaStatusow.Add(StatusDokumentowEnum.Zaksiegowany);
                listaStatusow.Add(StatusDokumentowEnum.ZaksiegowanyMcZamkniety);
            }
            if (this.lstStatusDokumentow.GetItemChecked(lstStatusDokumentow.Items.IndexOf(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony)))
            {
                listaStatusow.Add(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony);
                listaStatusow.Add(StatusDokumentowEnum.ZbilansowanyZatwierdzony);
            }
            if (this.lstStatusDokumentow.GetItemChecked(lstStatusDokumentow.Items.IndexOf(StatusDokumentowEnum.Niezbilansowany)))
            {
                listaStatusow.Add(StatusDokumentowEnum.Niezbilansowany);
            }

            // With all three rows checked, five codes are joined with "|"; the validator above
            // prevents an empty list.
            parametr.wDomWartPar = String.Join("|", listaStatusow.Select(status =>
                    status.DajKod()).ToArray());
            lista.Add(parametr);
            //}}====================================            
            // 310Rozr  wybór dokumentów           
            //}}==================================== 
            parametr = DajParametrDoZapisu("310Rozr01");
            // Entered mode stores only the method code; definition mode appends the combo key,
            // giving three fields such as "code|G|symbol".
            if (rbWyborDokWprowadzane.Checked)
            {
                parametr.wDomWartPar = WyborDokumentowMetodaEnum.Wprowadzany.DajKod();
            }
            else
            {
                parametr.wDomWartPar = WyborDokumentowMetodaEnum.WgDefinicji.DajKod() + "|"
                    + (string)cmbWyborDokDef.SelectedValue;
            }
            lista.Add(parametr);
            //}}====================================            
            // 320Rozr  wybór kont           
            //}}==================================== 
            parametr = DajParametrDoZapisu("320Rozr01");
            if (rbWyborKontWprowadzane.Checked)
            {
                parametr.wDomWartPar = WyborKontMetodaEnum.Wprowadzany.DajKod();
            }
            else
            {
                // Same layout as 310Rozr01: method code alone, or method code, operator flag and
                // definition symbol.
                parametr.wDomWartPar = WyborKontMetodaEnum.WgDefinicji.DajKod() + "|"
                      + (string)cmbWyborKontDef.SelectedValue;
            }
            lista.Add(parametr);
            //}}====================================            
            // 330Rozr wybór obiektów ewidencyjnych            
            //}}==================================== 
            parametr = DajParametrDoZapisu("330Rozr01");
            if (rbWyborObEwWprowadzane.Checked)
            {
                parametr.wDomWartPar = WyborObEwMetodaEnum.Wprowadzany.DajKod();
            }
            else
            {
                // Same layout as 310Rozr01 and 320Rozr01, using the registry-object definition
                // key.
                parametr.wDomWartPar = WyborObEwMetodaEnum.WgDefinicji.DajKod() + "|"
                    + (string)cmbWyborObEwDef.SelectedValue;
            }
            lista.Add(parametr);
            //}}================================    
            // 400Rozr  statusy rozliczenia         
            //}}================================ 
            parametr = DajParametrDoZapisu("400Rozr01");
            // The codes of all checked settlement statuses are joined with "|"; with none checked
            // the value is an empty string.
            parametr.wDomWartPar = string.Join("|",
                chkcmbStatusRozliczenia._CheckedItems.
                    Cast<StatusRozliczeniaEnum>().Select(obj => obj.DajKod())
                    );
            lista.Add(parametr);
            //}}====================            
            // 600Rozr  poziom kont
            //}}==================== 
            parametr = DajParametrDoZapisu("600Rozr01");
            // Stores the account level kind code and the chosen level as "kind|level".
            parametr.wDomWartPar = ((PoziomKontEnum)cmbPoziomKontRodzaj.SelectedItem).DajKod() +
                "|" + cmbPoziomKontPoziom.SelectedValue.ToString();
            lista.Add(parametr);
            //}}==================        
            // 700Rozr  uporządkowanie
            //}}================== 
            parametr = DajParametrDoZapisu("700Rozr01");
            // When no ordering is selected, wDomWartPar is not assigned here and keeps whatever
            // DajParametrDoZapisu set; a selected value is a "G|n" or "P|n" key.
            if (cmbUporzadkowanieDekretyRozliczane.SelectedIndex >= 0)
                parametr.wDomWartPar = (string)cmbUporzadkowanieDekretyRozliczane.SelectedValue;
            lista.Add(parametr);
            //}}=============================================================
            parametr = DajParametrDoZapisu("705Rozr01");
            if (cmbUporzadkowanieDekretyRozliczajace.SelectedIndex >= 0)
                parametr.wDomWartPar = (string)cmbUporzadkowanieDekretyRozliczajace.SelectedValue;
            lista.Add(parametr);
            //}}=============================================================
            parametr = DajParametrDoZapisu("710Rozr01");
            if (cmbUporzadkowanieDekretyKsiegowo.SelectedIndex >= 0)
                parametr.wDomWartPar = (string)cmbUporzadkowanieDekretyKsiegowo.SelectedValue;
            lista.Add(parametr);
            //}}=============================================================
            parametr = DajParametrDoZapisu("715Rozr01");
            if (cmbUporzadkowanieDekretyRaportowo.SelectedIndex >= 0)
                parametr.wDomWartPar = (string)cmbUporzadkowanieDekretyRaportowo.SelectedValue;
            lista.Add(parametr);

            // The collected parameters are exposed on the form as an array once validation has
            // passed.
            this.DaneWprowadzone = lista.ToArray();

            // DialogResult is set before Close so the form is closed with OK as its result.
            this.DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        #region Form logic
        #endregion

        #region Deszifrowanie nazw
        #endregion

        /// <summary>
        /// Zwalnia używane zasoby.
        /// </summary>
        /// <param name="disposing">true jeśli zasoby zarządzane mają zostać zwolnione</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit dispose, not
            // during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
