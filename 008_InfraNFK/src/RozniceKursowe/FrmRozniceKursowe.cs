/*
 * Collects the register, month, document number, two dates, text and an account selection, then
 * builds the header of a new document and has the controller calculate exchange differences into
 * it inside a progress dialog. A document number is reserved from the register's numbering
 * whenever the register or month changes. Any number reserved earlier is returned first, and one
 * still held is returned when the form closes. After a successful run the field is cleared so the
 * used number is not returned, and a fresh number is reserved for the next document. The month
 * list and the month combo share indexes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.RozniceKursowe
{
    /// <summary>
    /// Naliczenie różnic kursowych (zwykłych albo bilansowych) rozrachunków walutowych wybranych kont do nowego dowodu:
    /// rejestr i miesiąc dowodu (numer nadawany wg numeracji rejestru), daty sporządzenia i operacji (stan rozrachunków;
    /// dla bilansowych kurs średni NBP z dnia operacji), treść, wybór kont. "Nalicz" zapisuje dowód z dekretami różnic.
    /// </summary>
    public class FrmRozniceKursowe : Form
    {
        private readonly Uprawnienia upr;
        private readonly CntrlRozniceKursowe cntrl;
        private readonly bool czyRKBilansowe;
        private readonly XOkresy okres;
        /// <summary>
        /// Kept in step with cmbMiesiac.Items: combo index i is miesiace[i], and Miesiac depends on
        /// this.
        /// </summary>
        private readonly List<FKOkresySprawozdawcze> miesiace = new List<FKOkresySprawozdawcze>();
        /// <summary>
        /// The number currently held from the register numbering. Non-null means it still has to be
        /// handed back through ZwrocNumer unless a document was saved with it.
        /// </summary>
        private FKStosNumDok numerDowodu;

        private readonly ComboBox cmbRejestr = new ComboBox { Name = "cmbRejestr", DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        private readonly ComboBox cmbMiesiac = new ComboBox { Name = "cmbMiesiac", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        private readonly TextBox txtNumerDowodu = new TextBox { Name = "txtNumerDowodu", Width = 160 };
        private readonly DateTimePicker dtpDataSporzadzenia = new DateTimePicker { Name = "dtpDataSporzadzenia", Format = DateTimePickerFormat.Short, Width = 100 };
        private readonly DateTimePicker dtpDataOperacji = new DateTimePicker { Name = "dtpDataOperacji", Format = DateTimePickerFormat.Short, Width = 100 };
        private readonly TextBox txtTresc = new TextBox { Name = "txtTresc", Width = 300 };
        private readonly UcWyborKontPanel ucWyborKontPanel = new UcWyborKontPanel { Name = "ucWyborKontPanel", Dock = DockStyle.Fill };
        private readonly Button btnNalicz = new Button { Name = "btnNalicz", Text = "Nalicz" };
        /// <summary>
        /// Together with CancelButton this lets both the button and Esc close the form, and closing
        /// fires the FormClosed handler that returns the held number.
        /// </summary>
        private readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        public FrmRozniceKursowe(Uprawnienia upr, CntrlRozniceKursowe cntrl, bool czyRKBilansowe, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.czyRKBilansowe = czyRKBilansowe;
            this.okres = okres;
            Text = czyRKBilansowe ? "Różnice kursowe bilansowe" : "Różnice kursowe";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 420);

            TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true, Padding = new Padding(6) };
            Dodaj(panel, "Rejestr", cmbRejestr);
            Dodaj(panel, "Miesiąc dowodu", cmbMiesiac);
            Dodaj(panel, "Numer dowodu", txtNumerDowodu);
            Dodaj(panel, "Data sporządzenia", dtpDataSporzadzenia);
            Dodaj(panel, czyRKBilansowe ? "Data operacji (kurs NBP)" : "Data operacji", dtpDataOperacji);
            Dodaj(panel, "Treść", txtTresc);
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnNalicz });
            // The Fill panel is added before the Top and Bottom panels. It is docked last and so
            // takes only the space the other two leave.
            Controls.Add(ucWyborKontPanel);
            Controls.Add(panel);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;

            txtTresc.Text = Text;
            ucWyborKontPanel.Init(upr, okres);
            cmbRejestr.DisplayMember = "KodIOpis";
            cmbRejestr.ValueMember = "Kod";
            // ValueMember is Kod, so SelectedValue is the register code that is later used as
            // syRejestru.
            cmbRejestr.DataSource = FKRejestry.DajWszystkoRdRejestruSkrot(okres.okresO, null);
            DataSet ds = FKOkresySprawozdawcze.DajOkresySprawozdawczeOtwarteTylkoMiesiace(new DataSet(), okres, "Okresy");
            foreach (DataRow r in ds.Tables["Okresy"].Rows)
            {
                FKOkresySprawozdawcze m = FKOkresySprawozdawcze.DataRow2FKOkresySprawozdawcze(r);
                miesiace.Add(m);
                cmbMiesiac.Items.Add(m.rok + "/" + m.mies.ToString("00"));
            }
            // domyślnie miesiąc dzisiejszej daty (albo ostatni otwarty), daty: koniec tego miesiąca
            int biezacy = miesiace.FindIndex(m => m.rok == DateTime.Today.Year && m.mies == DateTime.Today.Month);
            // When no open month matches today, the last open month is used. With no open months,
            // Count - 1 is -1, so nothing is selected, Miesiac is null, and UstawDaty and
            // NadajNumer do nothing.
            cmbMiesiac.SelectedIndex = biezacy >= 0 ? biezacy : miesiace.Count - 1;

            // Handlers are attached only after the initial bindings and selection, so setup fires
            // none of them. The first dates and number come from the explicit calls below.
            cmbRejestr.SelectedIndexChanged += (s, e) => NadajNumer();
            cmbMiesiac.SelectedIndexChanged += (s, e) => { UstawDaty(); NadajNumer(); };
            btnNalicz.Click += btnNalicz_Click;
            // Returns a number that was reserved but never used in a saved document.
            FormClosed += (s, e) => ZwrocNumer();
            UstawDaty();
            NadajNumer();
        }

        private static void Dodaj(TableLayoutPanel panel, string opis, Control kontrolka)
        {
            // The post-increment gives the old count as the new row index: the first call turns
            // RowCount 0 into 1 and places the label and control in row 0.
            int wiersz = panel.RowCount++;
            panel.Controls.Add(new Label { Text = opis, AutoSize = true, Anchor = AnchorStyles.Left }, 0, wiersz);
            panel.Controls.Add(kontrolka, 1, wiersz);
        }

        /// <summary>
        /// Null when nothing is selected; every caller checks for this.
        /// </summary>
        private FKOkresySprawozdawcze Miesiac => cmbMiesiac.SelectedIndex < 0 ? null : miesiace[cmbMiesiac.SelectedIndex];

        private void UstawDaty()
        {
            if (Miesiac == null)
                return;
            // Both dates default to the last day of the chosen month, so the settlement state and
            // rate date fall at month end unless the operator changes them.
            DateTime koniec = new RokMiesiac(Miesiac.rok, Miesiac.mies).KoniecMiesiaca;
            dtpDataSporzadzenia.Value = koniec;
            dtpDataOperacji.Value = koniec;
        }

        /// <summary>Numer z numeracji rejestru (automatycznej) w miesiącu dowodu; poprzednio pobrany wraca do stosu.</summary>
        private void NadajNumer()
        {
            // Also reached while the bindings are still empty, when there is nothing to number
            // yet.
            if (Miesiac == null || cmbRejestr.SelectedValue == null)
                return;
            // The previous number goes back first, so switching register or month never leaves a
            // reserved number behind.
            ZwrocNumer();
            string syRejestru = cmbRejestr.SelectedValue.ToString();
            numerDowodu = ObsDokFunkcje.DajNumerDowod(syRejestru, Miesiac);
            // When no number is returned, the text box keeps its previous text and the operator
            // can type a number by hand.
            if (numerDowodu != null)
                txtNumerDowodu.Text = ObsDokFunkcje.FUNAutoNumerDowod(syRejestru, Miesiac, numerDowodu);
        }

        private void ZwrocNumer()
        {
            // Clearing the field makes a repeated call do nothing.
            if (numerDowodu != null)
                numerDowodu.ZwrocNumer();
            numerDowodu = null;
        }

        private void btnNalicz_Click(object sender, EventArgs e)
        {
            string dowodNr = txtNumerDowodu.Text.Trim();
            FKOkresySprawozdawcze miesiac = Miesiac;
            // A number typed as spaces is treated as empty because of the Trim above.
            if (miesiac == null || cmbRejestr.SelectedValue == null || dowodNr.Length == 0)
            {
                MessageBox.Show(this, "Podaj rejestr, miesiąc i numer dowodu.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // A document with the same number in the same okresO, year and month is rejected
            // before any calculation starts.
            if (FKDowNag.CzyIstnieje(okres.okresO, miesiac.rok, miesiac.mies, dowodNr))
            {
                MessageBox.Show(this, "Dowód " + dowodNr + " już istnieje.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // .Date drops the time part, so the picker's time of day never reaches the document or
            // the settlement parameters.
            DateTime dataSporzadzenia = dtpDataSporzadzenia.Value.Date, dataOperacji = dtpDataOperacji.Value.Date;
            // The header starts with zero turnovers. dowodNrStos records the reserved stack
            // number, or 0 when no number was reserved and the number was typed.
            FKDowNag dowNag = new FKDowNag
            {
                okresO = okres.okresO, rok = miesiac.rok, mies = miesiac.mies, dowodNr = dowodNr, syDanych = "NFK", okresStatusRej = 1,
                dowodStatus = "BZ", syRejestru = cmbRejestr.SelectedValue.ToString(), dowodLpDz = 0,
                dowodLpDzKolWpr = FKDowNag.DajNastDowodLpDzKolWprOkresO(okres.okresO),
                dowodDtSporzadzenia = dataSporzadzenia, dowodDtOperacji = dataOperacji, dowodTresc = txtTresc.Text, dowodOpis = "",
                dowodObWN = 0, dowodObMA = 0, operRejestrujacy = upr.Login, dowodDtrejestracji = DateTime.Now, operZatwierdzajacy = "",
                operKsiegujacy = "", trybEdycji = false, operEdycji = "", korekta = false,
                dowodNrStos = numerDowodu != null ? numerDowodu.numer : 0, bzBo = false, oper = upr.Login, dataCzas = DateTime.Now
            };
            ParametryRozr parametry = cntrl.DajParametryDoPobraniaRDekretow(dataSporzadzenia, dataOperacji,
                new RokMiesiac(miesiac.rok, miesiac.mies), null, null, ucWyborKontPanel.WybraneKonta, new DSWyborObEw());

            using (RaportPostepuDialog raport = new RaportPostepuDialog())
            {
                raport.Text = Text;
                raport.InformacjaPoczatkowa = "Naliczanie różnic kursowych, proszę czekać...";
                raport.StylPaskaPostepu = ProgressBarStyle.Marquee;
                // Runs inside the dialog. The value the controller returns becomes raport.Wynik,
                // which is read below as the number of entries.
                raport.Logika = reporter => cntrl.WykonajNaliczenieRoznicKursowych(okres.okresO, dowNag, parametry, czyRKBilansowe, dataOperacji, reporter);
                raport.ShowDialog(this);
                // Abort means the logic failed and raport.Blad holds the error. The number stays
                // held, so a later change or closing the form returns it.
                if (raport.DialogResult == DialogResult.Abort)
                {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie naliczania różnic kursowych.", "Błąd", raport.Blad);
                    return;
                }
                // Any other non-OK result also leaves the number held for return.
                if (raport.DialogResult != DialogResult.OK)
                    return;
                // Cleared before NadajNumer below and before FormClosed, so the number used by
                // this run is not returned to the register numbering.
                numerDowodu = null;
                int ileDekretow = (int)raport.Wynik;
                MessageBox.Show(this, ileDekretow == 0 ? "Brak różnic kursowych do zaksięgowania." :
                    "Zapisano dowód " + dowNag.dowodNr + ": dekretów różnic kursowych " + ileDekretow + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Reserves a new number so that another calculation can follow straight away.
                NadajNumer();
            }
        }
    }
}
