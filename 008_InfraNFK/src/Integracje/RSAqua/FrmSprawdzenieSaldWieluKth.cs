/*
 * A form that builds a set of counterparties and shows a balance comparison for each of them in a
 * grid. The counterparties come either from a range within one dictionary, picked in the two range
 * combos, or from typed "SySlow;SyKth" lines. When the form loads, it fills the dictionary list,
 * selects a dictionary and loads both range combos. The radio buttons decide which of the two
 * input panels is enabled and which branch DajWybranychKth takes. OdswiezDane passes that set and
 * an optional date to CntrlRSAquaObsluga inside a progress dialog, then copies the results into
 * dsSalda, which the grid displays.
 */
using System;
using System.IO;
using System.Data;
using System.Data.Sql;
using System.Windows.Forms;

using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Infra.Formy;
using Infra.Standardy;
using Infra.Standardy.KatalogKth;
using Infra.Automaty;
using Infra.XInfra.Refleksja;
using Infra.NFK.Rozrachunki;
using Infra.XInfra;
using C1.Win.C1Report;
using C1.C1Preview;   


namespace Infra.NFK.Integracje.RSAqua
{
    public partial class FrmSprawdzenieSaldWieluKth : Form
    {
        /// <summary>
        /// Passed to every controller created here, together with okres; okres.okresO serves as the
        /// period id and upr.Login as the operator key.
        /// </summary>
        private readonly Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// While true, cmbLista_RowChange skips its refresh, so a selection change raised during
        /// that refresh is not handled a second time.
        /// </summary>
        private bool blokadaZdarzen;
        private XOkresy okres;

        public FrmSprawdzenieSaldWieluKth(Bezpieczenstwo.Uprawnienia upr, XOkresy okres)
        {
            InitializeComponent();
            this.upr = upr;
            this.okres = okres;

            pbIkona.Image = SystemIcons.Information.ToBitmap();
            Narzedzia.PoprawUlozenieToolStrip(this.toolStripContainer1.TopToolStripPanel);
        }

        /// <summary>
        /// Yields null when the combo has no selected row or the binding source has no current
        /// item.
        /// </summary>
        private DSUzgadnianieRozrachunkow.XNagObEwRow WybranySySlow
        {
            get
            {
                DSUzgadnianieRozrachunkow.XNagObEwRow wynik = null;
                if (cmbLista.SelectedIndex >= 0 && bdsSySlow.Current != null)
                {
                    wynik = (DSUzgadnianieRozrachunkow.XNagObEwRow)((DataRowView)bdsSySlow.Current).Row;
                }

                return wynik;
            }
        }

        /// <summary>
        /// Returns null when the combo holds DBNull or when its value is not a Kontrahent.
        /// </summary>
        private Kontrahent WybranaAnalityka(InfraKthCombo cmb)
        {
            Kontrahent wynik = null;
            if (!cmb.ValueIsDbNull)
            {
                wynik = cmb.Value as Kontrahent;
            }

            return wynik;
        }

        /// <summary>
        /// Reloads the dictionary rows for the period into dsRozrachunki, then reselects one by
        /// name; passing null keeps whatever selection the reload leaves.
        /// </summary>
        private void OdswiezListeSySlow(string doZaznaczenia)
        {
            int okresId = this.okres.okresO;

            CntrlRozrachunki cntrl = new CntrlRozrachunki(upr, okres);
            cntrl.UzgadnianieRozrachOdswiezListeSySlow(okresId, this.dsRozrachunki);

            this.ZaznaczSySlow(doZaznaczenia);
        }

        private void ZaznaczSySlow(string doZaznaczenia)
        {
            if (doZaznaczenia != null)
            {
                // Find returns -1 when no row matches, and the current selection then stays as it
                // is.
                int idx = bdsSySlow.Find(dsRozrachunki.XTPKOpis.SySlowColumn.ColumnName, doZaznaczenia);
                if (idx >= 0)
                {
                    this.cmbLista.SelectedIndex = idx;
                }
            }
        }

        /// <summary>
        /// Both range combos are filtered to the selected dictionary; with no dictionary selected,
        /// the filter is null.
        /// </summary>
        private void OdswiezListeAnalityka(InfraKthCombo cmbDoZaznaczenia, string doZaznaczenia)
        {
            string syslow = null;
            DSUzgadnianieRozrachunkow.XNagObEwRow wiersz = WybranySySlow;
            if (wiersz != null)
            {
                syslow = wiersz.SySlow;
            }

            cmbAnalitykaOd._FiltrSySlow = syslow;
            cmbAnalitykaOd.PobierzDane();

            cmbAnalitykaDo._FiltrSySlow = syslow;
            // Only the "from" combo fetches data; the "to" combo reuses the same set, so both list
            // identical counterparties after a single fetch.
            cmbAnalitykaDo.UstawDane(cmbAnalitykaOd.DajDane());

            // A counterparty is selected only when both arguments are given; Load and RowChange
            // pass nulls and select nothing.
            if (cmbDoZaznaczenia != null && doZaznaczenia != null)
            {
                cmbDoZaznaczenia.WybierzKth(syslow, doZaznaczenia);
            }
        }

