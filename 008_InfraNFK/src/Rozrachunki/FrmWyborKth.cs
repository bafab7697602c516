/*
 * Form for choosing a counterparty to reconcile. The filters (cut-off date, checked currencies,
 * two account-scope checkboxes) are passed to cntrl.DajKontrahentowDoUzgadniania, which fills ds;
 * the grid shows ds through bds. The first load runs in Shown, and later filter changes reload
 * only while the form is visible. The header checkbox chkRows and grid column 1 are kept in step
 * through the shared work flag. The two buttons start automatic settlement for the accounts of
 * ticked rows, or open detailed reconciliation for the current row; both reload the list
 * afterwards.
 */
using Infra.Standardy;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Pomocnicze;
using Infra.XInfra;

namespace Infra.NFK.Rozrachunki
{
     public partial class FrmWyborKth : Form
     {
          private CntrlUzgadnianie cntrl;
          private Uprawnienia upr;
          /// <summary>
          /// Non-null only while a GetData call that created it is running, so a nested GetData
          /// reuses it instead of opening a second splash.
          /// </summary>
          private SplashDialog sd;
          private XOkresy okres;

          // flaga aby po wykonaniu zmiany wartości w atrybutach grida nie doszło do zmiany w grupie
          private bool work = true;

          /// <summary>
          /// Currencies are loaded before _CheckedIndices is set, because the index range depends
          /// on the row count. Setting the date fires ValueChanged, but Visible is still false
          /// here, so no data is fetched until Shown.
          /// </summary>
          public FrmWyborKth(CntrlUzgadnianie cntrl, Uprawnienia upr, XOkresy okres)
          {
               InitializeComponent();

               this.okres = okres;
               this.upr = upr;
               this.cntrl = cntrl;

               GetWaluty();

               dtpDoDaty.Value = DateTime.Today;

               // Checks every currency. For example, 3 active currencies give indices [0, 1, 2],
               // and FormatWybor then shows "Wszystkie".
               cmbWaluta._CheckedIndices = Enumerable.Range(0, ds.XWykazWalut.Count).ToArray();
          }

          private void GetWaluty()
          {
               // Cleared first so XWykazWalut holds only what DajWszystkoAktywne loads on this
               // call.
               ds.XWykazWalut.Clear();
               XWykazWalut.DajWszystkoAktywne(ds);
          }

          /// <summary>
          /// Turns off grid redraw and opens a splash unless one is already up. It then gathers the
          /// codes of the checked currencies and lets the controller refill ds from them. Finally
          /// it fits row heights to the new data and restores redraw.
          /// </summary>
          private void GetData(bool refreshDisplay)
          {
               // The previous Redraw value is kept so a caller that had already switched redraw
               // off is not overridden.
               bool redraw = dg.Redraw;
               dg.Redraw = false;

               bool splashCreate = false;
               try
               {
                    if (sd == null)
                    {
                         sd = new SplashDialog("Proszę czekać...", "Pobieranie danych, proszę czekać.");
                         sd.Show();
                         splashCreate = true;
                    }

                    List<string> sywalutyWybrane = new List<string>();
                    foreach (DataRowView k in cmbWaluta._CheckedItems)
                    {
                         DSWyborKth.XWykazWalutRow wr = (DSWyborKth.XWykazWalutRow)k.Row;
                         sywalutyWybrane.Add(wr.SyWaluty);
                    }

                    // Only the date part is passed, so any time of day in the editor is ignored.
                    cntrl.DajKontrahentowDoUzgadniania(dtpDoDaty.Value.Date, sywalutyWybrane.ToArray(), chkJednoKonto.Checked, chkRozneKonta.Checked, ds);

                    dg._DopasujWysokoscWierszy();

                    dg.Redraw = redraw;

                    // Only the call that opened the splash closes it and clears sd, so an outer
                    // caller's splash stays up.
                    if (splashCreate)
                    {
                         sd.Close();
                         sd = null;
                    }

               }
               catch (Exception ex)
               {
                    if (splashCreate)
                    {
                         sd.Close();
                         sd = null;
                    }
                    // Errors are shown to the user and not rethrown, so the form stays open with
                    // whatever ds holds.
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd przy pobieraniu danych", "Błąd", this, ex);
               }
          }

