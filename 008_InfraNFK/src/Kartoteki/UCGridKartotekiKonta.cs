/*
 * Shows a general-ledger card for a chosen account: a list of accounts on the left, and for the
 * current account a grid of totals and a grid of posted entries on the right. Assigning a non-null
 * Parametry drives the whole flow: it works out the sort key columns, rebuilds the entry grid's
 * columns, reloads the accounts, and then loads totals and entries for the selected account.
 * Moving to another account fires bdsKonta_CurrentChanged, which reloads that account's totals and
 * entries unless a bulk account reload is in progress. The static rights must be set through
 * SetUprawnienia and Okres must be assigned before the Load event, because Load builds the
 * controller from both. Parametry may only be set after Load, since every reload calls the
 * controller that Load creates. Summary rows in the entry grid are marked by CustPoziomSumy
 * greater than zero, and they are styled and drawn differently from plain entries.
 */
using C1.Win.C1FlexGrid;
using Infra;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Properties;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.XInfra;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infra.NFK.Kartoteki
{
    [InitUpr]
    public partial class UCGridKartotekiKonta : UserControl
    {
        /// <summary>
        /// Static, so one rights object set by SetUprawnienia is shared by every instance; it is
        /// read in Load, in OdswiezSiatkeDekretow and in btnPokazDowod_Click.
        /// </summary>
        private static Uprawnienia upr;

        /// <summary>
        /// Created only in Load; it stays null before that, and every refresh path calls through
        /// it.
        /// </summary>
        private CntrlKartoteki cntrl;

        public XOkresy Okres { get; set; }
        /// <summary>
        /// Set only through the Parametry setter, which ignores null, so once assigned it never
        /// goes back to null.
        /// </summary>
        private ParametryKartotek parametry;
        private bool gridUtworzony;
        /// <summary>
        /// Limits in unscaled pixels applied by PoprawSzerokoscKolumnDekretow after auto-sizing,
        /// and the padding added to each auto-sized column; all three are multiplied by the grid's
        /// scaling factor when one is set.
        /// </summary>
        private const int minSzerokoscKolumnyDekrety = 35;
        private const int maxSzerokoscKolumnyDekrety = 250;
        private const int marginesKolumny = 4;

        /// <summary>
        /// Names of entry-grid columns whose text dgDekrety_OwnerDrawCell blanks on summary rows,
        /// unless only totals are shown.
        /// </summary>
        string kolumna15 = "150";
        string kolumna16 = "160";
        string kolumna21 = "210";
        string kolumna22 = "220";

        private CellStyle stylWierszaNaglowka;
        private CellStyle stylWierszaDodatkowychSum;
        private CellStyle stylWierszaSumyKonta;
        private CellStyle stylWierszaSumyKontaNaprzemiennie;

        /// <summary>
        /// Read for the current period in Load and used to build the composed account name shown in
        /// the label.
        /// </summary>
        private ZnakiSpecjalneKonta znakiKonta;
        /// <summary>
        /// True while OdswiezKonta rebinds the account list, so that the CurrentChanged events
        /// raised meanwhile do not each trigger a reload of entries; OdswiezKonta then reloads once
        /// itself.
        /// </summary>
        private bool blokadaOdswiezeniaDaneKonta;
        /// <summary>
        /// When true, data loads run inside a modal marquee dialog; OszacujSzerokoscKolumn turns it
        /// off while it steps through accounts.
        /// </summary>
        private bool pokazPasekPostepu = true;

        /// <summary>
        /// Names of the sort key columns, without the summary-level column; dgDekrety_OwnerDrawCell
        /// uses a column's index in this array to decide what a summary row shows in that column.
        /// </summary>
        private string[] kolumnySortowania;

        public UCGridKartotekiKonta()
        {
            InitializeComponent();

            // The designer gives the totals grid three fixed rows; merging is allowed in row 0 so
            // that group captions can span columns, while row 2 gets the WN/MA labels below.
            dgSumyKonta.Rows[0].AllowMerging = true;

            Row wiersz2 = dgSumyKonta.Rows[2];
            wiersz2[ds.SumyKonta.ZPrzeniesieniaWNColumn.ColumnName] = "WN";
            wiersz2[ds.SumyKonta.ZPrzeniesieniaMAColumn.ColumnName] = "MA";
            wiersz2[ds.SumyKonta.ZPrzeniesieniaBOWNColumn.ColumnName] = "WN";
            wiersz2[ds.SumyKonta.ZPrzeniesieniaBOMAColumn.ColumnName] = "MA";
            wiersz2[ds.SumyKonta.ZaOkresWNColumn.ColumnName] = "WN";
            wiersz2[ds.SumyKonta.ZaOkresMAColumn.ColumnName] = "MA";
            wiersz2[ds.SumyKonta.DoPrzeniesieniaWNColumn.ColumnName] = "WN";
            wiersz2[ds.SumyKonta.DoPrzeniesieniaMAColumn.ColumnName] = "MA";

            lblWybraneKonto.Font = new Font(lblWybraneKonto.Font, FontStyle.Bold);

            // The header style derives from the Fixed style and the extra-sums style from Normal,
            // so both keep the grid's font and colours and change only alignment or slant.
            stylWierszaNaglowka = dgDekrety.Styles.Add("Naglowek", dgDekrety.Styles.Fixed);
            stylWierszaNaglowka.TextAlign = TextAlignEnum.CenterTop;

            stylWierszaDodatkowychSum = dgDekrety.Styles.Add("DodatkoweSumy", dgDekrety.Styles.Normal);
            stylWierszaDodatkowychSum.Font = new Font(stylWierszaDodatkowychSum.Font, FontStyle.Italic);

            // The plain totals style is the grid's own Normal style, so Load recolouring it also
            // recolours every totals cell that has no explicit style.
            stylWierszaSumyKonta = dgSumyKonta.Styles.Normal;
            stylWierszaSumyKontaNaprzemiennie = dgSumyKonta.Styles.Add("NormalNaprzemiennie", dgSumyKonta.Styles.Normal);
            stylWierszaSumyKontaNaprzemiennie.BackColor = SystemColors.Control;

            dgDekrety.Rows[0].Style = stylWierszaNaglowka;

            // No entry is loaded yet, so this starts the button disabled.
            WlaczWylaczPrzyciskPokazDowod();
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            UCGridKartotekiKonta.upr = upr1;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ParametryKartotek Parametry
        {
            get { return parametry; }
            // A null value is ignored on purpose; the old parameters and loaded data stay as they
            // are.
            set
            {
                if (value != null)
                {
                    parametry = value;
                    gridUtworzony = true;

                    // The order matters: the sort key list and the rebuilt entry columns must
                    // exist before OdswiezKonta ends in OdswiezDaneKonta, which draws and sizes
                    // those columns.
                    OdswiezDaneOSortowaniu();
                    OdswiezSiatkeDekretow();
                    OdswiezKonta();
                }
            }
        }

        public bool PokazPasekPostepu
        {
            get { return pokazPasekPostepu; }
            set { pokazPasekPostepu = value; }
        }

        public bool GridUtworzony
        {
            get { return gridUtworzony; }
        }

        /// <summary>
        /// Estimates a width for each visible entry column by loading up to 50 accounts spread
        /// evenly over the list and keeping the widest auto-sized width seen per column name.
        /// Example: 120 accounts give a step of 2.4, so positions 0, 2, 4, 7, 9 and so on up to 117
        /// are visited. With no accounts the step is 0/0, the loop does not run, and only the
        /// current widths are returned.
        /// </summary>
        public Dictionary<string, int> OszacujSzerokoscKolumn()
        {
            int pozycjaKonta = bdsKonta.Position;

            dgDekrety.Redraw = false;
            dgSumyKonta.Redraw = false;

            // The progress dialog is suppressed so each position change reloads data without a
            // modal window; the caller's setting is put back afterwards.
            var poprawnyPasekPostepu = PokazPasekPostepu;
            PokazPasekPostepu = false;

            Dictionary<string, int> szerokosci = new Dictionary<string, int>();

            try
            {
                // Takes the widths of whatever is loaded now, before any account is visited.
                PobierzSzerokoscKolumnJezeliWieksze(szerokosci);

                int maksymalnaIloscKont = Math.Min(50, bdsKonta.Count);
                double skok = (double)bdsKonta.Count / maksymalnaIloscKont;

                for (int i = 0; i < maksymalnaIloscKont; i++)
                {
                    int nr = (int)(i * skok);
                    // Changing Position raises CurrentChanged, which runs OdswiezDaneKonta and
                    // auto-sizes the columns for that account before the widths are read.
                    bdsKonta.Position = nr;

                    PobierzSzerokoscKolumnJezeliWieksze(szerokosci);
                }
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy oszacowaniu szerokości kolumn", "Błąd", ex);
            }

            // Runs whether or not sampling failed, so the user's account is selected again and its
            // data reloaded if the position moved.
            bdsKonta.Position = pozycjaKonta;

            dgDekrety.Redraw = true;
            dgSumyKonta.Redraw = true;

            PokazPasekPostepu = poprawnyPasekPostepu;

            return szerokosci;
        }

        /// <summary>
        /// Returns the text typed in the entry grid's filter row, or null when that row is hidden,
        /// even if a filter had been typed earlier.
        /// </summary>
        public string DodatkowyFiltrUzytkownika
        {
            get
            {
                if (dgDekrety._WidocznyWierszFiltra)
                    return dgDekrety.filterRow.DajWpisanyFiltr();

                return null;
            }
        }

        /// <summary>
        /// Null when the account list has no current row.
        /// </summary>
        private DSKartotekiKsiegaGlowna.XTPKOpisRow WybraneKonto
        {
            get
            {
                DSKartotekiKsiegaGlowna.XTPKOpisRow konto = null;

                if (bdsKonta.Position >= 0 && bdsKonta.Current != null)
                {
                    konto = (DSKartotekiKsiegaGlowna.XTPKOpisRow)((DataRowView)bdsKonta.Current).Row;
                }

                return konto;
            }
        }

        /// <summary>
        /// The plain DataRow of the current entry, or null when there is none; the null check on
        /// bdsDekrety keeps this usable even before the designer fields exist.
        /// </summary>
        public DataRow WybranyDekret
        {
            get
            {
                DataRow dekret = null;

                if (bdsDekrety != null && bdsDekrety.Position >= 0 && bdsDekrety.Current != null)
                {
                    dekret = ((DataRowView)bdsDekrety.Current).Row;
                }

                return dekret;
            }
        }

        private void OdswiezDaneOSortowaniu()
        {
            // The controller decides the effective sort from the data set and parameters; the
            // summary-level column is dropped so only real key columns remain, in sort order.
            string sortowanie = cntrl.DajSortowanieDoZastosowania(ds, parametry);

            kolumnySortowania = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(sortowanie)
                .Where(k => k.Nazwa != ds.DekretyKonta.CustPoziomSumyColumn.ColumnName).Select(k => k.Nazwa).ToArray();
        }

        /// <summary>
        /// Reloads the account list and tries to keep the same account selected, matched by its
        /// displayed account number, then loads that account's totals and entries once.
        /// </summary>
        private void OdswiezKonta()
        {
            string zaznaczoneKonto = null;

            DSKartotekiKsiegaGlowna.XTPKOpisRow konto = WybraneKonto;
            if (konto != null)
            {
                zaznaczoneKonto = konto.KontoPrezentacja;
            }

            bool wczesniejszyRedraw = dgKonta.Redraw;
            dgKonta.Redraw = false;

            // Binding is suspended and the flag set so that clearing and refilling the table does
            // not fire a data reload for every intermediate current row.
            bdsKonta.SuspendBinding();
            blokadaOdswiezeniaDaneKonta = true;

            if (PokazPasekPostepu)
            {
                RaportPostepuDialog dialog = new RaportPostepuDialog();
                dialog.InformacjaFormat = "Pobieranie kont, proszę czekać...";
                dialog.Text = "Kartoteki konta";
                dialog.InformacjaPoczatkowa = "Pobieranie kont, proszę czekać...";
                dialog.StylPaskaPostepu = ProgressBarStyle.Marquee;
                dialog.MoznaAnulowac = false;

                // Runs inside the dialog and fills a fresh data set, so the bound table is touched
                // only after the dialog closes with a result.
                dialog.Logika =
                    delegate (Standardy.IRaportPostepu reporter)
                    {
                        DSKartotekiKsiegaGlowna wynik = new DSKartotekiKsiegaGlowna();

                        cntrl.PobierzKontaDoKartoteki(
                            parametry, wynik);

                        return wynik;
                    };

                dialog.ShowDialog(FindForm());

                // On Abort the error is shown and the existing accounts are left in place, because
                // the clear and merge happen only in the other branch.
                if (dialog.DialogResult == DialogResult.Abort)
                {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji",
                        dialog.Blad);
                }
                else
                {
                    DSKartotekiKsiegaGlowna z = (DSKartotekiKsiegaGlowna)dialog.Wynik;

                    // Clear before Merge, otherwise accounts no longer returned would stay in the
                    // list.
                    ds.XTPKOpis.Clear();
                    ds.XTPKOpis.Merge(z.XTPKOpis);
                }
            }
            else
            {
                try
                {
                    // Without the dialog the controller fills the bound data set directly, and a
                    // failure is only reported.
                    cntrl.PobierzKontaDoKartoteki(
                        parametry, ds);
                }
                catch (Exception e)
                {

                    Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", e);
                }
            }

            bdsKonta.ResumeBinding();
            // Forces the grid to re-read the list, since rows were replaced while binding was
            // suspended.
            bdsKonta.ResetBindings(false);

            if (zaznaczoneKonto != null)
            {
                int position = bdsKonta.Find(ds.XTPKOpis.KontoPrezentacjaColumn.ColumnName, zaznaczoneKonto);

                // If the account is no longer present, Find gives a negative result and the
                // position stays where ResetBindings put it.
                if (position >= 0 && bdsKonta.Position != position)
                {
                    bdsKonta.Position = position;
                }

            }

            // The flag is cleared before the explicit reload, because OdswiezDaneKonta itself
            // checks nothing and later position changes must reload again.
            blokadaOdswiezeniaDaneKonta = false;

            OdswiezDaneKonta();

            dgKonta.Redraw = wczesniejszyRedraw;
        }

        /// <summary>
        /// Rebuilds the entry grid's columns for the current parameters while keeping the values
        /// typed in the filter row.
        /// </summary>
        private void OdswiezSiatkeDekretow()
        {
            CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(upr, Okres);

            Dictionary<string, object> filtr = dgDekrety.filterRow.DajWypelnionyFiltr();

            bool wczesniejszyRedraw = dgDekrety.Redraw;
            dgDekrety.Redraw = false;

            dgDekrety.AutoGenerateColumns = true;
            // Detaching the source with auto-generation on makes the grid create its columns anew
            // from the table schema that the controller rebuilds next.
            dgDekrety.DataSource = null;

            cntrl.UtworzKolumnyDekretyKonta(parametry, ds);

            dgDekrety.DataSource = bdsDekrety;

            // Switched off again so later rebinding does not replace the captions, formats and
            // visibility set below.
            dgDekrety.AutoGenerateColumns = false;

            Type decimalType = typeof(decimal);
            Type stringType = typeof(string);

            foreach (DataColumn c in ds.DekretyKonta.Columns)
            {
                Column gridC = dgDekrety.Cols[c.ColumnName];

                // Technical and key columns are hidden; the period column is shown renamed, and
                // every other column gets its format, caption and alignment from the table
                // column's extended properties.
                if (c == ds.DekretyKonta.RokColumn || c == ds.DekretyKonta.McColumn ||
                    c == ds.DekretyKonta.DowodNrColumn || c == ds.DekretyKonta.ZnacznikColumn ||
                    c == ds.DekretyKonta.KontoPrezentacjaColumn || c == ds.DekretyKonta.KontoTPKColumn ||
                    c == ds.DekretyKonta.SyWalutyColumn || c == ds.DekretyKonta.DekretKwotaWalWNColumn ||
                    c == ds.DekretyKonta.DekretKwotaWalMAColumn || c == ds.DekretyKonta.DekretKwotaWNColumn ||
                    c == ds.DekretyKonta.DekretKwotaMAColumn || 
                    c == ds.DekretyKonta.CustPoziomSumyColumn || c == ds.DekretyKonta.CustNazwaSumyColumn)
                {
                    gridC.Visible = false;
                }
                else if (c == ds.DekretyKonta.ExprRokMiesiacColumn)
                {
                    gridC.Caption = "Okres";
                }
                else
                {
                    // Only decimal columns get a number format, taken from the column's extended
                    // property.
                    if (gridC.DataType == decimalType)
                    {
                        gridC.Format = (string)c.ExtendedProperties[DSKartotekiKsiegaGlowna.KluczDekretyKontaFormatDecimalWartosci];
                    }

                    if (c.ExtendedProperties.ContainsKey(DSKartotekiKsiegaGlowna.KluczDekretyKontaNazwaKolumny))
                    {
                        gridC.Caption = (string)c.ExtendedProperties[DSKartotekiKsiegaGlowna.KluczDekretyKontaNazwaKolumny];
                    }

                    var align = TextAlignEnum.LeftCenter;
                    // Any column whose declared value type is present and not string is
                    // right-aligned; columns without that property stay left-aligned.
                    if (c.ExtendedProperties.ContainsKey(DSKartotekiKsiegaGlowna.KluczDekretyKontaTypDanychWartosci)
                        && (Type)c.ExtendedProperties[DSKartotekiKsiegaGlowna.KluczDekretyKontaTypDanychWartosci] !=
                        stringType)
                    {
                        align = TextAlignEnum.RightCenter;
                    }
                    gridC.TextAlign = align;
                }
            }

            // The filter values captured before the rebuild are reapplied to the new columns.
            dgDekrety.filterRow.UstawWypelnionyFiltr(filtr);
            
            dgDekrety.Redraw = wczesniejszyRedraw;
        }

        /// <summary>
        /// Clears and reloads the totals and entries of the selected account, then applies sorting,
        /// the totals-only filter, column widths and row styles, all with drawing suspended.
        /// </summary>
        private void OdswiezDaneKonta()
        {
            var konto = WybraneKonto;

            // Drawing of the whole control is suspended, and the finally block resumes it even
            // when a step throws.
            var app = new RedrawManager();
            try
            {
                app.SuspendDrawing(this);

                bool wczesniejszyRedrawDekrety = dgDekrety.Redraw;
                bool wczesniejszyRedrawSumy = dgSumyKonta.Redraw;

                dgDekrety.Redraw = false;
                dgSumyKonta.Redraw = false;

                bdsDekrety.SuspendBinding();
                // The old filter and sort are dropped before the tables are cleared; the sort is
                // set again from the loaded table below.
                bdsDekrety.Filter = null;
                bdsDekrety.Sort = null;
                bdsSumyKonta.SuspendBinding();

                ds.SumyKonta.Clear();
                ds.DekretyKonta.Clear();

                if (konto != null)
                {
                    string nzKonta;
                    try
                    {
                        // The label uses the composed name built from the name parts for the
                        // account; if building it fails for any reason, the account's own name is
                        // used instead.
                        string[] nazwaZlozona = XTPKOpis.NazwaZlozonaKonta(konto.KontoTPK, znakiKonta, Okres.okresO).AsEnumerable()
                        .Select(r => (string)r["Nazwa"]).ToArray();

                        nzKonta = string.Join(" ", nazwaZlozona);
                    }
                    catch
                    {
                        nzKonta = konto.NzKonta;
                    }

                    lblWybraneKonto.Text = string.Format("Kartoteka konta {0} - {1}", konto.KontoPrezentacja, nzKonta);

                    string[] kontaTPK;

                    // The account's own number always comes first, followed by any aggregated
                    // accounts. Example: an account with two aggregated numbers yields a
                    // three-element array with its own number at index 0.
                    if (konto.IsKontaTPKAgregowaneNull())
                    {
                        kontaTPK = new string[] { konto.KontoTPK };
                    }
                    else
                    {
                        var listaK = (System.Collections.Generic.List<string>)konto.KontaTPKAgregowane;
                        kontaTPK = new string[listaK.Count + 1];

                        kontaTPK[0] = konto.KontoTPK;
                        listaK.CopyTo(kontaTPK, 1);
                    }

                    if (PokazPasekPostepu)
                    {
                        RaportPostepuDialog dialog = new RaportPostepuDialog();
                        dialog.InformacjaFormat = "Pobieranie danych, proszę czekać...";
                        dialog.Text = "Kartoteki konta";
                        dialog.InformacjaPoczatkowa = "Pobieranie danych, proszę czekać...";
                        dialog.StylPaskaPostepu = ProgressBarStyle.Marquee;
                        dialog.MoznaAnulowac = false;

                        // Loads straight into the bound data set while the dialog is open; the
                        // delegate returns null because nothing needs merging.
                        dialog.Logika =
                            delegate (Standardy.IRaportPostepu reporter)
                            {
                                cntrl.PobierzDekretyKonta(
                                    konto.KontoPrezentacja, kontaTPK, parametry, ds);

                                return null;
                            };

                        dialog.ShowDialog(this.FindForm());

                        if (dialog.DialogResult == DialogResult.Abort)
                        {
                            OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji",
                                dialog.Blad);
                        }
                    }
                    else
                    {
                        try
                        {
                            cntrl.PobierzDekretyKonta(konto.KontoPrezentacja, kontaTPK, parametry, ds);
                        }
                        catch (Exception e)
                        {
                            Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", e);
                        }

                    }

                    // Takes over the sort that loading left on the table's default view.
                    bdsDekrety.Sort = ds.DekretyKonta.DefaultView.Sort;

                    if (parametry.PokazTylkoSumy)
                    {
                        // With totals only, the filter keeps just rows whose summary level is not
                        // zero, which hides every plain entry.
                        string filter = ds.DekretyKonta.CustPoziomSumyColumn.ColumnName + " <> 0";

                        dgDekrety.OriginalFilter = filter;
                        dgDekrety.UpdateFilter();
                    }
                    else
                    {
                        dgDekrety.OriginalFilter = null;
                        dgDekrety.UpdateFilter();
                    }
                }
                else
                {
                    lblWybraneKonto.Text = "Kartoteka konta";
                }

                bdsDekrety.ResumeBinding();
                bdsSumyKonta.ResumeBinding();

                // Widths are fixed after binding is resumed, so auto-sizing measures the newly
                // loaded rows.
                PoprawSzerokoscKolumnDekretow();

                UstawStylWierszySumKonta();
                UstawStylWierszyDekretow();

                dgDekrety.Redraw = wczesniejszyRedrawDekrety;
                dgSumyKonta.Redraw = wczesniejszyRedrawSumy;

                // Returns focus to the account list so keyboard movement between accounts keeps
                // working after a reload.
                dgKonta.Select();

                // The current entry may have changed or disappeared, so the button state is
                // recomputed.
                WlaczWylaczPrzyciskPokazDowod();
            }
            finally
            {
                app.ResumeDrawing(this);
            }
        }

        /// <summary>
        /// Alternates the background of the totals rows per currency group: the style switches each
        /// time SyWal differs from the previous row, with null treated as an empty string. Example:
        /// rows PLN, PLN, EUR, USD get styles 0, 0, 1, 0. The binding sort by SyWal keeps rows of
        /// one currency adjacent, so each group gets one colour.
        /// </summary>
        private void UstawStylWierszySumKonta()
        {
            CellStyle[] kolejneStyleWierszy = new CellStyle[] { stylWierszaSumyKonta, stylWierszaSumyKontaNaprzemiennie };
            int aktualnyStylWiersza = 0;
            string poprzedniaWartoscSyWal = null;

            for (int i = dgSumyKonta.Rows.Fixed; i < dgSumyKonta.Rows.Count; ++i)
            {
                Row r = dgSumyKonta.Rows[i];

                object dataSource = r.DataSource;
                if (dataSource != null)
                {
                    DSKartotekiKsiegaGlowna.SumyKontaRow sumyKonta = ((DataRowView)dataSource).Row as DSKartotekiKsiegaGlowna.SumyKontaRow;
                    string aktualnaWartoscSyWal = sumyKonta.IsSyWalNull() ? "" : sumyKonta.SyWal;

                    if (poprzedniaWartoscSyWal != null && poprzedniaWartoscSyWal != aktualnaWartoscSyWal)
                    {
                        aktualnyStylWiersza = (aktualnyStylWiersza + 1) % kolejneStyleWierszy.Length;
                    }

                    r.Style = kolejneStyleWierszy[aktualnyStylWiersza];
                    poprzedniaWartoscSyWal = aktualnaWartoscSyWal;
                }
            }
        }



        private void UstawStylWierszyDekretow()
        {
            // Extra-sum rows are only italicised when additional sums are configured and plain
            // entries are shown too; with totals only every row is a sum and there is nothing to
            // set apart.
            if (parametry.DodatkoweSumyNrKolumn != null && parametry.DodatkoweSumyNrKolumn.Length > 0 &&
                !parametry.PokazTylkoSumy)
            {
                for (int i = dgDekrety.Rows.Fixed; i < dgDekrety.Rows.Count; ++i)
                {
                    Row r = dgDekrety.Rows[i];

                    object dataSource = r.DataSource;
                    if (dataSource != null && ((DSKartotekiKsiegaGlowna.DekretyKontaRow)((DataRowView)dataSource).Row).CustPoziomSumy > 0)
                    {
                        r.Style = stylWierszaDodatkowychSum;
                    }
                }
            }
        }

        /// <summary>
        /// Merges the current visible entry-column widths into the dictionary by column name,
        /// keeping the larger value when a name is already present.
        /// </summary>
        private void PobierzSzerokoscKolumnJezeliWieksze(Dictionary<string, int> szerokosci)
        {
            for (int c = dgDekrety.Cols.Fixed; c < dgDekrety.Cols.Count; c++)
            {
                Column kolumna = dgDekrety.Cols[c];

                if (kolumna.Visible)
                {
                    int szerokosc;
                    if (szerokosci.TryGetValue(kolumna.Name, out szerokosc))
                    {
                        if (szerokosc < kolumna.Width)
                        {
                            szerokosci[kolumna.Name] = kolumna.Width;
                        }
                    }
                    else
                    {
                        szerokosci.Add(kolumna.Name, kolumna.Width);
                    }
                }
            }
        }

        /// <summary>
        /// Auto-sizes the entry columns and rows, then clamps each visible column between the
        /// minimum and maximum width. Example: a scaling width of 1.5 gives a padding of 6, a
        /// minimum of 52 and a maximum of 375 pixels, the casts truncating 52.5.
        /// </summary>
        private void PoprawSzerokoscKolumnDekretow()
        {
            int margines = marginesKolumny;
            if (dgDekrety.WspolczynnikSkalowania != SizeF.Empty)
            {
                margines = (int)(margines * dgDekrety.WspolczynnikSkalowania.Width);
            }

            // Starts at row 0 so the header caption widths count as well as the data.
            dgDekrety.AutoSizeCols(0, dgDekrety.Cols.Fixed, dgDekrety.Rows.Count - 1, dgDekrety.Cols.Count - 1,
                margines, AutoSizeFlags.None);
            dgDekrety.AutoSizeRows();

            int minSzerokosc = minSzerokoscKolumnyDekrety;
            if (dgDekrety.WspolczynnikSkalowania != SizeF.Empty)
            {
                minSzerokosc = (int)(minSzerokoscKolumnyDekrety * dgDekrety.WspolczynnikSkalowania.Width);
            }

            int maxSzerokosc = maxSzerokoscKolumnyDekrety;
            if (dgDekrety.WspolczynnikSkalowania != SizeF.Empty)
            {
                maxSzerokosc = (int)(maxSzerokoscKolumnyDekrety * dgDekrety.WspolczynnikSkalowania.Width);
            }

            for (int c = dgDekrety.Cols.Fixed; c < dgDekrety.Cols.Count; c++)
            {
                Column kolumna = dgDekrety.Cols[c];

                if (kolumna.Visible)
                {
                    if (kolumna.Width < minSzerokosc)
                    {
                        kolumna.Width = minSzerokosc;
                    }
                    else if (kolumna.Width > maxSzerokosc)
                    {
                        kolumna.Width = maxSzerokosc;
                    }
                }
            }
        }

        /// <summary>
        /// The button is enabled only for a plain entry, that is a current row whose summary level
        /// is zero; summary rows have no source document to open.
        /// </summary>
        private void WlaczWylaczPrzyciskPokazDowod()
        {
            DataRow dekret = WybranyDekret;
            btnPokazDowod.Enabled = dekret != null && (int)dekret[ds.DekretyKonta.CustPoziomSumyColumn.ColumnName] == 0;
        }

        private void UCGridKartotekiKonta_Load(object sender, EventArgs e)
        {
            // Stops at design time, when there is no period or data access to use.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || DesignMode) return;

            // Okres must already be set here; its period value feeds the controller, the special
            // account characters and every colour lookup below.
            cntrl = new CntrlKartoteki(UCGridKartotekiKonta.upr, Okres);
            znakiKonta = FKParGlob.DajZnakiSpecjalneKonta(Okres.okresO);

            // Each colour is read by a setting key for the current period, with the present colour
            // as fallback. Alternate rows of the account list are given the same colour so that
            // list shows no banding.
            dgKonta.Styles.Normal.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(
            Okres.okresO, "25KolKartK", dgKonta.Styles.Normal.BackColor);
            dgKonta.Styles.Alternate.BackColor = dgKonta.Styles.Normal.BackColor;

            dgDekrety.Styles.Normal.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(
            Okres.okresO, "30KolKartK", dgDekrety.Styles.Normal.BackColor);
            dgDekrety.Styles.Alternate.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(
            Okres.okresO, "40KolKartK", dgDekrety.Styles.Alternate.BackColor);

            // These are the style objects used by UstawStylWierszySumKonta, so recolouring them
            // here changes both totals banding colours.
            stylWierszaSumyKonta.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(
            Okres.okresO, "30KolKartK", stylWierszaSumyKonta.BackColor);

            stylWierszaSumyKontaNaprzemiennie.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(
            Okres.okresO, "40KolKartK", stylWierszaSumyKontaNaprzemiennie.BackColor);
        }

        private void bdsKonta_CurrentChanged(object sender, EventArgs e)
        {
            // While OdswiezKonta is rebinding the list the event is ignored, and OdswiezKonta does
            // one reload at the end.
            if (!blokadaOdswiezeniaDaneKonta)
            {
                OdswiezDaneKonta();
            }
        }

        /// <summary>
        /// On summary rows, when additional sums are configured, this prefixes "∑ " to the sort key
        /// columns that the summary level covers and blanks the finer ones. With three key columns
        /// the last summed index is 3 minus the level: level 1 gives 2, so all three get the
        /// prefix; level 2 gives 1, so the third is blanked.
        /// </summary>
        private void dgDekrety_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (e.Row >= dgDekrety.Rows.Fixed && e.Col >= dgDekrety.Cols.Fixed &&
                parametry.DodatkoweSumyNrKolumn != null && parametry.DodatkoweSumyNrKolumn.Length > 0)
            {
                object dataSource = dgDekrety.Rows[e.Row].DataSource;

                if (dataSource != null)
                {
                    DSKartotekiKsiegaGlowna.DekretyKontaRow dekret = ((DataRowView)dataSource).Row as DSKartotekiKsiegaGlowna.DekretyKontaRow;

                    if (dekret.CustPoziomSumy > 0)
                    {
                        string nazwaKolumny = dgDekrety.Cols[e.Col].Name;
                        // Columns without a name cannot be matched against the key list or the
                        // blanked column names, so they are drawn unchanged.
                        if (String.IsNullOrWhiteSpace(nazwaKolumny)) return;

                        // The current cell of a summary row is drawn with the extra-sums style
                        // too, matching the rest of that row, unless only totals are shown.
                        if (e.Col == dgDekrety.Col &&
                            e.Row == dgDekrety.Row && !parametry.PokazTylkoSumy)
                        {
                            e.Style = stylWierszaDodatkowychSum;
                        }
                        
                        // Only a non-negative index marks the column as one of the sort keys;
                        // other columns keep their text here.
                        int indeksKolumnyWKluczu = kolumnySortowania.FirstIndexOf(k => k == nazwaKolumny);
                        if (indeksKolumnyWKluczu >= 0)
                        {
                            int ostatniaKolumnaSumowana = kolumnySortowania.Length - dekret.CustPoziomSumy;

                            if (indeksKolumnyWKluczu > ostatniaKolumnaSumowana)
                            {
                                e.Text = string.Empty;
                            }
                            else
                            {
                                e.Text = "∑ " + e.Text;
                            }
                        }
                        // With plain entries shown, these named columns are left empty on summary
                        // rows.
                        if (!parametry.PokazTylkoSumy)
                        {
                            if (nazwaKolumny == kolumna15 || nazwaKolumny == kolumna16
                                || nazwaKolumny == kolumna21 || nazwaKolumny == kolumna22)
                                e.Text = string.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the button in step with the entry the user moves to.
        /// </summary>
        private void bdsDekrety_CurrentChanged(object sender, EventArgs e)
        {
            WlaczWylaczPrzyciskPokazDowod();
        }

        private void btnPokazDowod_Click(object sender, EventArgs e)
        {
            DataRow dekret = WybranyDekret;
            // The same plain-entry check as the button state, repeated in case the click arrives
            // for a row that no longer qualifies.
            if (dekret != null && (int)dekret[ds.DekretyKonta.CustPoziomSumyColumn.ColumnName] == 0)
            {
                try
                {
                    CntrlObslugaDowodow cntrl = new CntrlObslugaDowodow(upr, Okres);

                    int par = Okres.okresO;
                    // The entry's year, month and document number, together with the current
                    // period, identify the document header that is loaded and shown with this
                    // control's form as owner.
                    int rok = (int)dekret[ds.DekretyKonta.RokColumn.ColumnName];
                    int mc = (int)dekret[ds.DekretyKonta.McColumn.ColumnName];
                    string dowod = (string)dekret[ds.DekretyKonta.DowodNrColumn.ColumnName];

                    var fkDowNag = FKDowNag.DajObiekt(par, rok, mc, dowod);
                    cntrl.WyswietlDowod(fkDowNag, FindForm());

                }
                catch (Exception ex)
                {
                    // Any failure while loading or showing the document is reported and not thrown
                    // further.
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd w funkcji wyświetalnia dowodu", "Błąd", ex);
                }
            }
        }
    }
}