        private void PokazUkryjFiltr()
        {
            if (chkBtnFiltr.Checked)
                infraFlexGrid1.ShowFilter();
            else
                infraFlexGrid1.HideFilter();
        }

        /// <summary>
        /// In range mode, SyKth values are compared as strings, ignoring case, not as numbers. For
        /// example, with the range "A100" to "A200", "A1000" is included because '1' sorts before
        /// '2', and "a150" is included too.
        /// </summary>
        private Kontrahent[] DajWybranychKth()
        {
            Kontrahent[] wynik = null;

            if (rbPrzedzialKth.Checked)
            {
                string syslown = WybranySySlow.SySlow;
                string syKthOd = WybranaAnalityka(cmbAnalitykaOd).SyKth;
                string syKthDo = WybranaAnalityka(cmbAnalitykaDo).SyKth;

                wynik = XInfra.XSlKth.DajWszystkoJakoKontrahent(syslown, null)
                                    .Select(kth => new { kth, czySyKthWiekszyRownyOd = string.Compare(kth.SyKth, syKthOd, true) >= 0 })
                                    .Select(a => new { a, czySyKthMniejszyRownyDo = string.Compare(a.kth.SyKth, syKthDo, true) <= 0 })
                                    .Where(a => a.a.czySyKthWiekszyRownyOd && a.czySyKthMniejszyRownyDo)
                                    .Select(a => a.a.kth)
                                    .ToArray();
            }
            else
            {
                // In list mode, all counterparties of all dictionaries are fetched and matched
                // against the parsed lines. A line without exactly one ';' is skipped. Parts are
                // not trimmed, and the join is exact and case-sensitive, so " ABC;001" matches
                // nothing. A line given twice yields that counterparty twice.
                Kontrahent[] kontrahenci = XInfra.XSlKth.DajWszystkoJakoKontrahent(null, null);

                List<KluczKth> kluczeKth = new List<KluczKth>();

                foreach (var k in this.txtKontrahenci.Lines)
                {
                    string[] skl = k.Split(';');
                    if (skl.Length == 2)
                    {
                        kluczeKth.Add(new KluczKth(skl[0], skl[1]));
                    }
                }

                wynik = kontrahenci
                            .Join(kluczeKth, kth => new { kth.SySlow, kth.SyKth }, k => new { k.SySlow, k.SyKth }, (kth, k) => kth)
                            .ToArray();
            }

            return wynik;
        }

        private void OdswiezDane()
        {
            try
            {
                // An empty date field is passed on as null.
                DateTime? dataSalda = null;
                if (!this.ideDataSalda.ValueIsDbNull)
                {
                    dataSalda = this.ideDataSalda.Value;
                }

                Kontrahent[] kontrahenci = this.DajWybranychKth();

                // Results are collected in a separate dataset, so the grid's dsSalda is left alone
                // while the calculation runs and is replaced only after the dialog closes.
                DSPorownanieSald dsTemp = new DSPorownanieSald();

                RaportPostepuDialog dlg = new RaportPostepuDialog();
                dlg.InformacjaFormat = "Obliczanie sald {0} (wykonano kroków: {1} z {2})";
                dlg.Text = "Obliczanie sald";
                dlg.InformacjaPoczatkowa = "Obliczanie sald, proszę czekać...";
                dlg.MoznaAnulowac = true;
                // The reporter lets the controller update the progress text, whose {0}, {1} and
                // {2} placeholders are filled from InformacjaFormat.
                dlg.Logika = (reporter) =>
                {
                    CntrlRSAquaObsluga cntrl = new CntrlRSAquaObsluga(upr, okres);
                    cntrl.DajPorownanieSald(kontrahenci, dataSalda, dsTemp, reporter);
                    return dsTemp;
                };
                dlg.ShowDialog(this);
                // On Abort the error stored in dlg.Blad is shown and dsSalda is not touched, so
                // the previous results stay visible. On Cancel the partial rows are shown along
                // with a notice.
                if (dlg.DialogResult == DialogResult.Abort)
                {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas obliczania sald.", "Obliczanie sald", this, dlg.Blad);
                }
                else if (dlg.DialogResult == DialogResult.Cancel)
                {
                    InfraToastNotifier.Informacja("Anulowano obliczanie. Niektóre salda nie zostały obliczone.", "");
                    // Clearing before the merge stops the rows of an earlier run from mixing with
                    // the new ones.
                    this.dsSalda.Clear();
                    this.dsSalda.Salda.Merge(dsTemp.Salda);
                }
                else
                {
                    this.dsSalda.Clear();
                    this.dsSalda.Salda.Merge(dsTemp.Salda);
                }
            }
            catch (Exception excp)
            {
                MessageBox.Show("Wystąpił błąd: " + excp.ToString());
            }
        }

        /// <summary>
        /// Exactly one radio button is checked at a time, so exactly one input panel is enabled.
        /// </summary>
        private void WlaczWylaczKontrolkiTrybPracy()
        {
            this.pnlPrzedzialKth.Enabled = this.rbPrzedzialKth.Checked;
            this.pnlWskazaniKth.Enabled = this.rbWskazaniKth.Checked;
        }