          private void infraFlexGrid1_Click(object sender, EventArgs e)
          {

          }

          /// <summary>
          /// Clearing work makes dg_AfterEdit return at once if the cell writes below raise it.
          /// Without this, the grid would try to resynchronise chkRows while it is being applied.
          /// </summary>
          private void chkRows_CheckedChanged(object sender, EventArgs e)
          {
               if(!work) return;
               work = false;

               //zaznaczenie/odznaczenie wszystkich elementów w gridzie

               for(int i = dg.Rows.Fixed; i < dg.Rows.Count; i++)
                    dg.Rows[i][1] = chkRows.Checked;

               work = true;
          }
          
          /// <summary>
          /// After the user edits the checkbox column of a data row, chkRows is set to whether
          /// every row is now ticked. With work false, the resulting chkRows_CheckedChanged returns
          /// early, so the other rows keep their state. Example: 3 rows with one unticked leaves
          /// chkRows unchecked and the other two rows ticked.
          /// </summary>
          private void dg_AfterEdit(object sender, RowColEventArgs e)
          {
               if(!work) return;
               work = false;
               
               // w momencie zmiany wartości zaznaczenia elementów w gridzie

               // jeżeli zmieniano checkboxa
               if (e.Col == 1 && e.Row >= dg.Rows.Fixed)
               {
                    bool checkAll = true;
                    for (int i = dg.Rows.Fixed; i < dg.Rows.Count; i++)
                    {
                         // Each cell in column 1 is expected to hold a bool, since the value is
                         // cast directly.
                         if (!(bool)dg.Rows[i][1])
                              checkAll = false;
                    }

                    // jeżeli wszystkie zaznaczone to zaznaczam checkbox.
                    if (checkAll)
                         chkRows.Checked = true;
                    else
                         chkRows.Checked = false;
               }

               work = true;
          }

          private void infraCheckBoxComboBox1__FormatLista(object sender, ListControlConvertEventArgs e)
          {
               // Each dropdown entry reads as the currency code, " - ", then the currency name.
               DSWyborKth.XWykazWalutRow wr = (DSWyborKth.XWykazWalutRow)((DataRowView)e.ListItem).Row;
               e.Value = wr.SyWaluty + " - " + wr.NaWaluty;
          }

          /// <summary>
          /// Text shown for the selection. When the number of selected items equals the number of
          /// currencies, it shows "Wszystkie"; otherwise it shows the codes joined by ", ".
          /// Example: 2 of 5 checked, say PLN and EUR, gives "PLN, EUR".
          /// </summary>
          private void infraCheckBoxComboBox1__FormatWybor(object sender, ListControlConvertEventArgs e)
          {
               object[] items = e.ListItem as object[];
               if (ds.XWykazWalut.Count == items.Length)
               {
                    e.Value = "Wszystkie";
                    return;
               }

               string result = "";
               for (int i = 0; i < items.Length; i++)
               {
                    DSWyborKth.XWykazWalutRow wr = (DSWyborKth.XWykazWalutRow)((DataRowView)items[i]).Row;
                    if (result != "") result += ", ";
                    result += wr.SyWaluty;
               }
               e.Value = result;
          }

          private void FrmWyborKth_Load(object sender, EventArgs e)
          {
               // Attaches the accounting period okres to the form; false is passed as the third
               // argument.
               CntrlXOkresy.ExtendForm(this, okres, false);
          }

          private void FrmWyborKth_Shown(object sender, EventArgs e)
          {
               // The first fetch happens here rather than in the constructor or Load, once the
               // form is visible.
               GetData(true);
          }

