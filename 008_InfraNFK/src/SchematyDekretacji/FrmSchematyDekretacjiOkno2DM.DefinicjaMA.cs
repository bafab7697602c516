/*
 * Drives the account-definition grids of the posting-scheme window. Each grid row below the fixed
 * header is one level of an account number, built from the synthetic account downward, and each
 * row's UserData holds a Data pair of account description (konto) and account definition
 * (definicja). The row above the edited one supplies the definition that decides which analytic
 * choices, lookups and account strings are valid for the row. Picking a definition, account or
 * conversion table either ends the chain for a postable account, by switching AllowAddNew off and
 * trimming later rows, or calls the BeforeAddRow handler to open the next level. The Enabled
 * handler seeds or reloads the Ma-side table in ds, in new or modify mode depending on
 * modyfikacja, and turns stored algorithm codes into the display texts that the edit and button
 * handlers compare against.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infra.Standardy;
using C1.Win.C1FlexGrid;

using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.XInfra.Refleksja;


namespace Infra.NFK.SchematyDekretacji
{
    public partial class FrmSchematyDekretacjiOkno2DM : Form
    {
        /// <summary>
        /// Reacts only to a change in the Definicja column of the Wn grid. The row's level and
        /// conversion cells are reset, then filled according to the chosen analytic text, and rows
        /// below are dropped because they were built on the earlier choice. Any exception,
        /// including a missing Data on the row above, is swallowed, and the grid stays as far as
        /// the handler got.
        /// </summary>
        private void dgDefinicjaWN_AfterEdit(object sender, RowColEventArgs e)
        {
            try
            {
                if (dgDefinicjaWN.Cols[e.Col].Caption == "Definicja")
                {
                    // Cleared before the branch so that switching between algorithms never keeps a
                    // level value or conversion table from the earlier choice.
                    dgDefinicjaWN[e.Row, "PoziomKonto"] = "";
                    dgDefinicjaWN[e.Row, "SyTabKonw"] = "";
                    if (dgDefinicjaWN[e.Row, e.Col].ToString() == "Analityka uzupełniana przy księgowaniu")
                    {
                        // The parent level's definition sits on the row above; its symbol length
                        // sizes the placeholder.
                        Data dta = dgDefinicjaWN.Rows[e.Row - 1].UserData as Data;
                        // The level becomes a run of asterisks as long as the parent definition's
                        // symbol length, e.g. dlSymb 4 gives "****", so the real value is left
                        // open until posting.
                        dgDefinicjaWN[e.Row, "PoziomKonto"] = "".PadLeft(dta.definicja.dlSymb, '*');
                        dgDefinicjaWN[e.Row, "PoziomKontoObraz"] = "Analityka uzupełniana";

                        try
                        {
                            // Rows are removed from the bottom up so that each Remove leaves the
                            // indexes still to be visited unchanged; a failed removal ends the
                            // loop and is ignored.
                            for (int i = dgDefinicjaWN.Rows.Count - 1; i > e.Row; i--)
                                dgDefinicjaWN.Rows.Remove(i);
                        }
                        catch
                        {
                        }
                    }
                    else if (dgDefinicjaWN[e.Row, e.Col].ToString() == "Analityka automatycznie uzupełniana z nagłówka dokumentu")
                    {
                        Data dta = dgDefinicjaWN.Rows[e.Row - 1].UserData as Data;

                        // The header field description is looked up by the parent definition's
                        // dictionary symbol, and its name becomes the visible caption of the
                        // level.
                        XNagObEw xnoe = XNagObEw.DajXNagObEw(dta.definicja.sySlow);

                        // The level and caption are the same either way; the bracket check matters
                        // only for the account string built below.
                        if (dta.definicja.obraz.StartsWith(ZnakOtw.DajWartosc()))
                        {
                            dgDefinicjaWN[e.Row, "PoziomKonto"] = dta.definicja.sySlow;
                            dgDefinicjaWN[e.Row, "PoziomKontoObraz"] = xnoe.nzSlow;
                        }
                        else
                        {
                            dgDefinicjaWN[e.Row, "PoziomKonto"] = dta.definicja.sySlow;
                            dgDefinicjaWN[e.Row, "PoziomKontoObraz"] = xnoe.nzSlow;
                        }


                        // The full account for this level is the parent account, the separator and
                        // the dictionary symbol, with the symbol wrapped in the bracket characters
                        // when the parent definition's picture starts with the opening one; e.g.
                        // parent "201" and symbol "KH" give "201"+separator+"KH", or
                        // "201"+separator+opening+"KH"+closing.
                        string konto = "";
                        if (dta.definicja.obraz.StartsWith(ZnakOtw.DajWartosc()))
                        {
                            konto = dta.definicja.konto + ZnakR.tekstParam + ZnakOtw.DajWartosc() + dta.definicja.sySlow + ZnakZam.DajWartosc(); 
                        }
                        else
                        {
                            konto = dta.definicja.konto + ZnakR.tekstParam + dta.definicja.sySlow; 
                        }

                        // Description and definition of the built account replace this row's Data,
                        // so the next row and the button handlers read their parent from here.
                        XTPKOpis tpko = XTPKOpis.DajObiekt(okres.okresO, konto);
                        Data d = new Data();
                        d.konto = tpko;
                        d.definicja = FKTPKDefinicjaKonta.DajObiekt(okres.okresO, konto);
                        dgDefinicjaWN.Rows[e.Row].UserData = d;

                        // A postable account ends the chain: adding is switched off and only rows
                        // past the next one are removed, so the row directly below this one is
                        // kept.
                        if (tpko.ksiegowalny)
                        {
                            dgDefinicjaWN.AllowAddNew = false;

                            try
                            {
                                for (int i = dgDefinicjaWN.Rows.Count - 1; i > e.Row + 1; i--)
                                    dgDefinicjaWN.Rows.Remove(i);
                            }
                            catch
                            {
                            }

                        }
                        else
                        {
                            // A non-postable account needs a further level, so everything below is
                            // dropped before the add-row handler is called to start the next row.
                            try
                            {
                                for (int i = dgDefinicjaWN.Rows.Count - 1; i > e.Row; i--)
                                    dgDefinicjaWN.Rows.Remove(i);
                            }
                            catch
                            {
                            }

                            dgDefinicjaWN_BeforeAddRow(sender, e);
                        }

                    }

                    else
                    {
                        // Any other definition leaves this row as the last level, so all rows
                        // below are removed.
                        try
                        {
                            for (int i = dgDefinicjaWN.Rows.Count - 1; i > e.Row; i--)
                                dgDefinicjaWN.Rows.Remove(i);
                        }
                        catch
                        {
                        }

                    }

                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Seeds or reloads the Ma-side account table whenever the grid is enabled or disabled.
        /// With modyfikacja false, enabling adds one fresh synthetic-level row; with it true, the
        /// stored levels of the modified scheme are loaded and the grid is locked, with a fresh row
        /// only when nothing is stored. Disabling empties the table in both modes.
        /// </summary>
        private void dgDefinicjaMA_EnabledChanged(object sender, EventArgs e)
        {
            if (!modyfikacja)
            {
                if (dgDefinicjaMA.Enabled == true)
                {
                    // AllowAddNew is on only around the insert of the seed row and off right
                    // after, so the user cannot append rows from the grid itself.
                    dgDefinicjaMA.AllowAddNew = true;
                    // The seed row carries the period, position and decree number, side "MA",
                    // level "0 - Syntetyka", the register type and the current login and time as
                    // both creator and modifier; the other text fields start empty.
                    ds.FKSchematyDefKontMA.AddFKSchematyDefKontMARow((short)okres.okresO, "",
                                                                 (short)nrPozycji, (short)nrDekretu, "MA",
                                                                 "0 - Syntetyka", wykaz.rdRejestru, "", "", "", "", "",
                                                                 upr.Login, DateTime.Now,
                                                                 upr.Login, DateTime.Now);
                    dgDefinicjaMA.AllowAddNew = false;
                }
                else
                {
                    ds.FKSchematyDefKontMA.Rows.Clear();
                    dgDefinicjaMA.AllowAddNew = false;
                }

                // When enabled, row selection is set and the first data row is selected at column
                // 1; when disabled, cell mode is set and the top-left cell is selected, with any
                // failure of that selection ignored.
                if (dgDefinicjaMA.Enabled == true)
                {
                    dgDefinicjaMA.SelectionMode = SelectionModeEnum.Row;
                    dgDefinicjaMA.Select(dgDefinicjaMA.Rows.Fixed, 1);
                }
                else
                {
                    dgDefinicjaMA.SelectionMode = SelectionModeEnum.Cell;
                    try
                    {
                        dgDefinicjaMA.Select(0, 0);
                    }
                    catch
                    {
                    }
                }

            }

            else
            {
                if (dgDefinicjaMA.Enabled == true)
                {
                    // The table is emptied before loading so that rows from an earlier load don't
                    // mix with the levels of the scheme being modified.
                    ds.FKSchematyDefKontMA.Clear();
                    FKSchematyDefKont.DajKontaFrmFKSchematyDekretacjiOkno2DMStronaMA(ds, modyfikowany.sySchematu, (int)modyfikowany.nrPozycjiKs, (int)modyfikowany.nrDekretu, okres);

                    // When the scheme already has stored levels, the grid becomes read-only: no
                    // edits, no new rows and no deletions.
                    if (ds.FKSchematyDefKontMA.Rows.Count > 0)
                    {
                        dgDefinicjaMA.AllowEditing = false;
                        dgDefinicjaMA.AllowAddNew = false;
                        dgDefinicjaMA.AllowDelete = false;
                        string konto = "";

                        // Levels are accumulated into the full account number as the loop goes, so
                        // each row gets the description and definition of its own prefix; e.g.
                        // levels "201", "KH", "01" give "201", then "201"+separator+"KH", then
                        // that plus separator+"01".
                        for (int i = 0; i < ds.FKSchematyDefKontMA.Rows.Count; i++)
                        {
                            DSSchematyDekretacji.FKSchematyDefKontMARow wiersz = ds.FKSchematyDefKontMA[i];
                            Data dta = new Data();

                            konto += konto == "" ? wiersz.PoziomKonto : ZnakR.tekstParam + wiersz.PoziomKonto;
                            dta.definicja = FKTPKDefinicjaKonta.DajObiekt(wiersz.OkresO, konto);

                            dta.konto = XTPKOpis.DajObiekt(wiersz.OkresO, konto);

                            // Grid row Fixed + i is taken to show table row i, which holds while
                            // the grid lists the table's rows in order.
                            dgDefinicjaMA.Rows[dgDefinicjaMA.Rows.Fixed + i].UserData = dta;
                         
                            // Stored algorithm codes are replaced with the display texts that
                            // BeforeEdit and CellButtonClick compare against; an unknown code is
                            // left as it is, and a null code is skipped.
                            if (!wiersz.IsSymbolAlgNull())
                            {
                                switch (wiersz.SymbolAlg)
                                {
                                    case "A-ZNAG":
                                        wiersz.SymbolAlg = "Analityka automatycznie uzupełniana z nagłówka dokumentu";
                                        break;
                                    case "A-SYSLOW":
                                        wiersz.SymbolAlg = "Wybrana analityka z wykazu analityk";
                                        break;
                                    case "A-UZUP":
                                        wiersz.SymbolAlg = "Analityka uzupełniana przy księgowaniu";
                                        break;
                                    case "A-PLKONT":
                                        wiersz.SymbolAlg = "Wybrana analityka z planu kont";
                                        break;
                                    case "A-KONW":
                                        wiersz.SymbolAlg = "Analityka uzupełniana z nagłówka dokumentu według tablicy konwersji";
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }

                        // Returning here skips the seed row, which is only added when nothing was
                        // stored.
                        return;
                    }

                    // Nothing is stored for the modified scheme, so a fresh synthetic row is
                    // seeded the same way as in new mode.
                    dgDefinicjaMA.AllowAddNew = true;
                    ds.FKSchematyDefKontMA.AddFKSchematyDefKontMARow((short)okres.okresO, "",
                                                                 (short)nrPozycji, (short)nrDekretu, "MA",
                                                                 "0 - Syntetyka", wykaz.rdRejestru, "", "", "", "", "",
                                                                 upr.Login, DateTime.Now,
                                                                 upr.Login, DateTime.Now);
                    dgDefinicjaMA.AllowAddNew = false;
                }
                else
                {
                    ds.FKSchematyDefKontMA.Rows.Clear();
                    dgDefinicjaMA.AllowAddNew = false;
                }

            }

        }

        /// <summary>
        /// Decides cell by cell whether an edit may start. The first data row is the synthetic
        /// account: only its Konto cell opens, and Definicja and Konwersja are cancelled. On deeper
        /// rows the Definicja combo is filled from the parent definition, while Konto and Konwersja
        /// open only for the algorithm held in the row's SymbolAlg cell.
        /// </summary>
        private void dgDefinicjaMA_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (e.Row - dgDefinicjaMA.Rows.Fixed == 0)
            {
                switch (dgDefinicjaMA.Cols[e.Col].Caption)
                {
                    case "Definicja":
                        {
                            e.Cancel = true;
                            break;
                        }
                    case "Konto":
                        {
                            break;
                        }
                    case "Konwersja":
                        {
                            e.Cancel = true;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }

            else
            {
                switch (dgDefinicjaMA.Cols[e.Col].Caption)
                {
                    case "Definicja":
                        {
                            // If the row above carries no Data or no definition, the exception is
                            // swallowed and the edit goes on with whatever combo list the column
                            // last had.
                            try
                            {
                                dgDefinicjaMA.Cols[e.Col].AllowEditing = true;
                                // The parent definition's rodzDefAnal picks the choices: 'L'
                                // offers header, analytic list, conversion table and at-posting;
                                // 'W' offers plan of accounts, conversion table and at-posting;
                                // any other kind shows an error and cancels the edit.
                                switch ((dgDefinicjaMA.Rows[e.Row - 1].UserData as Data).definicja.rodzDefAnal)
                                {
                                    case 'L':
                                        dgDefinicjaMA.Cols[e.Col].ComboList = "Analityka automatycznie uzupełniana z nagłówka dokumentu|" +
                                                                              "Wybrana analityka z wykazu analityk|" +
                                                                              "Analityka uzupełniana z nagłówka dokumentu według tablicy konwersji|" +
                                                                              "Analityka uzupełniana przy księgowaniu";
                                        break;
                                    case 'W':
                                        dgDefinicjaMA.Cols[e.Col].ComboList = "Wybrana analityka z planu kont|" +
                                                                              "Analityka uzupełniana z nagłówka dokumentu według tablicy konwersji|" +
                                                                              "Analityka uzupełniana przy księgowaniu";
                                        break;
                                    default:
                                        OknaDialogowe.ErrorSzablon("Błędna definicja konta");
                                        e.Cancel = true;
                                        break;
                                }
                            }
                            catch
                            {
                            }
                            break;
                        }
                    case "Konto":
                        {
                            try
                            {
                                // Only the two picked-from-a-list algorithms let the Konto cell
                                // open, and the picking itself happens in CellButtonClick; header
                                // and at-posting levels stay fixed, and a conversion row gets its
                                // value through the Konwersja cell.
                                switch (dgDefinicjaMA[e.Row, "SymbolAlg"].ToString())
                                {
                                    case "Analityka automatycznie uzupełniana z nagłówka dokumentu":
                                        e.Cancel = true;
                                        break;
                                    // Choosing the at-posting algorithm also trims every row past
                                    // the next one.
                                    case "Analityka uzupełniana przy księgowaniu":
                                        e.Cancel = true;
                                        try
                                        {
                                            for (int i = dgDefinicjaMA.Rows.Count - 1; i > e.Row + 1; i--)
                                                dgDefinicjaMA.Rows.Remove(i);
                                        }
                                        catch
                                        {
                                        }
                                        break;
                                    // The conversion algorithm also stops new rows being added
                                    // before it trims.
                                    case "Analityka uzupełniana z nagłówka dokumentu według tablicy konwersji":
                                        {
                                            e.Cancel = true;
                                            dgDefinicjaMA.AllowAddNew = false;

                                            try
                                            {
                                                for (int i = dgDefinicjaMA.Rows.Count - 1; i > e.Row + 1; i--)
                                                    dgDefinicjaMA.Rows.Remove(i);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        break;
                                    case "Wybrana analityka z wykazu analityk":
                                        break;
                                    case "Wybrana analityka z planu kont":
                                        break;
                                    // An empty or unknown algorithm keeps Konto closed, and a
                                    // failure reading the cell, such as a null value, cancels as
                                    // well.
                                    default:
                                        e.Cancel = true;
                                        break;
                                }
                            }
                            catch
                            {
                                e.Cancel = true;
                            }
                            break;
                        }
                    case "Konwersja":
                        {
                            try
                            {
                                // Konwersja opens only when the row uses the conversion-table
                                // algorithm; any failure reading the cell cancels.
                                if (dgDefinicjaMA[e.Row, "SymbolAlg"].ToString() != "Analityka uzupełniana z nagłówka dokumentu według tablicy konwersji")
                                    e.Cancel = true;
                            }
                            catch
                            {
                                e.Cancel = true;
                            }
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }

            }
        }

        /// <summary>
        /// Handles the lookup buttons of the Ma grid. In the Konto column the first data row picks
        /// a synthetic account from the plan of accounts, and deeper rows pick either an object
        /// from the dictionary named by the parent definition or a sub-account from the plan of
        /// accounts; in the Konwersja column a conversion table is picked. Each pick writes the
        /// value and its caption, stores a new Data on the row, then either ends the chain for a
        /// postable account or calls BeforeAddRow to open the next level.
        /// </summary>
        private void dgDefinicjaMA_CellButtonClick(object sender, RowColEventArgs e)
        {
            switch (dgDefinicjaMA.Cols[e.Col].Caption)
            {
                case "Konto":
                    {
                        if (e.Row - dgDefinicjaMA.Rows.Fixed == 0)
                        {
                            XTPKOpis syntetyka = Infra.NFK.PlanKont.CntrlPlanKont.DajUchwyt(upr, okres).SzukajXTPKOpis("", "", 0, this);

                            if (syntetyka != null)
                            {
                                // chkDUMA is enabled only when the controller's SprawdzDU check
                                // accepts the chosen account.
                                if (cntrl.SprawdzDU(syntetyka.konto))
                                    chkDUMA.Enabled = true;
                                else
                                    chkDUMA.Enabled = false;

                                // Only the leading characters of the account number are shown, as
                                // many as the number parsed from the DlSynt parameter's text; e.g.
                                // a length of 3 turns "201"+separator+"KH" into "201".
                                dgDefinicjaMA[e.Row, e.Col] = syntetyka.konto.Substring(0, int.Parse(DlSynt.tekstParam));
                                dgDefinicjaMA[e.Row, "PoziomKontoObraz"] = syntetyka.nzKonta;

                                // A postable synthetic account has no levels below it, so its Data
                                // carries only the description and definicja stays null.
                                if (syntetyka.ksiegowalny)
                                {
                                    dgDefinicjaMA.AllowAddNew = false;

                                    try
                                    {
                                        for (int i = dgDefinicjaMA.Rows.Count - 1; i > e.Row + 1; i--)
                                            dgDefinicjaMA.Rows.Remove(i);
                                    }
                                    catch
                                    {
                                    }

                                    Data d = new Data();
                                    d.konto = syntetyka;
                                    dgDefinicjaMA.Rows[e.Row].UserData = d;
                                }
                                else
                                {
                                    try
                                    {
                                        for (int i = dgDefinicjaMA.Rows.Count - 1; i > e.Row; i--)
                                            dgDefinicjaMA.Rows.Remove(i);
                                    }
                                    catch
                                    {
                                    }

                                    // A failed definition lookup leaves tpk null, and the row is
                                    // still stored with it.
                                    FKTPKDefinicjaKonta tpk = null;
                                    try
                                    {
                                        tpk = FKTPKDefinicjaKonta.DajObiekt(okres.okresO, syntetyka.konto);
                                    }
                                    catch
                                    {
                                    }

                                    Data d = new Data();
                                    d.konto = syntetyka;
                                    d.definicja = tpk;
                                    dgDefinicjaMA.Rows[e.Row].UserData = d;

                                    dgDefinicjaMA_BeforeAddRow(sender, e);
                                }

                                dgDefinicjaMA_AfterEdit(sender, e);
                            }

                            // This break ends the handler for the first row even when the search
                            // was cancelled, so the algorithm checks below apply only to deeper
                            // rows.
                            break;
                        }

                        // Deeper rows need a chosen definition first; with an empty SymbolAlg only
                        // a prompt to fill it in is shown.
                        if (dgDefinicjaMA[e.Row, "SymbolAlg"].ToString() != "")
                        {
                            // The parent definition's sySlow names the dictionary that
                            // CntrlRefleksja searches; the chosen object's key becomes the level
                            // and its short name the caption.
                            if (dgDefinicjaMA[e.Row, "SymbolAlg"].ToString() == "Wybrana analityka z wykazu analityk")
                            {
                                CntrlRefleksja cr = new CntrlRefleksja(upr, okres);

                                Data dta = dgDefinicjaMA.Rows[e.Row - 1].UserData as Data;

                                Infra.Standardy.IKlasaDziedzinowa iKl = cr.DajObiektSzukanie(dta.definicja.sySlow, this, null);

                                if (iKl != null)
                                {
                                    dgDefinicjaMA[e.Row, e.Col] = iKl.I_DajKlucz();
                                    dgDefinicjaMA[e.Row, "PoziomKontoObraz"] = (iKl as INazwaSkr).DajNazweSkr();

                                    // The account is first looked up with the plain symbol and, if
                                    // that finds nothing, with the symbol in brackets, the same
                                    // two forms used for header-filled levels.
                                    XTPKOpis df = XTPKOpis.DajObiekt(okres.okresO, dta.definicja.konto + ZnakR.tekstParam + dta.definicja.sySlow);

                                    if (df == null)
                                        df = XTPKOpis.DajObiekt(okres.okresO, dta.definicja.konto + ZnakR.tekstParam + ZnakOtw.tekstParam + dta.definicja.sySlow + ZnakZam.tekstParam);


                                    // A missing description counts as not postable, so the next
                                    // level is opened.
                                    if (df != null && df.ksiegowalny)
                                    {
                                        dgDefinicjaMA.AllowAddNew = false;

                                        try
                                        {
                                            for (int i = dgDefinicjaMA.Rows.Count - 1; i > e.Row + 1; i--)
                                                dgDefinicjaMA.Rows.Remove(i);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else
                                    {
                                        // Any failure while preparing the next level, for example
                                        // no definition under either form, switches adding off
                                        // instead of opening a row.
                                        try
                                        {
                                            try
                                            {
                                                for (int i = dgDefinicjaMA.Rows.Count - 1; i > e.Row + 1; i--)
                                                    dgDefinicjaMA.Rows.Remove(i);
                                            }
                                            catch
                                            {
                                            }

                                            // The definition lookup uses the same
                                            // plain-then-bracketed fallback as the description
                                            // above.
                                            FKTPKDefinicjaKonta tpk = FKTPKDefinicjaKonta.DajObiekt(okres.okresO, dta.definicja.konto + ZnakR.tekstParam + dta.definicja.sySlow);

                                            if (tpk == null)
                                                tpk = FKTPKDefinicjaKonta.DajObiekt(okres.okresO, dta.definicja.konto + ZnakR.tekstParam + ZnakOtw.tekstParam + dta.definicja.sySlow + ZnakZam.tekstParam);


                                            Data d = new Data();
                                            d.definicja = tpk;
                                            // The row's description is reloaded from the
                                            // definition's own account number, whichever of the
                                            // two forms matched.
                                            d.konto = XTPKOpis.DajObiekt(okres.okresO, tpk.konto);

                                            dgDefinicjaMA.Rows[e.Row].UserData = d;

                                            dgDefinicjaMA_BeforeAddRow(sender, e);
                                        }
                                        catch
                                        {
                                            dgDefinicjaMA.AllowAddNew = false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Plan-of-accounts branch, also taken for any other non-empty
                                // algorithm text.
                                XTPKOpis iKl;

                                Infra.NFK.PlanKont.CntrlPlanKont cpk = Infra.NFK.PlanKont.CntrlPlanKont.DajUchwyt(upr, okres);

                                Data dta = dgDefinicjaMA.Rows[e.Row - 1].UserData as Data;

                                // The search is narrowed to accounts beginning with the parent
                                // account followed by "%", and gets this row's offset from the
                                // first data row; e.g. the third data row passes 2.
                                iKl = cpk.SzukajXTPKOpis(dta.konto.konto + "%", "", e.Row - dgDefinicjaMA.Rows.Fixed, false, this);

                                if (iKl != null)
                                {
                                    // The chosen account is split using the separator and bracket
                                    // characters, and only its last segment is shown; e.g.
                                    // "201"+separator+"KH"+separator+"01" yields "01".
                                    string[] kontaSkladowe = XTPKOpis.Split(iKl.konto, ZnakR.tekstParam[0], ZnakOtw.tekstParam[0],
                                                                            ZnakZam.tekstParam[0], false);

                                    dgDefinicjaMA[e.Row, e.Col] = kontaSkladowe[kontaSkladowe.Length - 1];
                                    dgDefinicjaMA[e.Row, "PoziomKontoObraz"] = iKl.nzKonta;

                                    if (iKl.ksiegowalny)
                                    {
                                        dgDefinicjaMA.AllowAddNew = false;

                                        try
                                        {
                                            for (int i = dgDefinicjaMA.Rows.Count - 1; i > e.Row + 1; i--)
                                                dgDefinicjaMA.Rows.Remove(i);
                                        }
                                        catch
                                        {
                                        }

                                        Data d = new Data();
                                        d.konto = iKl;
                                        dgDefinicjaMA.Rows[e.Row].UserData = d;
                                    }
                                    else
                                    {
                                        // Unlike the first-row case, the row directly below this
                                        // one is kept before BeforeAddRow is called.
                                        try
                                        {
                                            for (int i = dgDefinicjaMA.Rows.Count - 1; i > e.Row + 1; i--)
                                                dgDefinicjaMA.Rows.Remove(i);
                                        }
                                        catch
                                        {
                                        }

                                        FKTPKDefinicjaKonta tpk = null;
                                        try
                                        {
                                            tpk = FKTPKDefinicjaKonta.DajObiekt(okres.okresO, iKl.konto);
                                        }
                                        catch
                                        {
                                        }

                                        Data d = new Data();
                                        d.konto = iKl;
                                        d.definicja = tpk;
                                        dgDefinicjaMA.Rows[e.Row].UserData = d;

                                        dgDefinicjaMA_BeforeAddRow(sender, e);
                                    }

                                    dgDefinicjaMA_AfterEdit(sender, e);
                                }
                            }
                        }

                        else
                            OknaDialogowe.AsteriskSzablon("Proszę uzupełnić definicję");

                        break;
                    }
                case "Konwersja":
                    {
                        if (dgDefinicjaMA[e.Row, "SymbolAlg"].ToString() != "")
                        {
                            // The conversion table comes from the conversion controller's search;
                            // its symbol goes into SyTabKonw and the caption marks the level as
                            // converted.
                            XTabKonwWyk tkw = Infra.XInfra.TabKonwObKonto.CntrlTabKonwObKonto.DajUchwyt(upr, okres).Szukaj(this);

                            if (tkw != null)
                            {
                                dgDefinicjaMA[e.Row, "SyTabKonw"] = tkw.syTabKonw;
                                dgDefinicjaMA[e.Row, "PoziomKontoObraz"] = "Analityka wg. konwersji";

                                Data dta = dgDefinicjaMA.Rows[e.Row - 1].UserData as Data;

                                // Only a list-type ('L') parent definition can lead to further
                                // levels; any other kind ends the chain here.
                                if (dta.definicja.rodzDefAnal == 'L')
                                {
                                    // defPK supplies the definitional account one level below the
                                    // parent account, and its Ksiegowalny flag decides whether the
                                    // chain stops.
                                    XTPKOpisSkrot xs = defPK.DajKontoDefinicyjneNastepnegoPoziomu(dta.konto.konto);

                                    if (xs.Ksiegowalny)
                                    {
                                        dgDefinicjaMA.AllowAddNew = false;

                                        try
                                        {
                                            for (int i = dgDefinicjaMA.Rows.Count - 1; i > e.Row + 1; i--)
                                                dgDefinicjaMA.Rows.Remove(i);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            try
                                            {
                                                for (int i = dgDefinicjaMA.Rows.Count - 1; i > e.Row + 1; i--)
                                                    dgDefinicjaMA.Rows.Remove(i);
                                            }
                                            catch
                                            {
                                            }

                                            // For a further level the definition is built in
                                            // memory, not loaded: it has kind 'L', list mode '1',
                                            // the dictionary symbol of the level after xs and xs's
                                            // account number, so the next row can read its parent
                                            // from it; any failure switches adding off.
                                            XTPKOpisSkrot tpk = defPK.DajKontoDefinicyjneNastepnegoPoziomu(xs.Konto);

                                            FKTPKDefinicjaKonta tpkd = new FKTPKDefinicjaKonta
                                            {
                                                okresO = okres.okresO,
                                                rodzDefAnal = 'L',
                                                rodzAktWgListy = '1',
                                                sySlow = tpk.SySlow,
                                                konto = xs.Konto
                                            };

                                            Data d = new Data();
                                            d.definicja = tpkd;
                                            d.konto = XTPKOpis.DajObiekt(okres.okresO, xs.Konto);
                                            dgDefinicjaMA.Rows[e.Row].UserData = d;

                                            dgDefinicjaMA_BeforeAddRow(sender, e);
                                        }
                                        catch
                                        {
                                            dgDefinicjaMA.AllowAddNew = false;
                                        }
                                    }
                                }
                                else
                                {
                                    // A non-list parent ends the chain: adding is switched off and
                                    // nothing past the next row is kept.
                                    dgDefinicjaMA.AllowAddNew = false;

                                    try
                                    {
                                        for (int i = dgDefinicjaMA.Rows.Count - 1; i > e.Row + 1; i--)
                                            dgDefinicjaMA.Rows.Remove(i);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }

                        else
                            OknaDialogowe.AsteriskSzablon("Proszę uzupełnić definicję");

                        break;
                    }
                default:
                    break;
            }
        }
    }
}
