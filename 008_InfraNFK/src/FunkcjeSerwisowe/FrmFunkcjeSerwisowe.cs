/*
 * Lists service functions by group and runs the one selected. The constructor builds the grid and
 * buttons and loads the functions through the controller. The Wykonaj button takes the current row
 * and sends its symbol to a switch that calls the matching controller function. Some functions
 * first ask for periods or run inside a cancellable progress window. Every exception from a
 * function ends in a single error dialog in the click handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.FunkcjeSerwisowe
{
    /// <summary>
    /// Okno funkcji serwisowych: grupy i funkcje z tabel FEldaNoGrupy/FEldaNoFunkcje; "Wykonaj" uruchamia wybraną funkcję
    /// (symbol funkcji wskazuje funkcję CntrlFunkcjeSerwisowe) i pokazuje jej wynik.
    /// </summary>
    public class FrmFunkcjeSerwisowe : Form
    {
        readonly CntrlFunkcjeSerwisowe cntrl;
        readonly Uprawnienia upr;
        readonly XOkresy okres;
        readonly DSFunkcjeSerwisowe ds = new DSFunkcjeSerwisowe();
        readonly DataGridView dgFunkcje = new DataGridView();
        readonly Button btnWykonaj = new Button();
        readonly Button btnZamknij = new Button();

        public FrmFunkcjeSerwisowe(CntrlFunkcjeSerwisowe cntrl, Uprawnienia upr, XOkresy okres)
        {
            this.cntrl = cntrl;
            this.upr = upr;
            this.okres = okres;
            Text = "Funkcje serwisowe";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(640, 400);
            dgFunkcje.Name = "dgFunkcje";
            dgFunkcje.SetBounds(8, 8, 624, 350);
            dgFunkcje.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgFunkcje.ReadOnly = true;
            dgFunkcje.AllowUserToAddRows = dgFunkcje.AllowUserToDeleteRows = false;
            dgFunkcje.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgFunkcje.MultiSelect = false;
            dgFunkcje.AutoGenerateColumns = false;
            // Each pair is a column name and a header. The name also sets DataPropertyName, so it
            // must match a column of FEldaNoGrupy. The description column is 300 wide and the
            // others are 150.
            foreach (string[] k in new[] { new[] { "FunSerwGrupaNz", "Grupa" }, new[] { "FEldaNoFunkcjeFunSerwTyt", "Funkcja" }, new[] { "FEldaNoFunkcjeFunSerwOpis", "Opis" } })
                dgFunkcje.Columns.Add(new DataGridViewTextBoxColumn { Name = k[0], DataPropertyName = k[0], HeaderText = k[1], Width = k[0] == "FEldaNoFunkcjeFunSerwOpis" ? 300 : 150 });
            btnWykonaj.Name = "btnWykonaj";
            btnWykonaj.Text = "Wykonaj";
            btnWykonaj.SetBounds(476, 368, 75, 23);
            btnWykonaj.Click += btnWykonaj_Click;
            btnZamknij.Text = "Zamknij";
            btnZamknij.SetBounds(557, 368, 75, 23);
            // This button closes the form by its DialogResult alone and has no click handler.
            btnZamknij.DialogResult = DialogResult.Cancel;
            btnWykonaj.Anchor = btnZamknij.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { dgFunkcje, btnWykonaj, btnZamknij });
            CancelButton = btnZamknij;
            // The function list is loaded once, in the constructor, before the grid is bound.
            cntrl.DajFunkcje(ds.FEldaNoGrupy);
            dgFunkcje.DataSource = ds.FEldaNoGrupy;
        }

        void btnWykonaj_Click(object sender, EventArgs e)
        {
            if (dgFunkcje.CurrentRow == null) return;
            // The grid is bound to a DataTable, so the bound item is a DataRowView, and its Row is
            // the typed group/function row.
            var funkcja = (DSFunkcjeSerwisowe.FEldaNoGrupyRow)((System.Data.DataRowView)dgFunkcje.CurrentRow.DataBoundItem).Row;
            try
            {
                // The symbol is trimmed before the switch, which compares exact strings.
                Wykonaj(funkcja.FEldaNoFunkcjeFunSerwSymbol.Trim(), funkcja.FEldaNoFunkcjeFunSerwTyt);
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", "Funkcje serwisowe", this, ex);
            }
        }

        /// <summary>
        /// A case that ends with break falls through to the common success message. A case that
        /// returns skips it: after a cancelled period choice, a cancelled or failed progress run,
        /// the consistency check with its own report, or an unknown symbol.
        /// </summary>
        void Wykonaj(string symbol, string tytul)
        {
            DSWyborOkresu.FKOkresySprawozdawczeDataTable okresy;
            switch (symbol)
            {
                case "OBROTYCAS":
                    cntrl.PokazNaliczenieObrotowDoCAS(true);
                    return;
                case "OBROTYZK":
                    // A null result means no periods were chosen, and the function then ends
                    // without a message.
                    okresy = cntrl.PokazWyborOkresowZK(tytul, true, this);
                    if (okresy == null) return;
                    cntrl.FunkcjaNaprawczaNaliczenieObrotowOkres(okresy);
                    break;
                case "OBROTYWSZ":
                    cntrl.FunkcjaNaprawczaNaliczenieObrotowWszystkie();
                    break;
                case "OBROTYBIEZ":
                    if (!WykonajZPostepem(tytul, reporter => cntrl.FunkcjaNaprawczaNaliczenieObrotowBiezacych(reporter))) return;
                    break;
                case "SPOJNOSCPK":
                    // The plan-of-accounts check runs for the current period okres.okresO. A
                    // non-empty event log is shown as text instead of the success message.
                    Typy.DziennikZdarzen dziennik = cntrl.FunkcjaNaprawczaSprawdzenieSpojnosciPlanuKont(okres.okresO);
                    if (dziennik.Wpisy.Count > 0)
                    {
                        OknaDialogowe.AsteriskSzablon(dziennik.ToString(), tytul);
                        return;
                    }
                    OknaDialogowe.AsteriskSzablon("Nie wykryto błędów planu kont.", tytul);
                    return;
                case "LPDZMIES":
                    // Unlike the ZK choice, this call passes false as its second argument.
                    okresy = cntrl.PokazWyborOkresowOtwarte(tytul, false, this);
                    if (okresy == null) return;
                    if (!WykonajZPostepem(tytul, reporter => cntrl.FunkcjaNaprawczaNaliczenieLpDziennikaOkresMiesieczny(okresy, reporter))) return;
                    break;
                case "LPDZCIAG":
                    cntrl.FunkcjaNaprawczaNaliczenieLpDziennikaOkresCiagly();
                    break;
                default:
                    OknaDialogowe.ErrorSzablon("Nieznana funkcja serwisowa: " + symbol, tytul);
                    return;
            }
            OknaDialogowe.AsteriskSzablon("Funkcja wykonana poprawnie.", tytul);
        }

        /// <summary>Funkcja w oknie postępu; false, gdy anulowano albo wystąpił błąd (pokazany)</summary>
        bool WykonajZPostepem(string tytul, Action<IRaportPostepu> funkcja)
        {
            // Runs the function in a RaportPostepuDialog that can be cancelled. Logika expects a
            // result, so the wrapper returns null after calling the function.
            RaportPostepuDialog form = new RaportPostepuDialog();
            form.Text = tytul;
            form.MoznaAnulowac = true;
            form.Logika = reporter => { funkcja(reporter); return null; };
            form.ShowDialog(this);
            // Abort means the function failed. Its error is shown from form.Blad, while a
            // cancellation is silent.
            if (form.DialogResult == DialogResult.Abort)
                OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", form.Blad);
            // Only OK counts as success. Both Abort and Cancel return false, so the caller skips
            // the success message.
            return form.DialogResult == DialogResult.OK;
        }
    }
}
