/*
 * Drives the dialog that sets up and produces the receivables and payables ageing report. On load
 * it reads the stored default parameters into `parametryTab` and fills the combos and the
 * settlement-type tree, then shows those parameters. Parameter edits are written back through
 * `UstawParametr` under their parameter symbols. `OdswiezGrid` turns the panel selections into
 * `parametry` and, when a refresh is forced, builds the `ds` dataset through `cntrl` behind a
 * progress dialog. `EksportujDoExcela` runs that refresh and then writes `ds` to a file. The
 * chosen sort is kept in three fields that `OdswiezGrid` and the panel refresh read.
 */
using C1.Win.C1TrueDBGrid;
using Infra.Formy;
using Infra.NFK.Pisma;
using Infra.NFK.Rozrachunki.Kartoteki;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow
{
    /// <summary>
    /// Formularz wydruku Wiekowanie rozrachunków
    /// </summary>
    public partial class FrmWiekowanieRozrachunkow : Form
    {
        /// <summary>
        /// Odświeża panel parametrow. Uzupelnia lementy wzgledem wartosci parametrow.
        /// </summary>
        private void OdswiezPanelParametrow()
        {
            // Copies every value from `parametry` into the controls. The date mode decides which
            // pair of range controls is shown: the period combos for `RokMiesiac`, the date
            // editors for any other mode.
            cmbRodzajDat.SelectedItem = parametry.RodzajDat;

            if (parametry.StatusDokumentow != null)
            {
                ObjectBindingList<StatusDokumentowEnum> dostepneStatusyDoWyboru = (ObjectBindingList<StatusDokumentowEnum>)cmbStatusDokumentow.DataSource.DataSource;
                // Only stored statuses that the combo actually lists get checked. Any stored
                // status that is not in the combo's data source is dropped from the selection.
                cmbStatusDokumentow._CheckedItems = parametry.StatusDokumentow.Where(status => dostepneStatusyDoWyboru.Contains(status)).Cast<object>().ToArray();
            }
            else
            {
                cmbStatusDokumentow._CheckedItems = new object[] { };
            }

            if (parametry.StanNaDzien.HasValue)
            {
                ideStanNaDzien.Value = parametry.StanNaDzien.Value;
            }
            else
            {
                // A missing date is shown as an empty editor rather than as a default date.
                ideStanNaDzien.ValueIsDbNull = true;
            }

            bool ukryjZakresOkresow = parametry.RodzajDat == RodzajDatRozrEnum.RokMiesiac;
            ideZakresOd.Visible = !ukryjZakresOkresow;
            ideZakresOd.Enabled = !ukryjZakresOkresow;

            ideZakresDo.Visible = !ukryjZakresOkresow;
            ideZakresDo.Visible = !ukryjZakresOkresow;

            cmbOkresOd.Visible = ukryjZakresOkresow;
            cmbOkresOd.Enabled = ukryjZakresOkresow;
            cmbOkresDo.Visible = ukryjZakresOkresow;
            cmbOkresDo.Enabled = ukryjZakresOkresow;

            if (parametry.RodzajDat == RodzajDatRozrEnum.RokMiesiac)
            {
                if (parametry.RokMiesiacOd.HasValue)
                {
                    // Finds the first period row whose year and month match the stored value and
                    // selects it. If no row matches, the combo's current selection is left as it
                    // is.
                    for (int iOkres = 0; iOkres < bdsOkresyMcOd.Count; iOkres++)
                    {
                        Infra.Typy.RokMiesiac rokMiesiac = parametry.RokMiesiacOd.Value;
                        DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow okresSprRow = (DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow)((DataRowView)(bdsOkresyMcOd[iOkres])).Row;
                        if (okresSprRow.Rok == rokMiesiac.Rok && okresSprRow.Mies == rokMiesiac.Miesiac)
                        {
                            cmbOkresOd.SelectedIndex = iOkres;
                            break;
                        }
                    }
                }
                if (parametry.RokMiesiacDo.HasValue)
                {
                    for (int iOkres = 0; iOkres < bdsOkresyMcDo.Count; iOkres++)
                    {
                        Infra.Typy.RokMiesiac rokMiesiac = parametry.RokMiesiacDo.Value;
                        DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow okresSprRow = (DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow)((DataRowView)(bdsOkresyMcDo[iOkres])).Row;
                        if (okresSprRow.Rok == rokMiesiac.Rok && okresSprRow.Mies == rokMiesiac.Miesiac)
                        {
                            cmbOkresDo.SelectedIndex = iOkres;
                            break;
                        }
                    }
                }
            }
            else
            {
                if (parametry.OkresOd.HasValue)
                {
                    ideZakresOd.Value = parametry.OkresOd.Value;
                }
                else
                {
                    ideZakresOd.ValueIsDbNull = true;
                }
                if (parametry.OkresDo.HasValue)
                {
                    ideZakresDo.Value = parametry.OkresDo.Value;
                }
                else
                {
                    ideZakresDo.ValueIsDbNull = true;
                }
            }

            cmbSelekcjaDanych.SelectedItem = parametry.WzorzecSelekcji;

            // The description label shows the sort description only when a sort definition string
            // is set. An empty or null definition shows "(brak)".
            if (!String.IsNullOrEmpty(zastosowaneUporzadkowanieDefinicja))
            {
                lblUporzadkowanie.Text = zastosowaneUporzadkowanieOpis;
            }
            else
            {
                lblUporzadkowanie.Text = "(brak)";
            }
        }


        /// <summary>
        /// Pokazuje zestaw parametrów na zakładce
        /// </summary>
        private void PokazDaneDlaZakladki()
        {
            // Remembers whether drawing was already suspended. This lets a call nested inside
            // another suspension leave resuming to the outer caller instead of redrawing too
            // early.
            bool czyPrzedtem = redrawManager.IsDrawingSuspended(toolStripContainer1);
            redrawManager.SuspendDrawing(toolStripContainer1);
            try
            {
                blokadaZmianyWzorzecDziennikaCmb = true;
                blokadaZmianyWzorzecDziennikaCmb = false;

                // Applies the whole `parametryTab` set to the form. This is the step that actually
                // loads the stored defaults into the controls.
                UstawParametry(parametryTab, false, false);
            }
            finally
            {
                if (!czyPrzedtem) redrawManager.ResumeDrawing(toolStripContainer1);
            }
        }



        /// <summary>
        /// Zaznacza w comboboksie na zakładce parametrów tę pozycję, która ma kod wskazany w drugim paramterze
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="kodDoZaznaczenia">Jeżeli podany kod'owi w comboboksie jest różny od null lub string.Empty to zaznacz pozycję w comboboksie o wskazanym kodzie. Pusty kod oznacza puste zaznaczenie w cmb</param>
        private void ZaznaczDaneInfraC1Cmb(InfraC1Combo cmb, string kodDoZaznaczenia)
        {
            // A null or empty code clears the selection by setting the index to -1. Any other code
            // is selected by value, and validation errors are cleared in both cases.
            if (!String.IsNullOrEmpty(kodDoZaznaczenia))
            {
                cmb.SelectedValue = kodDoZaznaczenia;
            }
            else
            {
                cmb.SelectedIndex = -1;
            }
            cmb._ClearErrors();
        }


        /// <summary>
        /// Odświeża waluty, w jakich można wyświetlić sumy
        /// </summary>
        private void OdswiezWaluty()
        {
            //'waluta dla sum kwotywych'
            ObjectBindingList<KodOpis> dostepneWaluty = new ObjectBindingList<KodOpis>(Infra.XInfra.XWykazWalut.DajWalutyWykorzystaneWRDekretach());

            // This entry has a null code. `OdswiezGrid` and `EksportujDoExcela` later read a null
            // `Kod` as "use the converted currency".
            KodOpis walutaPrzeliczeniowa = new KodOpis(null, "PLN - przeliczeniowe");

            //szukamy pozycji "PLN", jezeli została odnaleziona to wstawiamy zawsze przed nią (pozycja "PLN - przeliczeniowe" będzie poprzedzać "PLN")
            int indeksPLN = dostepneWaluty.FirstIndexOf(w => String.Equals(w.Kod, "PLN", StringComparison.CurrentCultureIgnoreCase));
            // If no PLN entry is found and the search gives -1, the entry is inserted at index 0.
            // If PLN is at index 3, for example, the entry goes to index 4, directly after PLN.
            indeksPLN = Math.Max(indeksPLN, -1);
            dostepneWaluty.Insert(indeksPLN + 1, walutaPrzeliczeniowa);

            bdsWaluta.DataSource = dostepneWaluty;
        }


        /// <summary>
        /// Odświeża liste dostępnych wzorców wydruków
        /// </summary>
        private void OdswiezWzorceWydrukow()
        {
            //zapamietujemy aktualnie wybrany wzorzec wydruku
            string wybranyWzorzecWydruku = cmbWzorzecKartoteki.Text;

            //pobieramy wzorce wydruków
            dsWzorce.Clear();
            // The template dataset is filled by two calls, one with `true` and one with `false`,
            // both restricted to "WIEKOWANIE" templates.
            cZarzadzanie.DajWzorceWydrukowRozr(dsWzorce, true, new[] { "WIEKOWANIE" });
            cZarzadzanie.DajWzorceWydrukowRozr(dsWzorce, false, new[] { "WIEKOWANIE" });

            // Reselects the template that was shown before the reload, passing its display text as
            // the value to select. If the text was empty, the selection is cleared.
            ZaznaczDaneInfraC1Cmb(cmbWzorzecKartoteki, wybranyWzorzecWydruku);
        }


        /// <summary>
        /// Odświeża grid, jeżeli wymusOdswiezenieDanych to wymuszone jest pobranie danych z bazy danych
        /// </summary>
        /// <param name="wymusOdswiezenieDanych"></param>
        private bool OdswiezGrid(bool wymusOdswiezenieDanych)
        {
            // Returns true only when the grid is flagged as shown, a refresh is forced and the
            // progress dialog does not end with Abort. In every other case it returns false.
            bool wyslanoPrzebieg = false;
            if (gridPokazany)
            {
                //przepisuje parametry wyboru kont do obiektu PhPlanWyborKont
                DSWybKont dsWybKont = ucWyborKontPanel1.WybraneKonta;

                // Each selection table is copied into an array sized to its row count. A single
                // counter is reset to 0 before each of the three copy loops.
                FKWyborKontDef[] wyborKontDef = new FKWyborKontDef[dsWybKont.FKWyborKontDef.Count];
                Int32 aktualnyIndeksKont = 0;
                foreach (Infra.NFK.ZarzadzanieRaportami.DSWybKont.FKWyborKontDefRow row in dsWybKont.FKWyborKontDef)
                {
                    wyborKontDef[aktualnyIndeksKont] = FKWyborKontDef.DataRow2FKWyborKontDef(row);
                    aktualnyIndeksKont++;
                }
                parametry.WyborKontWprowadzanyDefinicja = wyborKontDef;

                //przepisuje parametry wyboru dokumentów do obiektu PhPlanWyborDok
                FKWyborDokDef[] wyborDokDef = new FKWyborDokDef[dsWybDok.FKWyborDokDef.Count];
                aktualnyIndeksKont = 0;
                foreach (Infra.NFK.ZarzadzanieRaportami.DSWybDok.FKWyborDokDefRow row in dsWybDok.FKWyborDokDef)
                {
                    wyborDokDef[aktualnyIndeksKont] = FKWyborDokDef.DataRow2FKWyborDokDef(row);
                    aktualnyIndeksKont++;
                }
                parametry.WyborDokWprowadzanyDefinicja = wyborDokDef;

                //przepisuje parametry wyboru obcych ewidencji do obiektu PhPlanWyborObcEwid
                FKWyborObEwDef[] wyborObEwDef = new FKWyborObEwDef[dsWybObEw.FKWyborObEwDef.Count];
                aktualnyIndeksKont = 0;
                foreach (Infra.NFK.ZarzadzanieRaportami.DSWyborObEw.FKWyborObEwDefRow row in dsWybObEw.FKWyborObEwDef)
                {
                    wyborObEwDef[aktualnyIndeksKont] = FKWyborObEwDef.DataRow2FKWyborObEwDef(row);
                    aktualnyIndeksKont++;
                }
                parametry.WyborObEwWprowadzanyDefinicja = wyborObEwDef;

                //obiekt sortowania nie jest przekazywany przez parametry - jeżeli metoda sortowania jest ustawiona, to ustaw ją na "wprowadzany"
                if (parametry.DajUporzadkowanieMetoda(RodzajRozrUporzadkowanieParametry) != null)
                    parametry.UstawUporzadkowanieMetoda(RodzajRozrUporzadkowanieParametry, UporzadkowanieMetodaEnum.Wprowadzany);
                parametry.UstawUporzadkowanieWprowadzanyDefinicja(RodzajRozrUporzadkowanieParametry, zastosowaneUporzadkowanieDefinicja);
                string syWalRozl;
                bool czyWalutaPrzeliczeniowa;

                string wzorzecSymbol;
                bool wzorzecPrywatny;
                // Needs a selected template in `cmbWzorzecKartoteki`; `WalidacjaDanych` checks for
                // one.
                DajWybranyWzorzecPrezentacji(out wzorzecSymbol, out wzorzecPrywatny);

                // A null currency code comes from the "PLN - przeliczeniowe" entry built in
                // `OdswiezWaluty`.
                syWalRozl = ((KodOpis)bdsWaluta.Current).Kod;
                czyWalutaPrzeliczeniowa = (syWalRozl == null);

                string[] rodzajeRozrach = WybraneRodzajeRozrach;

                DateTime wiekowanieNaDzien = ideWiekowanieNaDzien.Value;

                //W DANYM PODZIALIE PRZEBIEGI NA OKRESY STALE, DLATEGO POBIERAM TE PARAMETRY RAZ
                PodzialNaOkresyWiekowaniaEnum podzial = (PodzialNaOkresyWiekowaniaEnum)cmbPodzialNaOkresy.SelectedItem;
                WiekowanieOdDo[] okresyNieterminowe = ucPodzialNaOkresyPrzeterminowane.DaneWprowadzone;
                WiekowanieOdDo[] okresyTerminowe = ucPodzialNaOkresyWTerminie.DaneWprowadzone;


                // A new empty dataset replaces the previous one on every call, even when no
                // refresh is forced.
                ds = new DSWiekowanieRozrachunkow();

                //ZASILENIE DATASETU DANYMI MOZE ZAJĄĆ CHWILĘ, DLATEGO WSTAWIONY JEST DIALOG POSTĘPU ZE STYLEM MARQUEE
                //w momencie ponownego uruchomienia raportu dataset jest zerowany i uzupelniany danymi z tablicy danych
                if (wymusOdswiezenieDanych)
                {
                    using (RaportPostepuDialog rpd = new RaportPostepuDialog())
                    {
                        rpd.InformacjaFormat = "Pobieranie danych, proszę czekać...";
                        rpd.Text = "Wiekowanie rozrachunków";
                        rpd.InformacjaPoczatkowa = "Pobieranie danych, proszę czekać...";
                        rpd.StylPaskaPostepu = ProgressBarStyle.Marquee;
                        rpd.MoznaAnulowac = false;

                        // The steps must run in this order. The dynamic columns must exist in `ds`
                        // before step 3 fills them, and step 3 reads the rows that step 2 loaded
                        // into `tablicaDanych`.
                        rpd.Logika = delegate (IRaportPostepu reporter)
                        {
                            DSKartotekiRozr tablicaDanych = new DSKartotekiRozr();


                            //1. TWORZY KOLUMNY DYNAMICZNE (NIE WYPEŁNIONE DANYMI)
                            cntrl.UtworzKolumnyFunkcji(ds, podzial, okresyNieterminowe, okresyTerminowe);

                            cntrl.UtworzKolumnyWiekowaniaWgWzorca(wzorzecSymbol, wzorzecPrywatny, ds, podzial, okresyNieterminowe, okresyTerminowe);


                            //2. WYPELNIA TABLICE DANYMI POSORTOWANYMI WG PROSTEGO UPORZADKOWANIA 

                            cntrl.DajDaneWiekowanieRozrachunkow(parametry, syWalRozl, rodzajeRozrach, tablicaDanych);


                            //3. UZUPELNIA KOLUMNY DANE DANYMI Z TABLICY DANYCH, ALE JUŻ POD KĄTEM WIEKOWANIA
                            cntrl.OdswiezWartosciZDanych(parametry, zastosowaneUporzadkowanieDefinicja, wiekowanieNaDzien, podzial, okresyNieterminowe, okresyTerminowe, tablicaDanych, this.ds, czyWalutaPrzeliczeniowa, true);

                            return null;
                        };

                        rpd.ShowDialog(this.FindForm());

                        // Abort is treated as failure: the error held in `rpd.Blad` is shown, and
                        // `wyslanoPrzebieg` stays false.
                        if (rpd.DialogResult == DialogResult.Abort)
                        {
                            OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", rpd.Blad);
                        }
                        else
                        {
                            wyslanoPrzebieg = true;
                        }
                    }
                }
            }

            return wyslanoPrzebieg;
        }


        /// <summary>
        /// Daje komplement słowa opisującego rodzaj dokumentu/status
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private string DajOpisDlaStatusuDokumentu(StatusDokumentowEnum status)
        {
            // Statuses are shown in pairs under one label: booked and booked in a closed month,
            // and balanced whether approved or not. Any other value gives an empty string.
            string opis = string.Empty;

            switch (status)
            {
                case StatusDokumentowEnum.Zaksiegowany:
                    opis = "Zaksięgowane";
                    break;
                case StatusDokumentowEnum.ZaksiegowanyMcZamkniety:
                    opis = "Zaksięgowane";
                    break;
                case StatusDokumentowEnum.ZbilansowanyNiezatwierdzony:
                    opis = "Robocze zbilansowane";
                    break;
                case StatusDokumentowEnum.ZbilansowanyZatwierdzony:
                    opis = "Robocze zbilansowane";
                    break;
                case StatusDokumentowEnum.Niezbilansowany:
                    opis = "Robocze niezbilansowane";
                    break;
                default:
                    break;
            }

            return opis;
        }


        /// <summary>
        /// Wyszukuje kontrolki w panelu będące w stanie visible
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="widoczne"></param>
        private void ZnajdzWidoczne(System.Windows.Forms.Panel panel, List<Control> widoczne)
        {
            // Only the panel's direct child controls are checked. Controls nested inside them are
            // not searched.
            foreach (Control ctrl in panel.Controls)
            {
                if (ctrl.Visible)
                    widoczne.Add(ctrl);
            }
        }


        /// <summary>
        /// Odświeża zakładę Rodzaje rozrachunków
        /// </summary>
        private void OdswiezRodzRozrach()
        {
            DSWyborRDekret dsWyborRDekret = new DSWyborRDekret();
            // Loads all settlement types for `okres.okresO` and hangs each one under the root node
            // whose key matches its `RozrachTran` code.
            FKRozrachTran.DajWszystko(okres.okresO, dsWyborRDekret);

            foreach (DSWyborRDekret.FKRozrachTranRow rozr in dsWyborRDekret.FKRozrachTran.Rows)
            {
                TreeNode nodeRozr = new TreeNode(rozr.SyRozrachTran + " - " + rozr.NzRozrachTran);
                // The tag keeps the bare symbol, while the node text shows the symbol and the name
                // together.
                nodeRozr.Tag = rozr.SyRozrachTran;

                switch (rozr.RozrachTran)
                {
                    case "N":
                        this.trvRodzRozr.Nodes["nodeN"].Nodes.Add(nodeRozr);
                        break;
                    case "Z":
                        this.trvRodzRozr.Nodes["nodeZ"].Nodes.Add(nodeRozr);
                        break;
                    case "R":
                        this.trvRodzRozr.Nodes["nodeR"].Nodes.Add(nodeRozr);
                        break;
                    case "K":
                        this.trvRodzRozr.Nodes["nodeK"].Nodes.Add(nodeRozr);
                        break;
                    // Types whose code is not N, Z, R or K are not added to the tree.
                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Zaznacza wszystkie rodzaje rozrachunków
        /// </summary>
        private void ZaznaczWszystkieRodzRozr()
        {
            // Only the root nodes of the tree are iterated and checked here.
            foreach (var item in trvRodzRozr.Nodes)
            {
                ((TreeNode)item).Checked = true;
            }

            OdswiezOpisRodzajRozrach();
        }


        /// <summary>
        /// Odświeża opis rodzaji rozrachunków
        /// </summary>
        private void OdswiezOpisRodzajRozrach()
        {
            string[] wybraneRodzaje = WybraneRodzajeRozrach;

            if (wybraneRodzaje == null || wybraneRodzaje.Length == 0)
            {
                // With no types selected, or a null list, the label shows "(brak)". Otherwise it
                // lists the symbols separated by commas.
                lblRodzRozr.Text = "(brak)";
            }
            else
            {
                lblRodzRozr.Text = String.Join(",", wybraneRodzaje);
            }
        }


        /// <summary>
        /// Waliduje poprawność danych wprowadzonych w formularzu
        /// </summary>
        private bool WalidacjaDanych()
        {
            // The checks run in order: currency, ageing date, template. The first failing check
            // shows its message and returns false.
            if (cmbWalutaRozliczeniowa.SelectedIndex < 0)
            {
                System.Windows.Forms.MessageBox.Show("Proszę wybrać walutę");
                return false;
            }

            if (ideWiekowanieNaDzien.ValueIsDbNull)
            {
                System.Windows.Forms.MessageBox.Show("Proszę wybrać datę wiekowania");
                return false;
            }

            if (cmbWzorzecKartoteki.SelectedValue == null)
            {
                System.Windows.Forms.MessageBox.Show("Proszę wybrać wzorzec");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Eksport do Excela
        /// </summary>
        private void EksportujDoExcela()
        {
            // Proposes a default file name, then does nothing unless the user confirms the save
            // dialog.
            dlgZapiszExcel.FileName = "Wiekowanie.xls";
            DialogResult blad = this.dlgZapiszExcel.ShowDialog(this);
            if (blad == DialogResult.OK)
            {
                // The flag is set before the call because `OdswiezGrid` skips all work while
                // `gridPokazany` is false. The call is forced so that `ds` is rebuilt from the
                // database.
                gridPokazany = true;
                if (!OdswiezGrid(true))
                {
                    MessageBox.Show("Eksport do Excela przerwany", "Błąd", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                //parametry niezbędne przekazania do funkcji zapisujące do pliku
                string syWalRozl;
                bool czyWalutaPrzeliczeniowa;

                // Currency, settlement types and ageing date are read again here for the export
                // call, in the same way as in `OdswiezGrid`.
                syWalRozl = ((KodOpis)bdsWaluta.Current).Kod;
                czyWalutaPrzeliczeniowa = (syWalRozl == null);

                string[] rodzajeRozrach = WybraneRodzajeRozrach;

                DateTime wiekowanieNaDzien = ideWiekowanieNaDzien.Value;

                using (RaportPostepuDialog rpd = new RaportPostepuDialog())
                {
                    rpd.Text = "Eksport do Excela";
                    rpd.InformacjaPoczatkowa = "Eksport do Excela, proszę czekać...";
                    rpd.MoznaAnulowac = false;

                    rpd.Logika = delegate (IRaportPostepu reporter)
                    {
                        // Writes the freshly built `ds` together with both parameter sets to the
                        // chosen file, reporting progress through `reporter`.
                        cntrl.ZapiszDoExcela(dlgZapiszExcel.FileName, parametry, parametryTab, syWalRozl, czyWalutaPrzeliczeniowa, wiekowanieNaDzien, rodzajeRozrach, ds, reporter);

                        return null;
                    };
                    DialogResult buildDialog;
                    buildDialog=rpd.ShowDialog(this);

                    if (buildDialog == DialogResult.Abort)
                    {
                        OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie eksportu danych do Excela", rpd.Blad);
                        return;
                    }
                    // When Excel is detected, the file is opened. If starting it throws, the code
                    // falls back to the same success message shown when Excel is not installed.
                    if (Excel.Narzedzia.CzyExcelZainstalowany())
                    {
                        try
                        {
                            System.Diagnostics.Process.Start(dlgZapiszExcel.FileName);
                        }
                        catch
                        {
                            System.Windows.Forms.MessageBox.Show("Eksport danych do Excela zakończony sukcesem", "Eksport danych", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        }
                    }
                    else
                        System.Windows.Forms.MessageBox.Show("Eksport danych do Excela zakończony sukcesem", "Eksport danych", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                }
            }
        }


        /// <summary>
        /// Daje kolumny do sortowania
        /// </summary>
        /// <returns></returns>
        private KolumnaSortowania[] DajKolumnyDoSortowania()
        {
            // The sortable columns depend on the presentation template selected at the moment of
            // the call.
            string wzorzecSymbol;
            bool wzorzecPrywatny;
            DajWybranyWzorzecPrezentacji(out wzorzecSymbol, out wzorzecPrywatny);
            return cntrl.DajKolumnyWzorcaJakoKolumnySort(wzorzecSymbol, wzorzecPrywatny);
        }


        /// <summary>
        /// Daje informacje o wybranym wzorcu prezentacji 
        /// </summary>
        private void DajWybranyWzorzecPrezentacji(out string symbolWzorca, out bool prywatny)
        {
            // The selected value is split on '|'. The first part marks a private template when it
            // equals "P", and the second part is the symbol. For example, "P|ABC" gives `prywatny`
            // = true and `symbolWzorca` = "ABC"; any other first part gives false.
            string[] infoWzorzecWybrany = cmbWzorzecKartoteki.SelectedValue.ToString().Split('|');
            prywatny = infoWzorzecWybrany[0] == "P";
            symbolWzorca = infoWzorzecWybrany[1];
        }


        /// <summary>
        /// Ustawia uporządkowanie z gridu zlozonego
        /// </summary>
        /// <param name="lpUporzadkowania"></param>
        /// <param name="symbolPrywatny"></param>
        private void ZastosujUporzadkowanie(int lpUporzadkowania, bool symbolPrywatny)
        {
            //pobiera sortowanie wprowadzone z gridu złożonego
            XRaportySort uporzadkowanieOdczytane = cZarzadzanie.DajUporzadkowanie(funkcja.Kod + "/WIEKOWANIE", lpUporzadkowania, symbolPrywatny);
            // A stored sort is read under the key `funkcja.Kod` + "/WIEKOWANIE". When none exists,
            // an empty sort is applied instead.
            if (uporzadkowanieOdczytane != null)
            {
                string sortString = uporzadkowanieOdczytane.keySortZlozony;
                string wzorzecSymbol;
                bool wzorzecPrywatny;
                DajWybranyWzorzecPrezentacji(out wzorzecSymbol, out wzorzecPrywatny);
                // If the stored string passes the template check, it is kept together with its
                // stored description and definition object. Otherwise the string, as adjusted by
                // the check through `ref`, is applied by the string overload.
                if (cntrl.SprawdzIPoprawSortStringWgWzorcaPrezentacji(wzorzecSymbol, wzorzecPrywatny, ref sortString))
                {
                    this.zastosowaneUporzadkowanieDefinicja = sortString;
                    this.zastosowaneUporzadkowanieOpis = uporzadkowanieOdczytane.keyPrezentacja;
                    this.zastosowanaDefinicjaUporzadkownia = uporzadkowanieOdczytane;
                }
                else
                    ZastosujUporzadkowanie(sortString);
            }
            else
            {
                ZastosujUporzadkowanie(string.Empty);
            }
        }


        /// <summary>
        /// Ustawia na gridzie podane uporządkowanie
        /// </summary>
        /// <param name="sortString"></param>
        private void ZastosujUporzadkowanie(string sortString)
        {
            // Adjusts the string to the selected template, applies it to the binding source, and
            // rebuilds the description from the sort columns. The stored definition object is
            // cleared because this sort does not come from a saved record.
            string wzorzecSymbol;
            bool wzorzecPrywatny;
            DajWybranyWzorzecPrezentacji(out wzorzecSymbol, out wzorzecPrywatny);
            cntrl.SprawdzIPoprawSortStringWgWzorcaPrezentacji(wzorzecSymbol, wzorzecPrywatny, ref sortString);

            KolumnaSortowania[] kolumnySort = DajKolumnyDoSortowania();
            SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(sortString, kolumnySort);
            this.zastosowaneUporzadkowanieDefinicja = sortString;
            this.zastosowaneUporzadkowanieOpis = SortZlozonyNarzedzia.DajSortStringPrezentacja(kolumnySort);
            this.zastosowanaDefinicjaUporzadkownia = null;
        }


        /// <summary>
        /// Załadowanie formularza
        /// </summary>
        private void FrmWiekowanieRozrachunkow_Load(object sender, EventArgs e)
        {

            // Fills the placeholders in the form title with the function code and description and
            // the two period dates.
            this.Text = string.Format(this.Text, funkcja.Kod + " " + funkcja.Opis, okres.dataOd.ToShortDateString(), okres.dataDo.ToShortDateString());

            parametryTab = cZarzadzanie.DajWartosciDomyslneRozrOper(funkcjaKartotekiRozr);

            // Parameter "400Rozr01" is always overwritten with all three settlement states joined
            // by '|'. If it is not present in the loaded data, a template is created for it and
            // appended to a copy of the array one element longer.
            FKWartDomyslnePar statusRozliczenia = parametryTab.FirstOrDefault(p => p.wDomSymbPar == "400Rozr01");
            bool czyParametrBylWDanych = true;
            if (statusRozliczenia == null)
            {
                statusRozliczenia = cZarzadzanie.DajSzablonParametruDoZapisu("400Rozr01", funkcja.Kod, true, parametryTab);
                czyParametrBylWDanych = false;
            }
            StatusRozliczeniaEnum[] domyslnyStatusRozliczenia = new[] { StatusRozliczeniaEnum.Nierozliczone, StatusRozliczeniaEnum.RozliczoneCzesciowo, StatusRozliczeniaEnum.Rozliczone };
            statusRozliczenia.wDomWartPar = String.Join("|", domyslnyStatusRozliczenia.Select(status => StatusRozliczeniaEnumRozszerzenia.DajKod(status)).ToArray());

            if (!czyParametrBylWDanych)
            {
                FKWartDomyslnePar[] nowytab = new FKWartDomyslnePar[parametryTab.Length + 1];
                Array.Copy(parametryTab, nowytab, parametryTab.Length);
                nowytab[nowytab.Length - 1] = statusRozliczenia;
                parametryTab = nowytab;
            }

            // The period rows must be loaded before the period combos are rebound. The combos are
            // made visible, rebound and opened and closed once each.
            cZarzadzanie.DajOkresySprawDlaWartosciDomyslnychRozr(dsWartDomyslne.FKOkresySprawozdawcze, false);

            cmbOkresOd.Visible = true;
            cmbOkresOd.Rebind(true);
            cmbOkresOd.DroppedDown = true;
            cmbOkresOd.DroppedDown = false;

            cmbOkresDo.Visible = true;
            cmbOkresDo.Rebind(true);
            cmbOkresDo.DroppedDown = true;
            cmbOkresDo.DroppedDown = false;

            cZarzadzanie.DajWyborObEwPytania(dsWybObEw);
            // The currency, template and settlement-type lists are filled before
            // `PokazDaneDlaZakladki` applies the stored parameters to the controls.
            OdswiezWaluty();
            OdswiezWzorceWydrukow();

            OdswiezRodzRozrach();
            ZaznaczWszystkieRodzRozr();

            PokazDaneDlaZakladki();

            // The ageing date and the period split are set after the parameters are applied, so
            // these two always start at today's date and the first split option.
            ideWiekowanieNaDzien.Value = DateTime.Today;
            cmbPodzialNaOkresy.SelectedIndex = 0;

            // The form becomes visible only once every step above has finished.
            this.Opacity = 1;
        }


        /// <summary>
        /// Formatuje pozycje listy w combo statusów dokumentów - wyświetla opis statusu
        /// </summary>
        private void cmbStatusDokumentow__FormatLista(object sender, ListControlConvertEventArgs e)
        {
            // Each list item is a `StatusDokumentowEnum`, and its display text comes from
            // `DajOpisDlaStatusuDokumentu`.
            StatusDokumentowEnum status = (StatusDokumentowEnum)e.ListItem;
            e.Value = DajOpisDlaStatusuDokumentu(status);
        }
        private void cmbStatusDokumentow__FormatWybor(object sender, ListControlConvertEventArgs e)
        {
            // The closed combo shows the labels of all checked statuses joined with a comma and a
            // space.
            string[] opisy = cmbStatusDokumentow._CheckedItems.Cast<StatusDokumentowEnum>().Select(status => DajOpisDlaStatusuDokumentu(status)).ToArray();
            e.Value = String.Join(", ", opisy);
        }

        /// <summary>
        /// Gdy zmieni to wartości (ale gdy rozwinięte nie reaguje)zapisuje ustawienia "w zapasie" - zapisuje je do lokalnych zmiennych
        /// </summary>
        private void cmbStatusDokumentow_ValueChanged(object sender, EventArgs e)
        {
            // Changes made while the list is dropping down are ignored. The value is saved only
            // when the event fires at other times.
            if (cmbStatusDokumentow.DroppingDown)
                return;
            FKWartDomyslnePar statusDok = cZarzadzanie.DajSzablonParametruDoZapisu("300Rozr01", funkcjaKartotekiRozr, true, parametryTab);

            //ze statusu dokumentu wybranego w comboboksie (nie label!) generuje statusy definiujące jaki status mają mieć dokumenty które będą ciągnięte do wydruku
            IEnumerable<StatusDokumentowEnum> wybraneStatusyDokumentow = cmbStatusDokumentow._CheckedItems.Cast<StatusDokumentowEnum>();
            // Each checked status is expanded into the pair that shares its label. For example,
            // checking `Zaksiegowany` and `Niezbilansowany` stores the codes of `Zaksiegowany`,
            // `ZaksiegowanyMcZamkniety` and `Niezbilansowany`, joined with '|', under "300Rozr01".
            List<StatusDokumentowEnum> statusyZbiorcze = new List<StatusDokumentowEnum>();
            if (wybraneStatusyDokumentow.Contains(StatusDokumentowEnum.Zaksiegowany))
            {
                statusyZbiorcze.Add(StatusDokumentowEnum.Zaksiegowany);
                statusyZbiorcze.Add(StatusDokumentowEnum.ZaksiegowanyMcZamkniety);
            }
            if (wybraneStatusyDokumentow.Contains(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony))
            {
                statusyZbiorcze.Add(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony);
                statusyZbiorcze.Add(StatusDokumentowEnum.ZbilansowanyZatwierdzony);
            }
            if (wybraneStatusyDokumentow.Contains(StatusDokumentowEnum.Niezbilansowany))
            {
                statusyZbiorcze.Add(StatusDokumentowEnum.Niezbilansowany);
            }
            statusDok.wDomWartPar = String.Join("|", statusyZbiorcze.Select(status => status.DajKod()).ToArray());

            UstawParametr(statusDok, false, false);
        }


        /// <summary>
        /// Obsługuje zmianę wybranego wzorca wydruku
        /// </summary>
        private void cmbWzorzecKartoteki_SelectedValueChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Zapisuje wybrany wzorzec selekcji danych
        /// </summary>
        private void cmbSelekcjaDanych_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saves the code of the selected selection template into parameter "220Rozr01" and
            // applies it through `UstawParametr`.
            WzorzecSelekcjiRozrEnum wzorzecSelekcjiDanych = (WzorzecSelekcjiRozrEnum)cmbSelekcjaDanych.SelectedItem;

            FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("220Rozr01", funkcjaKartotekiRozr, true, parametryTab);
            par.wDomWartPar = wzorzecSelekcjiDanych.DajKod();

            UstawParametr(par, false, false);
        }

        /// <summary>
        /// Saves the "as of" date into parameter "210Rozr01". An empty editor stores an empty
        /// string. A date is stored with its time part zeroed and formatted in the invariant
        /// culture, so the saved text does not depend on the user's regional settings.
        /// </summary>
        private void ideStanNaDzien_ValueChanged(object sender, EventArgs e)
        {
            
            FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("210Rozr01", funkcjaKartotekiRozr, true, parametryTab);
            string v = "";
            if(!this.ideStanNaDzien.ValueIsDbNull)
                v= ideStanNaDzien.Value.Date.ToString(System.Globalization.CultureInfo.InvariantCulture);
            par.wDomWartPar = v;
            UstawParametr(par, false, false);
        }
    }
}