          private void chkJednoKonto_CheckedChanged(object sender, EventArgs e)
          {
               // The Visible check keeps changes made during construction from starting a fetch.
               if (Visible) GetData(true);
          }

          private void chkRozneKonta_CheckedChanged(object sender, EventArgs e)
          {
               if (Visible) GetData(true);
          }

          private void chkRozlAutomat_CheckedChanged(object sender, EventArgs e)
          {
               if (Visible) GetData(true);
          }

          private void dtpDoDaty_ValueChanged(object sender, EventArgs e)
          {
               if (Visible) GetData(true);
          }

          private void cmbWaluta_TextChanged(object sender, EventArgs e)
          {
               if(Visible) GetData(true);
          }

          /// <summary>
          /// Does nothing when the list is empty. Accounts are taken from WyborKth rows whose
          /// presentation row, found by SySlow and Analityka, is ticked (ph). Rows with no
          /// presentation match are skipped, and each account appears once after Distinct, even
          /// when several ticked counterparties share it.
          /// </summary>
          private void btnAutoRozl_Click(object sender, EventArgs e)
          {
               if (ds.WyborKthPrezentacja.Rows.Count > 0)
               {
                    DateTime dataDo = dtpDoDaty.Value.Date;
                    string[] waluty = ((object[])cmbWaluta._CheckedItems).Cast<DataRowView>().Select(rv => ((DSWyborKth.XWykazWalutRow) rv.Row).SyWaluty).ToArray();
                    string[] kontaDoAnalizy = ds.WyborKth.Select(w => new { w, wPrezentacja = ds.WyborKthPrezentacja.FindBySySlowAnalityka(w.SySlow, w.Analityka) })
                                                            .Where(a => a.wPrezentacja != null && a.wPrezentacja.ph)
                                                            .Select(a => a.w.Konto)
                                                            .Distinct()
                                                            .ToArray();

                    using (var raport = new RaportPostepuDialog())
                    {
                         raport.InformacjaFormat = "{0}";
                         raport.Text = "Automatyczne rozliczanie";
                         raport.InformacjaPoczatkowa = "Wykonywanie akcji, proszę czekać...";
                         raport.StylPaskaPostepu = ProgressBarStyle.Marquee;
                         raport.MoznaAnulowac = true;
                         // The dialog runs this with a progress reporter, and its Wynik is read
                         // below as the number of settlements created.
                         raport.Logika = reporter => cntrl.AutomatycznieRozlicz(kontaDoAnalizy, waluty, dataDo, reporter);
                         raport.ShowDialog(this);
                         // Abort signals an exception, reported through raport.Blad. Cancel means
                         // the user stopped the run, and the count created so far is still shown.
                         if (raport.DialogResult == DialogResult.Abort)
                         {
                              OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji.", raport.Blad);
                         }
                         else
                         {
                              int liczbaUtworzonychRozliczen = (int)raport.Wynik;
                              if (raport.DialogResult == DialogResult.Cancel)
                              {
                                   MessageBox.Show(
                                        String.Format("Automatyczne rozliczanie zostało przerwane. Utworzono: {0} rozliczeń.", liczbaUtworzonychRozliczen),
                                        "Automatyczne rozliczanie", 
                                        MessageBoxButtons.OK, 
                                        MessageBoxIcon.Information
                                   );
                              }
                              else
                              {
                                   MessageBox.Show(
                                        String.Format("Automatyczne rozliczanie zakończone. Utworzono: {0} rozliczeń.", liczbaUtworzonychRozliczen),
                                        "Automatyczne rozliczanie",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                              }
                         }
                         // Reloads whatever the outcome, since settlements may have been created
                         // even after a cancel.
                         GetData(true);
                    }
               }
          }

		  /// <summary>
		  /// Needs a current data row below the fixed header rows. The row's SySlow and Analityka,
		  /// trimmed, preselect the reconciliation form, and the same pair is used afterwards to
		  /// find the row again.
		  /// </summary>
		  private void btnUzgadnianie_Click(object sender, EventArgs e)
          {
               if (ds.WyborKthPrezentacja.Rows.Count > 0)
               {
                    if (dg.Row >= dg.Rows.Fixed)
                    {
                         string sySlow = dg[dg.Row, "SySlow"].ToString().Trim();
                         string kth = dg[dg.Row, "Analityka"].ToString().Trim();

                         // Opens the reconciliation form modally with a settlement handle for the
                         // same permissions and period.
                         using (FrmUzgadnianieRozrachunkow frm = new FrmUzgadnianieRozrachunkow(upr, CntrlRozrachunki.DajUchwyt(upr,okres), okres))
                         {
                              frm.DaneWprowadzoneSySlow = sySlow;
                              frm.DaneWprowadzoneKth = kth;
                              frm.ShowDialog(this);

                              // Reloads first, because the reconciliation may change the list. The
                              // loop then moves the cursor to a row whose key pair matches the one
                              // just handled.
                              GetData(true);

                              // ustawiam focus
                              for (int i = dg.Rows.Fixed; i < dg.Rows.Count - 1; i++)
                              {
                                   if (sySlow == dg[i, "SySlow"].ToString().Trim()
                                        && kth == dg[i, "Analityka"].ToString().Trim())
                                        dg.Row = i;
                              }
                         }
                    }
                    else OknaDialogowe.AsteriskSzablon("Nie wybrano pozycji");
               }
          }

          /// <summary>
          /// Reloads the account settlement features for okres.okresO and groups the accounts. An
          /// account without GrupaRoz forms its own group keyed by its account number; the others
          /// are grouped by GrupaRoz as text. Each group takes its algorithm and method from its
          /// first account: AlgRoz/MetRoz if it has no group, otherwise GrupaAlgRoz/GrupaMetRoz.
          /// Example: 201 and 202 with GrupaRoz 5, plus 203 with none, give groups "5" [201, 202]
          /// and "203" [203].
          /// </summary>
          private GrupaKontDoRozliczenia[] DajKontaDoAnalizyPogrupowaneWgGrupyRoz()
          {
               ds.FKRozrachunkiCechyKont.Clear();
               FKRozrachunkiCechy.DajRozrachunkiCechyKont(okres.okresO, ds.FKRozrachunkiCechyKont);

               return ds.FKRozrachunkiCechyKont.Select(cechyRozrach => new
                         {
                              kluczGrupy = cechyRozrach.IsGrupaRozNull() ? cechyRozrach.Konto : cechyRozrach.GrupaRoz.ToString(),
                              algRozGrupy = cechyRozrach.IsGrupaRozNull() ? cechyRozrach.AlgRoz : cechyRozrach.GrupaAlgRoz,
                              metRozGrupy = cechyRozrach.IsGrupaRozNull() ? cechyRozrach.MetRoz : cechyRozrach.GrupaMetRoz,
                              cechyRozrach = cechyRozrach
                         })
                         .GroupBy(a => a.kluczGrupy, a => a.cechyRozrach)
                         .Select(grupa => new { grupa, pierwszeKonto = grupa.First() })
                         .Select(a => new { a, algRozGrupy = a.pierwszeKonto.IsGrupaRozNull() ? a.pierwszeKonto.AlgRoz : a.pierwszeKonto.GrupaAlgRoz  })
                         .Select(a => new { a, metRozGrupy = a.a.pierwszeKonto.IsGrupaRozNull() ? a.a.pierwszeKonto.MetRoz : a.a.pierwszeKonto.GrupaMetRoz })
                         .Select(a => new GrupaKontDoRozliczenia
                         {
                              IdGrupy = a.a.a.grupa.Key,
                              AlgRozGrupy = a.a.algRozGrupy,
                              MetRozGrupy = a.metRozGrupy,
                              KontaWGrupie = a.a.a.grupa.Select(k => k.Konto).ToArray()
                              
                         })
                         .ToArray();
          }

     }
}
