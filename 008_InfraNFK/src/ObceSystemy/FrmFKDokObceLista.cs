/*
 * Shows a grid of imported document headers (XIDokNagDoD) for one reporting month, one system
 * group and one status, and lets the user run Dekretuj on all or selected rows, or delete selected
 * rows. Load fills the month table in ds, the group table in dsObceSystemyLista and the two small
 * combos; Shown then preselects the current month. The current rows of bdsOkresy and bdsSystemy
 * act as shared state: OdswiezDane reads them to reload the grid, and Dekretuj reads them again to
 * build its call. Every action that changes data ends with OdswiezDane, so the grid shows the
 * state after the call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.C1Excel;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using RaportPostepuBGW = Infra.Formy.RaportPostepuBGW;
using Infra.Konwersje;
using Infra.NFK.OkresySprawozdawcze;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;
using Infra.Automaty;

namespace Infra.NFK.ObceSystemy {
    public partial class FrmFKDokObceLista : Form {
        /// <summary>
        /// SelectedItem is typed object, so the later == checks compare references: they only match
        /// these exact instances, which DodajWyboryDoComboBox puts into the combo.
        /// </summary>
        readonly KodOpis StatusDokumentowNowe = new KodOpis("Nowe", "Nowe do zadekretowania");
        readonly KodOpis StatusDokumentowZadekretowane = new KodOpis("Zadekretowane", "Dokumenty zadekretowane");
        readonly KodOpis PrezentacjaWgDokumentow = new KodOpis("Dokumenty", "Według dokumentów");

        private Uprawnienia upr;
        private XOkresy okres;
        private CntrlObceSystemy cntrl;

        /// <summary>
        /// CntrlXOkresy.ExtendForm runs after InitializeComponent, so the controls it may touch
        /// already exist.
        /// </summary>
        public FrmFKDokObceLista(Uprawnienia upr, XOkresy okres, CntrlObceSystemy cntrl) {
            InitializeComponent();

            this.upr = upr;
            this.okres = okres;
            this.cntrl = cntrl;

            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>
        /// The status combo gets exactly two options and the presentation combo one; replacing
        /// these instances with equal copies would break the reference checks in OdswiezDane,
        /// Dekretuj and UstawFormeStatusDokumentow.
        /// </summary>
        private void DodajWyboryDoComboBox() {
            bdsStatusDokumentow.DataSource = new ObjectBindingList<KodOpis>(new[] { StatusDokumentowNowe, StatusDokumentowZadekretowane });
            bdsPrezentacjaDanych.DataSource = new ObjectBindingList<KodOpis>(new[] { PrezentacjaWgDokumentow });
        }

        private void OdswiezMiesiace() {
            CntrlObslugaDowodow cntrlObs = new CntrlObslugaDowodow(upr, okres);
            cntrlObs.GetDataKontrolkaOkresy(ds, false);
        }

        /// <summary>
        /// The group table is emptied first, so after a search dialog the list holds only what this
        /// call loads for okres.okresO.
        /// </summary>
        private void OdswiezSystemy() {
            dsObceSystemyLista.XIDokObceGrupy.Clear();
            XIDokObceGrupy.DajWszystkoOkresO(dsObceSystemyLista, okres.okresO);
        }

        /// <summary>
        /// Returns silently when the form's validation fails. Otherwise it reads the selected month
        /// and group, clears the previous grid rows and asks cntrl to fill XIDokNagDoD for that
        /// year, month, group and subgroup.
        /// </summary>
        private void OdswiezDane() {
            if (!InfraFormExtender.Validate(this)) {
                return;
            }

            var dr = (DSFKObslugaDowodu.FKOkresySprawozdawczeCntrlRow)((DataRowView)bdsOkresy.Current).Row;
            var drSys = (DSObceSystemy.XIDokObceGrupyRow)((DataRowView)bdsSystemy.Current).Row;
            // True only when the Nowe option is selected; any other selection, including none,
            // passes false.
            bool czyTylkoStatusDokumentowZNowe = cmbStatusDokumentow.SelectedItem == StatusDokumentowNowe;

            dsObceSystemyLista.XIDokNagDoD.Clear();
            cntrl.DajDokumentyDoDekretacjiLubZadekretowane(dsObceSystemyLista, dr.Rok, dr.Mies, drSys.GrupaDokRodzSystemu, drSys.PodgrupaNrSystemu, czyTylkoStatusDokumentowZNowe);
        }

        /// <summary>
        /// Only highlighted grid rows with a bound data item count, so the two fixed header rows
        /// are never included. In ListBox selection mode several rows can be highlighted at once.
        /// </summary>
        private DSObceSystemy.XIDokNagDoDRow[] DajWybraneWiersze() {
            return dg.Rows.Cast<C1.Win.C1FlexGrid.Row>().Where(r => r.Selected && r.DataSource != null).Select(r => (DSObceSystemy.XIDokNagDoDRow)((DataRowView)r.DataSource).Row).ToArray();
        }

        /// <summary>
        /// Same as DajWybraneWiersze but ignores selection; rows are taken in grid order, so a sort
        /// or filter on the grid decides which rows are visible and in what order.
        /// </summary>
        private DSObceSystemy.XIDokNagDoDRow[] DajWszystkieWiersze() {
            return dg.Rows.Cast<C1.Win.C1FlexGrid.Row>().Where(r => r.DataSource != null).Select(r => (DSObceSystemy.XIDokNagDoDRow)((DataRowView)r.DataSource).Row).ToArray();
        }

        /// <summary>
        /// The month and group rows are read before the empty check, so a missing selection fails
        /// even when there is nothing to process.
        /// </summary>
        public void Dekretuj(bool czyTylkoWybrane = false) {
            var drO = (DSFKObslugaDowodu.FKOkresySprawozdawczeCntrlRow)((DataRowView)bdsOkresy.Current).Row;
            var drS = (DSObceSystemy.XIDokObceGrupyRow)((DataRowView)bdsSystemy.Current).Row;
            DSObceSystemy.XIDokNagDoDRow[] wiersze = czyTylkoWybrane ? DajWybraneWiersze() : DajWszystkieWiersze();

            // With no rows, nothing is asked and nothing is sent.
            if (!wiersze.Any()) {
                return;
            }

            string prefixTekstu = czyTylkoWybrane ? $"Czy zadekretować {wiersze.Length.ToStringLiczebnik("", "wybrany dokument", "wybrane dokumenty", "wybranych dokumentów")}" : $"Czy zadekretować wszystkie widoczne dokumenty (liczba dokumentów: {wiersze.Length})";

            if (MessageBox.Show(this, prefixTekstu + " ?", "Dekretacja", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK) {
                return;
            }

            DSDekretacjaObce ds = new DSDekretacjaObce();
            // ImportRow copies the grid rows into a separate DSDekretacjaObce table, so cntrl
            // works on copies and not on the bound table.
            wiersze.ForEach(w => ds.XIDokNagDoD.ImportRow(w));
            // Index [0] takes only the first character of GrupaDokRodzSystemu and
            // PodgrupaNrSystemu; an empty value would throw here before any call is made.
            cntrl.FK_DokObce_Dekretuj(this, XIDokObceGrupy.DajObiekt((int)drS.OkresO, drS.GrupaDokRodzSystemu[0], drS.PodgrupaNrSystemu[0], drS.OdDnia), drO.Rok, drO.Mies, ds.XIDokNagDoD);
            OdswiezDane();
        }

        /// <summary>
        /// Exactly one of the two button panels is visible at a time. With no selection,
        /// czyStatusNowe is false and the Zadekretowane panel shows.
        /// </summary>
        private void UstawFormeStatusDokumentow() {
            bool czyStatusNowe = (cmbStatusDokumentow.SelectedItem == StatusDokumentowNowe);
            pnlPrzyciskiNiezadekretowane.Visible = czyStatusNowe;
            pnlPrzyciskiZadekretowane.Visible = !czyStatusNowe;
        }

        /// <summary>
        /// The order matters: the combos must get their option lists before
        /// UstawFormeStatusDokumentow reads the status selection. Any failure is reported through
        /// ErrorWLoad instead of closing the form.
        /// </summary>
        private void FrmFKDokObceLista_Load(object sender, EventArgs e) {
            try {
                OdswiezMiesiace();
                OdswiezSystemy();
                DodajWyboryDoComboBox();
                UstawFormeStatusDokumentow();
            } catch (Exception ex) {
                Infra.Standardy.OknaDialogowe.ErrorWLoad(ex, this);
            }
        }

        /// <summary>
        /// The month list is reloaded before the value is set, so a period returned by the search
        /// can be found in the combo.
        /// </summary>
        private void cmbOkres_BtnSzukajClick(object sender, EventArgs e) {
            this.WykonajZErrorSzablon(() => {
                CntrlOkresySprawozdawcze cntrlOkresy = new CntrlOkresySprawozdawcze(upr, okres);
                FKOkresySprawozdawcze dataSets = cntrlOkresy.Szukaj(this);

                if (dataSets != null) {
                    OdswiezMiesiace();
                    cmbOkres.SelectedValue = ObsDokFunkcje.FUNOkresyOperatoraOkres(dataSets.rok, dataSets.mies);
                }
            });
        }

        /// <summary>
        /// The typed text is kept unless the dialog returns a group. In that case the group and
        /// subgroup are joined with no separator, e.g. "A" and "1" give "A1". The local cntrl hides
        /// the field of the same name.
        /// </summary>
        private void cmbRodzajSystemow_BtnSzukajClick(object sender, EventArgs e) {
            this.WykonajZErrorSzablon(() => {
                string glob = cmbRodzajSystemow.Text;
                var cntrl = new CntrlObceSystemy(upr, okres);

                var znaleziona = cntrl.FK_DokObce_Grupy_View(okres, 1, this);

                OdswiezSystemy();

                if (znaleziona != null) {
                    glob = $"{znaleziona.grupaDokRodzSystemu}{znaleziona.podgrupaNrSystemu}";
                }

                // An empty result leaves the combo text untouched instead of clearing it.
                if (!string.IsNullOrEmpty(glob)) {
                    cmbRodzajSystemow.Text = glob;
                }
            });
        }

        private void FrmFKDokObceLista_Shown(object sender, EventArgs e) {
            try {
                RokMiesiac rlz_biezacy = RokMiesiac.Biezacy;

                // Finds the first month row whose Rok and Mies equal the current year and month;
                // rows with a null Rok or Mies are skipped.
                int idx = ds.FKOkresySprawozdawczeCntrl.FirstIndexOf(o => !o.IsRokNull() && o.Rok == rlz_biezacy.Rok && !o.IsMiesNull() && o.Mies == rlz_biezacy.Miesiac);

                // żeby znacznik był w odpowiednim miejscu
                cmbRodzajSystemow.SelectedIndex = 0;
                cmbOkres.SelectedIndex = idx;
                cmbRodzajSystemow.SelectedIndex = 0;
                // The presentation combo has a single option, so index 0 is its only valid choice.
                cmbPrezentacjaDanych.SelectedIndex = 0;
            } catch { }
        }

        private void btnPokazDane_Click(object sender, EventArgs e) {
            this.WykonajZErrorSzablon(() => {
                OdswiezDane();
            });
        }

        private void infraWordExcelToolStrip1_RefreshClick(EventArgs args, object sender) {
            this.WykonajZErrorSzablon(() => {
                OdswiezDane();
            });
        }

        private void btnUsun_Click(object sender, EventArgs e) {
            this.WykonajZErrorSzablon(() => {
                DSObceSystemy.XIDokNagDoDRow[] wybraneWiersze = DajWybraneWiersze();

                if (wybraneWiersze.Length == 0) {
                    return;
                }

                if (MessageBox.Show(this, $"Czy usunąć {wybraneWiersze.Length.ToStringLiczebnik("", "wybrany wiersz", "wybrane wiersze", "wybranych wierszy")}?", "Usuwanie dokumentów", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) {
                    return;
                }

                // Deletion runs in the background with a progress window; the delegate's result is
                // expected to be a list of failure messages, one per document that could not be
                // removed.
                WynikDzialania wynik = this.WykonajZOknemPostepu(
                    new RaportPostepuBGW.PracaZRaportem(
                        (reporter) => cntrl.UsunDokumentyWOsobnychTransakcjach(wybraneWiersze, reporter)
                    ),
                    true, true, 
                    "Operacja w tle", "Praca w toku, proszę czekać...", "{0} (wykonano kroków: {1} z {2})", false
                );

                this.PokazWynikDzialania(wynik,
                    () => {
                        List<string> niepowiodloSie = wynik.Wynik as List<string>;

                        if (niepowiodloSie.Any()) {
                            string tytul;
                            // A failure count equal to the selection means nothing was deleted.
                            // Otherwise the number removed is the difference, e.g. 5 selected with
                            // 2 failures gives "Usunięto 3 z 5".
                            if (niepowiodloSie.Count == wybraneWiersze.Length) {
                                tytul = $@"Nie udało się usunąć żadnego z wybranych dokumentów ({wybraneWiersze.Length})";
                            } else {
                                tytul = $@"Nie udało się usunąć niektórych dokumentów. Usunięto {wybraneWiersze.Length - niepowiodloSie.Count} z {wybraneWiersze.Length} dokumentów.";
                            }
                            
                            var komunikat = tytul + Environment.NewLine + string.Join(Environment.NewLine, niepowiodloSie);
                            MessageBox.Show(this, komunikat, "Błedy przy usuwaniu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        } else {
                            InfraToastNotifier.Informacja($"Usunięto {wybraneWiersze.Length.ToStringLiczebnik("dokument", "", "y", "ów")}");
                        }
                    },
                    "Akcja została anulowana, niektóre operacje mogły zostać wykonane",
                    "Wystąpił błąd przy wykonywaniu operacji"
                );

                // odśwież dane
                OdswiezDane();
            });
        }

        /// <summary>
        /// Akcja is the position in Commands: 0 runs Dekretuj on every visible row and 1 only on
        /// the selected rows; any other value does nothing.
        /// </summary>
        private void btnDekretuj_CommandClick(object sender, DropDownClickEventArgs args) {
            if (args.Akcja == 0) {
                this.WykonajZErrorSzablon(() => {
                    Dekretuj();
                });
            } else if (args.Akcja == 1) {
                this.WykonajZErrorSzablon(() => {
                    Dekretuj(czyTylkoWybrane: true);
                });
            }
        }

        /// <summary>
        /// Changing the status only swaps the button panels; the grid keeps its old rows until
        /// Pokaż dane or refresh is clicked.
        /// </summary>
        private void cmbStatusDokumentow_SelectedIndexChanged(object sender, EventArgs e) {
            this.WykonajZErrorSzablon(() => {
                UstawFormeStatusDokumentow();
            });
        }
    }
}
