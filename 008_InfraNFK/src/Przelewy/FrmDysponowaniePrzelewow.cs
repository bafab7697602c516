/*
 * Lists the payment orders of one bank account and lets the user add, edit, delete, duplicate and
 * move them, change their due date, check their accounts against the white list and export them
 * for the bank program. The caller creates the form with a period, sets XKontoB and DSet, then
 * calls OtworzFrmDysponowaniePrzelewow, which stores the permissions and controller and shows the
 * form modally. Almost every action passes plain HBDyspozycjePrzelewu objects to the controller
 * and then assigns DSet from cntrl.OdswiezDS(xkonto.nrKonta). That rebinds the grid and detail
 * fields and reruns PokazUkryj. Both cntrl and xkonto must therefore be set before any button or
 * checkbox handler runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.C1FlexGrid;
using System.IO;
using System.Data;
using Infra;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;
using Infra.NFK.BialeKontaBankowe;

using Infra.Narzedzia;

namespace Infra.NFK.Przelewy
{
    public partial class FrmDysponowaniePrzelewow : Form
    {
        /// <summary>
        /// Controller for data access, parameters and visibility flags; it stays null until
        /// OtworzFrmDysponowaniePrzelewow runs.
        /// </summary>
        CntrlPrzelewy cntrl;
        Uprawnienia upr;
        IWin32Window oknoRodzica;

        XKontaBankowe xkonto;
        /// <summary>
        /// Object copy of the row under the grid cursor, rebuilt by bs_CurrentChanged; null when
        /// the list is empty or the conversion fails.
        /// </summary>
        HBDyspozycjePrzelewu biezacyRekord;
        /// <summary>
        /// Copied from the controller on every PokazUkryj that runs with a controller present.
        /// </summary>
        Dictionary<string, HBParGlob> dicParametry;

        /// <summary>
        /// Replaces the whole dataset and points the binding source at it, so the grid and all
        /// bound text boxes follow the new data; PokazUkryj then refreshes buttons, checkboxes and
        /// the selection totals.
        /// </summary>
        public DSDysponowaniePrzelewow DSet
        {
            get { return ds; }
            set
            {
                ds = value;
                bs.DataSource = ds;
                PokazUkryj();
            }
        }

        /// <summary>
        /// Read from the controller on each access, so it needs cntrl to be set.
        /// </summary>
        bool CzyKlasyfikacjaBudzetowa
        {
            get { return cntrl.DajWartoscParametruBool("001CzyKlasyfBudz"); }
        }

        /// <summary>
        /// The setter dereferences value, so null is not accepted. It shows the account number in
        /// the lookup control, keyed by the account's own key, and builds the window header from
        /// number and description.
        /// </summary>
        public XKontaBankowe XKontoB
        {
            get { return xkonto; }
            set
            {
                xkonto = value;
                pskXKonto.CzlonPrzed = value.I_DajKlucz();
                pskXKonto.Text = value.nrKonta;
                labelNaglowek.Text = string.Format("Dysponowanie przelewów dla konta: {0} - {1}", value.nrKonta, value.I_PobierzOpis(pskXKonto.CzlonPrzed));
            }
        }
        /// <summary>
        /// Colour per white-list result code: unknown yellow, error red, empty white, and both
        /// dynamic and register hits green.
        /// </summary>
        private readonly Dictionary<XBialeKontaRaportKodEnum, Color> koloryBialeKonta = new Dictionary<XBialeKontaRaportKodEnum, Color>() {
            {XBialeKontaRaportKodEnum.nieznany,Color.Yellow},
            {XBialeKontaRaportKodEnum.blad,Color.Red},
            {XBialeKontaRaportKodEnum.puste,Color.White},
            {XBialeKontaRaportKodEnum.dynamiczna,Color.Green},
            {XBialeKontaRaportKodEnum.wykaz,Color.Green},
        };

        /// <summary>
        /// Accounting period handed to every child form and to the lookup and white-list
        /// controllers.
        /// </summary>
        XOkresy okres;

        public FrmDysponowaniePrzelewow(XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
        }

        /// <summary>
        /// PokazUkryj runs before ShowDialog so the checkboxes already reflect the controller when
        /// the form appears; btnOK only calls Close, which on a modal form yields
        /// DialogResult.Cancel.
        /// </summary>
        public DialogResult OtworzFrmDysponowaniePrzelewow(IWin32Window oknoRodzica_, Uprawnienia upr_, CntrlPrzelewy cntrl_)
        {
            upr = upr_;
            cntrl = cntrl_;
            oknoRodzica = oknoRodzica_;
            PokazUkryj();
            return ShowDialog(oknoRodzica);
        }

        private void PokazUkryj()
        {
            // The buttons that act on a current row are disabled while the list is empty.
            btnZmienKonto.Enabled = btnUsun.Enabled = btnZmien.Enabled = btnKopiuj.Enabled = btnDrukuj.Enabled = bs.Current != null;
            // The DSet setter can run before the controller is known; in that case only the row
            // buttons are updated.
            if (cntrl != null)
            {
                dicParametry = cntrl.DicParametry;

                chbHB.Enabled = cntrl.CzyUprawnionyHB;
                chbFK.Enabled = cntrl.CzyUprawnionyFK;
                chbKP.Enabled = cntrl.CzyUprawnionyKP;

                // A source system is shown only if the user is entitled to it and the controller's
                // display flag is on; a disabled box is always unchecked.
                chbHB.Checked = chbHB.Enabled && cntrl.CzyWyswietlacHB;
                chbFK.Checked = chbFK.Enabled && cntrl.CzyWyswietlacFK;
                chbKP.Checked = chbKP.Enabled && cntrl.CzyWyswietlacKP;

                btnDopiszPlace.Visible = cntrl.CzyDopisywacPlacowy;
                // Adding a payroll transfer is possible only while NKP transfers are shown.
                btnDopiszPlace.Enabled = chbKP.Checked;

                labelNFKDowod.Visible = chbFK.Checked && bs.Current != null;
                labelSplitPayment.Visible = (chbHB.Checked || chbFK.Checked) && bs.Current != null;
                labelKlasyfikacja.Visible = CzyKlasyfikacjaBudzetowa;

                DajIloscISumeZaznaczonych();
            }
        }

        private void DajIloscISumeZaznaczonych()
        {
            // Counts rows with Zaznaczony set and sums Kwota over those rows only. For example,
            // rows of 100, 50.50 and 20 with the first two marked give "Zaznaczonych: 2" and
            // "Suma: 150.50", formatted with N2 in the current culture.
            var il = ds.HBDyspozycjePrzelewu.Count(rw => rw.Zaznaczony);
            decimal su = 0;
            if (il > 0)
            {
                su = ds.HBDyspozycjePrzelewu.Sum(rw => rw.Zaznaczony ? rw.Kwota : 0);
            }
            labelIleZaznaczonych.Text = string.Format("Zaznaczonych: {0}", il.ToString());
            labelSumaZaznaczonych.Text = string.Format("Suma: {0}", su.ToString("N2"));
            if (il > 0)
            {
                btnUsun.Text = "&Usuń zaznaczone";
                btnKopiuj.Text = "&Powiel zaznaczone";
            }
            else
            {
                // With nothing marked the select-all caption is reset as well, because
                // btnZaznaczOdznacz_Click reads its own caption to decide whether to mark or
                // unmark.
                btnUsun.Text = "&Usuń";
                btnKopiuj.Text = "&Powiel";
                btnZaznaczOdznacz.Text = "Zaznacz &wszystko";
            }
        }

        private void OtworzSprawdzenieKontBialaLista()
        {
            try
            {
                var nazwaRaportu = "Przelewy " + DateTime.Today.ToString("yyyy-MM-dd");
                var dataZap = DateTime.Today;
                // This local report dataset hides the form's ds field, so the payment rows are
                // read through this.ds.
                var ds = new DSXBialeKontaRaport();
                foreach (var przelew in this.ds.HBDyspozycjePrzelewu)
                {
                    // Rows already flagged with the empty-account code are left out of the check.
                    if (!przelew.IsCustKontoBialeKodNull() && przelew.CustKontoBialeKod == XBialeKontaRaportKodEnum.puste.ToString())
                    {
                        continue;
                    }
                    if (przelew.SySlow != "XKP")
                    {// pomijaj placowe
                        // A missing NIP becomes an empty string, and a missing status becomes the
                        // unknown code. The account number is passed without spaces so equal
                        // accounts compare equal below.
                        ds.XBialeKontaRaport.AddXBialeKontaRaportRow(dataZap, przelew.IsCustNIPNull() ? "" : przelew.CustNIP, cntrl.DajKontoBezSpacji(przelew.KontoKth), przelew.IsCustKontoBialeKodNull() ? XBialeKontaRaportKodEnum.nieznany.ToString() : przelew.CustKontoBialeKod, DateTime.Now, przelew.SySlow, przelew.SyKth, upr.Login, DateTime.Now, przelew.IsCustNazwaPelnaNull() ? "" : przelew.CustNazwaPelna);
                    }
                }
                // Removes duplicate NIP and account pairs. Sorting puts rows that have both SySlow
                // and SyKth (key 0) ahead of rows lacking either (key 1). Each following row that
                // matches the first of its group is removed, so one row per pair survives,
                // preferring the one with source keys. Example: two rows for the same NIP and
                // account, one without SyKth, leave only the one that has it.
                var lst = ds.XBialeKontaRaport.Select(k => new
                {
                    k,
                    czySySlowSyKth = k.IsSySlowNull() || k.IsSyKthNull() ? 1 : 0
                })
                    .OrderBy(a => a.k.NIP)
                    .ThenBy(a => a.k.KontoBankowe)
                    .ThenBy(a => a.czySySlowSyKth).Select(a => a.k).ToArray();
                if (lst.Length > 1)
                {
                    var idNIP = lst[0].NIP;
                    var idRekonto = lst[0].KontoBankowe;
                    for (int i = 1; i < lst.Length; i++)
                    {
                        if (lst[i].NIP == idNIP && lst[i].KontoBankowe == idRekonto)
                        {
                            ds.XBialeKontaRaport.RemoveXBialeKontaRaportRow(lst[i]);
                        }
                        else
                        {
                            idNIP = lst[i].NIP;
                            idRekonto = lst[i].KontoBankowe;
                        }
                    }
                }

                // The verification form works on the prepared report dataset under the given
                // report name.
                using (var frmWer = new FrmBialeKontaWeryfikacja(upr, new CntrlBialeKontaBankowe(upr, okres), okres))
                {
                    frmWer.DaneWprowadzoneNazwaRaportu = nazwaRaportu;
                    frmWer.DaneWprowadzoneDS = ds;
                    frmWer.ShowDialog(this);
                }
                // odśwież listę, ponieważ po bieżącej weryfikacji, zmieniony jest w bazie KTH status żródłowego konta bankowego dostawcy
                DSet = cntrl.OdswiezDS(xkonto.nrKonta);
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy sprawdzaniu kont bankowych", "Błąd", ex);
            }
        }


        private void ZmienTerminZaplatyZaznaczonych()
        {
            // Marked rows are converted to objects; if none are marked, the row under the cursor
            // is used instead.
            var zaznaczone = ds.HBDyspozycjePrzelewu.Where(rw => rw.Zaznaczony).Select(rw => HBDyspozycjePrzelewu.DataRow2HBDyspozycjePrzelewu(rw)).ToArray();
            if (zaznaczone.Length == 0 && biezacyRekord != null)
            {
                zaznaczone = new HBDyspozycjePrzelewu[] { biezacyRekord };
            }
            if (zaznaczone.Length > 0)
            {
                // Proposes the first existing due date among the chosen transfers; if none has
                // one, FirstOrDefault yields the default DateTime.
                var default_wybor = zaznaczone.Where(z => z.terminZaplaty.HasValue).Select(z => z.terminZaplaty.Value).FirstOrDefault();
                using (var frmWyb = new FrmWyborDaty())
                {
                    // The picker allows dates from 1900-01-01 up to DateTime.MaxValue; only the
                    // date part of the answer is applied.
                    System.DateTime? wybor = frmWyb.PokazOkno("Zmień termin zapłaty", "Wprowdź termin zapłaty, jaki ustawić dla zaznaczonych przelewów", default_wybor, new System.DateTime(1900, 01, 01), System.DateTime.MaxValue, this);
                    if(wybor.HasValue)
                    {
                        using (var frmProg = new RaportPostepuDialog()) {
                            frmProg.InformacjaPoczatkowa = "Zmienianie terminu zapłaty...";
                            frmProg.InformacjaFormat = "Zmienianie terminu zapłaty ({1} z {2})";
                            frmProg.MoznaAnulowac = true;
                            // The controller updates the transfers inside the progress dialog,
                            // which supplies the reporter and allows cancelling; an Abort result
                            // means the work failed, and frmProg.Blad holds the exception shown to
                            // the user.
                            frmProg.Logika = (IRaportPostepu reporter) => {
                                cntrl.ZmienTerminZaplatyPrzelewow(zaznaczone, wybor.Value.Date, reporter);
                                return null;
                            };
                            if(frmProg.ShowDialog(this) == System.Windows.Forms.DialogResult.Abort)
                            {
                                OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas zmiany terminu zapłaty przelewów", "Błąd", frmProg.Blad);
                            }
                        }

                        // The list is reloaded whether the update succeeded, was cancelled or
                        // failed, so it shows what was actually stored.
                        DSet = cntrl.OdswiezDS(xkonto.nrKonta);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "Nie zaznaczono żadnych pozycji", "Zaznacz przelewy do zmiany terminu zapłaty");
            }
        }

        #region ZARZĄDZANIE KONTROLKAMI

        private void FrmDysponowaniePrzelewow_Load(object sender, EventArgs e)
        {
            // The checkbox handlers are attached here, after OtworzFrmDysponowaniePrzelewow has
            // already set the initial Checked values, so that first setting does not trigger a
            // reload.
            pskXKonto.ReadOnlyText = true;
            chbHB.CheckedChanged += new EventHandler(chbHB_CheckedChanged);
            chbFK.CheckedChanged += new EventHandler(chbFK_CheckedChanged);
            chbKP.CheckedChanged += new EventHandler(chbKP_CheckedChanged);
            // Marking a row in the editable grid ends with AfterEdit, which refreshes the count,
            // the sum and the button captions.
            fxGridWykaz.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(fxGridWykaz_AfterEdit);
        }

        private void bs_CurrentChanged(object sender, EventArgs e)
        {
            // Cleared first, so a failed or empty position leaves no stale record behind;
            // conversion errors are swallowed and also leave it null.
            biezacyRekord = null;
            try
            {
                if (BindingContext[bs].Position > -1)
                {
                    DataRowView dataRowView = ((DataRowView)bs.Current);
                    biezacyRekord = HBDyspozycjePrzelewu.DataRow2HBDyspozycjePrzelewu(dataRowView.Row);
                }
            }
            catch { }
            if (biezacyRekord != null)
            {
                // A null kontoBledne counts as a bad account, so the account box turns red unless
                // the row is explicitly marked valid.
                if (biezacyRekord.kontoBledne??true)
                {
                    txtKonto.BackColor = Color.Red;
                }
                else txtKonto.BackColor = SystemColors.Control;
            }
            else
                txtKonto.BackColor = SystemColors.Control;
        }

        #endregion

        #region OBSŁUGA GUZIKÓW PRZELEWÓW SYSTEMOWYCH

        private void btnDopisz_Click(object sender, EventArgs e)
        {
            using (FrmHBDyspozycjePrzelewuDM frmPrzelewy = new FrmHBDyspozycjePrzelewuDM(okres))
            {
                // A new NHB transfer is prefilled from the form's account and period, with the
                // first dictionary of category 'K', empty document number and zero amounts.
                var wprow = new HBDyspozycjePrzelewu();
                wprow.okresO = okres.okresO;
                wprow.kontoNasze = xkonto.nrKonta;
                wprow.bankNasz = pskXKonto._Nazwa;
                wprow.system = "NHB";
                wprow.kodProgWys = xkonto.hBProgram;
                wprow.sySlow = XNagObEw.DajPierwszyDlaKategorii('K');
                wprow.skopiowany = false;
                wprow.wskSP = false;
                wprow.nrDokumentu = "";
                wprow.kwotaNetto = 0;
                wprow.kwotaVAT = 0;
                // When budget classification is on, the fixed section and paragraph parameters are
                // stored; any error there leaves the classification unset rather than blocking the
                // add.
                if (CzyKlasyfikacjaBudzetowa)
                {
                    try
                    {
                        wprow.klasyfikBudzet = CntrlPrzelewy.KlasyfikacjaBudzetowa.DajStrDoBazy(cntrl.DajWartoscParametru("030Rozdzial_Staly"), cntrl.DajWartoscParametru("080Paragraf_Staly"));
                    }
                    catch
                    { }
                }

                frmPrzelewy.DaneWprowadzone = wprow;
                // The fourth argument opens the edit form in add mode; only an OK result writes
                // the returned object and reloads the list.
                if (frmPrzelewy.OtworzFrmHBDyspozycjePrzelewuDM(this, upr, xkonto, true, cntrl) == DialogResult.OK)
                {
                    wprow = frmPrzelewy.DaneWprowadzone;
                    cntrl.DopiszHBDyspozycjePrzelewu(wprow);
                    DSet = cntrl.OdswiezDS(xkonto.nrKonta);
                }
            }
        }

        private void btnDopiszFK_Click(object sender, EventArgs e)
        {
            using (FrmHBDyspozycjePrzelewuFK_D frmPrzelewyFK = new FrmHBDyspozycjePrzelewuFK_D(upr, cntrl, okres))
            {
                if (frmPrzelewyFK.OtworzFrmHBDyspozycjePrzelewuFK_D(this, xkonto) == DialogResult.OK)
                {
                    var wprow = frmPrzelewyFK.LST_Dysp_Rozrachunki;
                    // An OK with a null or empty list of settlements writes nothing.
                    if (wprow != null && wprow.Count > 0)
                    {
                        cntrl.DopiszPrzelewyGenerowaneZFK(wprow);
                        DSet = cntrl.OdswiezDS(xkonto.nrKonta);
                    }
                }
            }
        }

        private void btnDopiszPlace_Click(object sender, EventArgs e)
        {
            using (FrmHBDyspozycjePrzelewuKP_D frmPrzelewyKP = new FrmHBDyspozycjePrzelewuKP_D(okres))
            {
                var wprow = new HBDyspozycjePrzelewu();
                wprow.okresO = okres.okresO;
                wprow.kontoNasze = xkonto.nrKonta;
                wprow.bankNasz = pskXKonto._Nazwa;
                wprow.system = "NKP";
                wprow.kodProgWys = xkonto.hBProgram;
                // Uses the last payroll dictionary; Last throws if that list is empty.
                wprow.sySlow = XInfra.XKP.XKOP.DajLstSyslow().Last();
                frmPrzelewyKP.DaneWprowadzone = wprow;
                if (frmPrzelewyKP.OtworzFrmHBDyspozycjePrzelewuKP_D(this, upr, xkonto, cntrl) == DialogResult.OK)
                {
                    wprow = frmPrzelewyKP.DaneWprowadzone;
                    cntrl.DopiszHBDyspozycjePrzelewu(wprow);
                    DSet = cntrl.OdswiezDS(xkonto.nrKonta);
                }
            }
        }

        private void btnZmien_Click(object sender, EventArgs e)
        {
            using (FrmHBDyspozycjePrzelewuDM frmPrzelewy = new FrmHBDyspozycjePrzelewuDM(okres))
            {
                // Edits the object made from the current row; the button is enabled only while a
                // current row exists.
                frmPrzelewy.DaneWprowadzone = biezacyRekord;
                if (frmPrzelewy.OtworzFrmHBDyspozycjePrzelewuDM(this, upr, xkonto, false, cntrl) == DialogResult.OK)
                {
                    biezacyRekord = frmPrzelewy.DaneWprowadzone;
                    cntrl.ModyfikujHBDyspozycjePrzelewu(biezacyRekord);
                    DSet = cntrl.OdswiezDS(xkonto.nrKonta);
                }
            }
        }

        private void btnUsun_Click(object sender, EventArgs e)
        {
            // If any rows are marked, all marked rows are deleted after one confirmation;
            // otherwise only the row under the cursor is.
            if (ds.HBDyspozycjePrzelewu.Count(rw => rw.Zaznaczony) > 0)
            {
                if (MessageBox.Show("Czy na pewno usunąć WSZYSTKIE zaznaczone pozycje?", "Potwierdź usunięcie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SplashDialog splash = new SplashDialog("Usuwanie przelewów", "Trwa usuwanie przelewów");
                    splash.Show();
                    // Rows are converted to objects before deleting, so the controller never works
                    // on the DataRows being iterated; the list is reloaded once after all
                    // deletions.
                    ds.HBDyspozycjePrzelewu.Where(rw => rw.Zaznaczony).Select(rw => HBDyspozycjePrzelewu.DataRow2HBDyspozycjePrzelewu(rw)).ToList().ForEach((h) => { cntrl.UsunHBDyspozycjePrzelewu(h); });
                    DSet = cntrl.OdswiezDS(xkonto.nrKonta);
                    splash.Close();
                }
            }
            else if (MessageBox.Show("Czy na pewno usunąć tę pozycję?", "Potwierdź usunięcie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                cntrl.UsunHBDyspozycjePrzelewu(biezacyRekord);
                DSet = cntrl.OdswiezDS(xkonto.nrKonta);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnEksport_Click(object sender, EventArgs e)
        {
            // Checks run in order: a marked row with a bad account blocks the export outright.
            if (ds.HBDyspozycjePrzelewu.Any(r => r.Zaznaczony && r.KontoBledne))
            {
                MessageBox.Show(this,"Istnieją pozycje z błędnym kontem bankowym, popraw błędy.","Generowanie niemożliwe");
                return;
            }

            // For marked rows with a missing or unknown white-list status: Yes runs the check and
            // stops the export so the user can start again on checked data, Cancel stops, and No
            // continues.
            if (ds.HBDyspozycjePrzelewu.Any(r => r.Zaznaczony && (r.IsCustKontoBialeKodNull() || r.CustKontoBialeKod == XBialeKontaRaportKodEnum.nieznany.ToString())))
            {
                var dr =MessageBox.Show("Wśród wybranych przelewów istnieją przelewy o nieznanym statusie występowania na białej listy kont bankowych.\r\n\r\nCzy chcesz sprawdzić te konta?", "Biała lista kont bankowych", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    OtworzSprawdzenieKontBialaLista();
                    return;
                }
                else if(dr == DialogResult.Cancel)
                {
                    return;
                }
            }

            // Marked rows whose account was not found on the white list need an explicit
            // confirmation to go ahead.
            if (ds.HBDyspozycjePrzelewu.Any(r => r.Zaznaczony && !r.IsCustKontoBialeKodNull() && r.CustKontoBialeKod == XBialeKontaRaportKodEnum.blad.ToString())
                && MessageBox.Show("Uwaga: wśród wybranych przelewów istnieją przelewy na konto nieodnalezione na białej liście kont bankowych. Czy wysłać przelewy mimo to?", "Biała lista kont bankowych", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            string katdocel = string.Empty;
            // When payroll transfers are marked, the target folder comes from the payroll module
            // parameter, but only if that parameter is active.
            if (ds.HBDyspozycjePrzelewu.Any(r => r.System == "NKP" && r.Zaznaczony))
            {
                var p = XInfra.XKP.Dziedzinowa.KPParGlob.DajObiekt(0, "Dir_HB_TXT");
                if (p.aktywna ?? false)
                {
                    katdocel = p.tekstParam;
                }
            }
            int il = ds.HBDyspozycjePrzelewu.Count(rw => rw.Zaznaczony);
            if (il > 0)
            {
                if (MessageBox.Show(this, "Czy chcesz wygenerować przelewy - zaznaczonych pozycji: " + il.ToString(), "Potwierdź generowanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Otherwise the controller's parameter of the same name supplies the folder.
                    if (string.IsNullOrEmpty(katdocel))
                    {
                        katdocel = cntrl.DajWartoscParametru("Dir_HB_TXT");
                    }
                    // The folder dialog starts in the configured folder only if it exists on disk.
                    if (!string.IsNullOrEmpty(katdocel) && new DirectoryInfo(katdocel).Exists)
                    {
                        fbDialog.SelectedPath = katdocel;
                    }

                    // The list is reloaded only if the user picks a folder and the controller
                    // reports a successful export.
                    if (fbDialog.ShowDialog() == DialogResult.OK && cntrl.EksportujHB(xkonto, ds, fbDialog.SelectedPath))
                    {
                        DSet = cntrl.OdswiezDS(xkonto.nrKonta);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "Nie zaznaczono żadnych pozycji", "Zaznacz przelewy do wygenerowania");
            }
        }

        private void btnZaznaczOdznacz_Click(object sender, EventArgs e)
        {
            bool byloOdznacz = true;
            // The button caption holds the toggle state: a caption containing "Odznacz" means the
            // next click unmarks every row, any other caption means it marks every row.
            if (btnZaznaczOdznacz.Text.Contains("Odznacz"))
            {
                btnZaznaczOdznacz.Text = "Zaznacz &wszystko";
            }
            else
            {
                btnZaznaczOdznacz.Text = "Odznacz &wszystko";
                byloOdznacz = false;
            }

            // Every row of the table is changed through SetField, not just the visible ones, and
            // the totals are then recounted.
            ds.HBDyspozycjePrzelewu.Select().ToList().ForEach((rr) => { rr.SetField<bool>("Zaznaczony", !byloOdznacz); });
            DajIloscISumeZaznaczonych();
        }

        private void btnKopiuj_Click(object sender, EventArgs e)
        {
            // If any rows are marked, each marked row is duplicated after one confirmation;
            // otherwise only the current row is. Duplicates are made by passing the existing rows'
            // objects to the same add call used for new transfers.
            if (ds.HBDyspozycjePrzelewu.Count(rw => rw.Zaznaczony) > 0)
            {
                if (MessageBox.Show("Czy na pewno zdublować WSZYSTKIE zaznaczone pozycje?", "Potwierdź kopiowanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SplashDialog splash = new SplashDialog("Kopiowanie przelewów", "Trwa kopiowanie przelewów");
                    splash.Show();
                    ds.HBDyspozycjePrzelewu.Where(rw => rw.Zaznaczony).Select(rw => HBDyspozycjePrzelewu.DataRow2HBDyspozycjePrzelewu(rw)).ToList().ForEach((h) => { cntrl.DopiszHBDyspozycjePrzelewu(h); });
                    DSet = cntrl.OdswiezDS(xkonto.nrKonta);
                    splash.Close();
                }
            }
            else if (MessageBox.Show("Czy na pewno zdublować tę pozycję?", "Potwierdź kopiowanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                cntrl.DopiszHBDyspozycjePrzelewu(biezacyRekord);
                DSet = cntrl.OdswiezDS(xkonto.nrKonta);
            }
        }

        private void btnZmienKonto_Click(object sender, EventArgs e)
        {
            FrmHBWyborKonta frmWyb = new FrmHBWyborKonta(upr, cntrl, okres);
            frmWyb.WybraneKonto = XKontoB;
            if (frmWyb.ShowDialog(this) == DialogResult.OK)
            {
                XKontaBankowe nowe = frmWyb.WybraneKonto;
                // Marked rows, or the current row if none are marked, get the chosen account
                // number and bank number. The list is then reloaded for the form's own account,
                // which this handler leaves unchanged.
                if (ds.HBDyspozycjePrzelewu.Count(rw => rw.Zaznaczony) > 0)
                {
                    SplashDialog splash = new SplashDialog("Zmiana konta dla przelewów", "Trwa kopiowanie przelewów");
                    splash.Show();
                    ds.HBDyspozycjePrzelewu.Where(rw => rw.Zaznaczony).Select(rw => HBDyspozycjePrzelewu.DataRow2HBDyspozycjePrzelewu(rw)).ToList().ForEach((h) =>
                    {
                        h.kontoNasze = nowe.nrKonta;
                        h.bankNasz = nowe.nrBanku;
                        cntrl.ModyfikujHBDyspozycjePrzelewu(h);
                    });
                    DSet = cntrl.OdswiezDS(xkonto.nrKonta);
                    splash.Close();
                }
                else
                {
                    biezacyRekord.kontoNasze = nowe.nrKonta;
                    biezacyRekord.bankNasz = nowe.nrBanku;
                    cntrl.ModyfikujHBDyspozycjePrzelewu(biezacyRekord);
                    DSet = cntrl.OdswiezDS(xkonto.nrKonta);
                }
            }
        }
        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            int il = ds.HBDyspozycjePrzelewu.Count(rw => rw.Zaznaczony);
            bool wszystkie = true;
            // The prompt appears only when some but not all rows are marked; answering Yes keeps
            // only the marked rows, and in every other case all rows are taken.
            if (il > 0 && il < ds.HBDyspozycjePrzelewu.Count)
            {
                wszystkie = MessageBox.Show(this, "Drukować tylko zaznaczone?", "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No;
            }
            var przelewyDoDruku = ds.HBDyspozycjePrzelewu.ToList();
            if (!wszystkie)
            {
                przelewyDoDruku = przelewyDoDruku.Where(rw => rw.Zaznaczony).ToList();
            }

            var lst = przelewyDoDruku.Select(rw => new
            {
                WskSP = rw.WskSP,
                Tytulem = rw.Tytulem,
                KonroKld = rw.SyKth
            }).ToList();
            var BSource = new BindingSource() { DataSource = lst };
            int il2 = BSource.Count;
        }
        #endregion

        #region ZARZĄDZANIE OBSŁUĄ SPECOWĄ

        private void pskXKonto_OnSzukajClick(object sender, EventArgs args)
        {
            // The lookup lists all bank accounts under the current account's dictionary and key.
            CntrlXKontaBankowe c = new CntrlXKontaBankowe(CntrlXKontaBankowe.Slownik.wszystkie, upr, okres, xkonto.sySlow, xkonto.syKlucz);
            try
            {
                // Choosing an account switches the form to it and loads that account's transfers;
                // a cancelled lookup or any error leaves everything as it was, and focus returns
                // to the grid.
                XKontaBankowe kb = c.Szukaj(oknoRodzica);
                if (kb != null)
                {
                    XKontoB = kb;
                    DSet = cntrl.OdswiezDS(kb.nrKonta);
                }
            }
            catch { }
            fxGridWykaz.Focus();
        }



        #endregion

        private void chbHB_CheckedChanged(object sender, EventArgs e)
        {
            // The new display flag is written to the controller before reloading, so the list is
            // rebuilt with the changed set of source systems.
            cntrl.CzyWyswietlacHB = chbHB.Checked;
            DSet = cntrl.OdswiezDS(xkonto.nrKonta);
        }

        private void chbFK_CheckedChanged(object sender, EventArgs e)
        {
            cntrl.CzyWyswietlacFK = chbFK.Checked;
            DSet = cntrl.OdswiezDS(xkonto.nrKonta);
        }
        private void chbKP_CheckedChanged(object sender, EventArgs e)
        {
            cntrl.CzyWyswietlacKP = chbKP.Checked;
            DSet = cntrl.OdswiezDS(xkonto.nrKonta);
        }

        private void fxGridWykaz_AfterEdit(object sender, RowColEventArgs e)
        {
            DajIloscISumeZaznaczonych();
        }

        private void fxGridWykaz_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {            
            // For the system column and the white-list status column, data rows are drawn with the
            // grid style named after the cell text.
            if (e.Col == fxGridWykaz.Cols["System"].Index)
            {
                // Rows below Rows.Fixed are the two header rows and keep their own style.
                if(e.Row >= fxGridWykaz.Rows.Fixed)
                {
                    if(e.Text != null && e.Text != "")
                    {
                        // A text with no matching style makes the indexer throw; the error is
                        // caught and the cell keeps its default style.
                        try
                        {
                            e.Style = fxGridWykaz.Styles[e.Text];
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else if (e.Col == fxGridWykaz.Cols[ds.HBDyspozycjePrzelewu.CustKontoBialeKodColumn.ColumnName].Index)
            {
                if (e.Row >= fxGridWykaz.Rows.Fixed)
                {
                    if (e.Text != null && e.Text != "")
                    {
                        try
                        {
                            e.Style = fxGridWykaz.Styles[e.Text];
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        private void txtAdresKTH1_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtBank_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTytulem_TextChanged(object sender, EventArgs e)
        {

        }

        private void labelSplitPayment_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the white-list check for the whole list, not just the marked rows.
        /// </summary>
        private void btnBialeKontaWszystkie_Click(object sender, EventArgs e)
        {
            OtworzSprawdzenieKontBialaLista();
        }

        private void btnZmienDatePrzelewu_Click(object sender, EventArgs e)
        {
            ZmienTerminZaplatyZaznaczonych();
        }

        private void btnPrzekazaneDoBanku_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the review of transfers already passed to the bank; any error there is
                // shown to the user instead of closing this form.
                using (var fr = new FrmHBPrzegladDyspozycji(upr,cntrl,okres))
                {
                    fr.ShowDialog(this);
                }
            }
            catch(Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd: " + ex.Message, "Błąd", this, ex);
            }
        }
    }
}