        private void FrmSprawdzenieSaldWieluKth_Load(object sender, EventArgs e)
        {
            try
            {

                string doZaznaczenia = null;
                this.OdswiezListeSySlow(doZaznaczenia);

                if (doZaznaczenia == null)
                {
                    // With exactly one dictionary row, that row is selected. Otherwise the
                    // operator's saved grupaKth for this period and login is reselected, if a
                    // setting exists and matches a row.
                    if (this.bdsSySlow.Count == 1)
                    {
                        cmbLista.SelectedIndex = 0;
                    }
                    else
                    {
                        FKDowUstawieniaOperator ustawienia = FKDowUstawieniaOperator.DajObiekt(okres.okresO, upr.Login);
                        if (ustawienia != null)
                        {
                            this.ZaznaczSySlow(ustawienia.grupaKth);
                        }
                    }
                }

                // The combos are loaded after the dictionary is chosen, so their filter follows
                // that choice; the panels then follow the default radio button, which the designer
                // sets to range mode.
                this.OdswiezListeAnalityka(null, null);
                this.WlaczWylaczKontrolkiTrybPracy();
            }
            catch (Exception excp)
            {
                OknaDialogowe.ErrorWLoad(excp);
            }
            finally
            {
                // Cleared here so that a failure during loading cannot leave cmbLista_RowChange
                // blocked.
                blokadaZdarzen = false;
            }
        }

        private void cmbLista_RowChange(object sender, EventArgs e)
        {
            if (!blokadaZdarzen)
            {
                blokadaZdarzen = true;
                try
                {
                    OdswiezListeAnalityka(null, null);
                }
                finally
                {
                    blokadaZdarzen = false;
                }
            }
        }

        /// <summary>
        /// Shared by both range combos; the sender decides which one gets the selection. Without a
        /// selected dictionary the click does nothing. If the search window returns no object, the
        /// combo's previous SyKth is reselected after the refresh.
        /// </summary>
        private void cmbAnalitykaOdDo_BtnSzukajClick(object sender, EventArgs e)
        {
            DSUzgadnianieRozrachunkow.XNagObEwRow wiersz = WybranySySlow;
            if (wiersz != null)
            {
                InfraKthCombo cmb = sender == cmbAnalitykaDo ? cmbAnalitykaDo : cmbAnalitykaOd;
                Kontrahent wybranaAnalityka = WybranaAnalityka(cmb);
                string doZaznaczenia = wybranaAnalityka != null ? wybranaAnalityka.SyKth : null;

                try
                {
                    CntrlRefleksja cntrl = new CntrlRefleksja(upr, okres);
                    IKlasaDziedzinowa obj = cntrl.DajObiektSzukanie(wiersz.SySlow, this, null);
                    if (obj != null)
                    {
                        doZaznaczenia = obj.I_DajKlucz();
                    }

                    OdswiezListeAnalityka(cmb, doZaznaczenia);
                }
                catch (Exception excp)
                {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wyszukiwaniu analityki", "Błąd", excp);
                }
            }
        }

        private void btnSprawdzSaldo_Click(object sender, EventArgs e)
        {
            OdswiezDane();
        }

        private void chkBtnFiltr_Click(object sender, EventArgs e)
        {
            this.PokazUkryjFiltr();
        }

        private void infraWordExcelToolStrip1_RefreshClick(EventArgs args, object sender)
        {
            OdswiezDane();
        }

        private void rbTrybPracy_CheckedChanged(object sender, EventArgs e)
        {
            this.WlaczWylaczKontrolkiTrybPracy();
        }

        private void btnPobierzWidocznychKth_Click(object sender, EventArgs e)
        {
            // The list is rebuilt from the rows currently in bdsSalda's view, one "SySlow;SyKth"
            // line each, which DajWybranychKth can parse back.
            this.txtKontrahenci.Clear();
            foreach (DataRowView drv in this.bdsSalda)
            {
                DSPorownanieSald.SaldaRow wiersz = (DSPorownanieSald.SaldaRow)drv.Row;
                this.txtKontrahenci.AppendText(wiersz.SySlow + ";" + wiersz.SyKth + Environment.NewLine);
            }

            // Checking this radio button raises CheckedChanged, which switches the enabled panel
            // to list mode.
            this.rbWskazaniKth.Checked = true;
        }

        private void btnWczytajListeKth_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog sfd = new OpenFileDialog())
            {
                sfd.FileName = "kontrahenci.txt";
                sfd.Title = "Wczytaj listę kontrahentów do analizy";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // The whole file replaces the text box contents; its lines are parsed later by
                    // DajWybranychKth.
                    string wartoscXml = File.ReadAllText(sfd.FileName);
                    this.txtKontrahenci.Text = wartoscXml;
                }
            }

        }

        private void btnZapiszListeKth_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.FileName = "kontrahenci.txt";
                sfd.Title = "Zapisz listę kontrahentów do analizy";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // The text box contents are written as they stand and replace the chosen file.
                    File.WriteAllText(sfd.FileName, this.txtKontrahenci.Text);
                }
            }
        }
    }
}
