/*
 * Adds or edits one position of a letter-type document (wyk), using a modal dialog whose fields
 * change with the chosen position kind. Dopisz or Zmien shows the dialog and returns ret. Load
 * fills the kind list for the document type, and Shown (edit mode only) copies the stored position
 * into the fields. Changing the kind, the amounts or the dates drives a chain of event handlers:
 * field enabling, the rate-kind label, the bookkeeping panel and the interest recalculation. On
 * OK, DajPoz builds the entity, writing any missing decree keys first, and button1_Click saves it.
 * The source decree (dek/rdek) and the booking decree (dekZ/rdekZ) are shared state read across
 * these handlers.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Rejestry;
using Infra.Standardy;
using Infra.XInfra;
namespace Infra.NFK.Pisma
{
    public partial class FrmDokumentPozycjaDM : Form
    {
        /// <summary>
        /// Controller handed on to the decree picker and the interest calculator dialogs.
        /// </summary>
        CntrlKalkulatorOdsetek cntrl;

        /// <summary>
        /// Permission context; its Login stamps every decree key and position this form creates or
        /// modifies.
        /// </summary>
        Uprawnienia upr;

        /// <summary>
        /// Owning document. It supplies period, type, symbol, number, and dictionary and contractor
        /// ids, and its typDok decides which position kinds Load offers.
        /// </summary>
        FKDokPismaWyk wyk;

        /// <summary>
        /// Value returned by Dopisz and Zmien. It is set only after a successful save and reset to
        /// null by Cancel.
        /// </summary>
        FKDokPismaPoz ret;

        /// <summary>
        /// Position under edit. Zmien sets it, and it is read only when modyfikacja is true (nrKol
        /// and creation stamps in DajPoz, field values in Shown).
        /// </summary>
        FKDokPismaPoz ent;

        /// <summary>
        /// Settlement row of the source decree, picked by btnWybierzZrodlo or reloaded in Shown.
        /// Its side, settlement kind and balances feed the form.
        /// </summary>
        FKRDekrety rdek;

        /// <summary>
        /// Decree of the source; DajPoz finds or creates its key, and WyliczKwoty copies its
        /// document date and number.
        /// </summary>
        FKDekrety dek;

        /// <summary>
        /// Settlement row of the decree that booked this position. Used only for the side and
        /// settlement-row number stored in DajPoz.
        /// </summary>
        FKRDekrety rdekZ;

        /// <summary>
        /// Decree that booked this position. It also gives the period and the document header from
        /// which DajPoz reads the register.
        /// </summary>
        FKDekrety dekZ;

        /// <summary>
        /// Selects between Modyfikuj and Dopisz on OK, and between keeping ent's number and
        /// counting a new one in DajPoz.
        /// </summary>
        bool modyfikacja;

        /// <summary>
        /// Contractor setting. Its presence and its info1War first letter give the default rate
        /// kind when no earlier position exists.
        /// </summary>
        XSlKthInfo xInfo300;

        /// <summary>
        /// Contractor setting for agreed interest. When present it forces rate kind 'W', and
        /// WyliczOdsetki reads the yearly rate from info1War and the capitalisation code from
        /// info2War.
        /// </summary>
        XSlKthInfo xInfo301;

        /// <summary>
        /// Accounting period the form works in. It is used for lookups, counting positions and the
        /// default booking period.
        /// </summary>
        XOkresy okres;

        public FrmDokumentPozycjaDM(CntrlKalkulatorOdsetek cntrl, Uprawnienia upr, FKDokPismaWyk wyk, XOkresy okres)
        {
            // The designer components must exist before the period and settlement-kind tables can
            // be loaded into ds, which the combos are bound to.
            InitializeComponent();
            this.okres = okres;
            this.cntrl = cntrl;
            this.upr = upr;
            this.wyk = wyk;
            // Loads the period list bound to cmbOkresObrachunkowy. Selecting a period cascades
            // into registers, then amounts and classifiers.
            GetOkresy();
            // The settlement-kind list uses the document's period (wyk.okresO), which must be
            // non-null because .Value is read.
            GetRozrachTran();
            xInfo300 = XSlKthInfo.DajObiekt(wyk.sySlow, wyk.syKth, "300OdsetkiDomys");
            xInfo301 = XSlKthInfo.DajObiekt(wyk.sySlow, wyk.syKth, "301OdsetkiUmown");
            // Called last, after all fields are assigned, passing the current period and false.
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        private void GetRejestry()
        {
            // Clears the table before refilling it, so repeated calls replace the list instead of
            // appending duplicates.
            ds.FKRejestryRodzaje.Clear();
            // SelectedValue must be set and parse as an int. This is only called from the period
            // TextChanged handler when the text is non-empty, and from the register search.
            FKRejestryRodzaje.DajWszystko(int.Parse(cmbOkresObrachunkowy.SelectedValue.ToString()), ds);
        }

        private void GetRozrachTran()
        {
            ds.FKRozrachTran.Clear();
            // Uses the document's own period, not the selected booking period, so the list stays
            // fixed for the life of the form.
            FKRozrachTran.DajWszystkoFrmDokumentPozycjaDM(ds, wyk.okresO.Value);
        }

        private void GetKlasyfikatory()
        {
            ds.FKKlasyfikatoryPozDok.Clear();
            // Depends on both the selected period and the selected register.
            // cmbRejestr_TextChanged calls it only when the register text is non-empty.
            FKKlasyfikatoryPozDok.DajWszystkoOkresORdRejestru(ds, int.Parse(cmbOkresObrachunkowy.SelectedValue.ToString()), cmbRejestr.SelectedValue.ToString());
        }

        private void GetOkresy()
        {
            ds.XOkresy.Clear();
            XOkresy.DajWszystko(ds);
        }

        private void GetKwoty()
        {
            ds.FKKwotyDoDekretacji.Clear();
            // The two false flags and the accrual date narrow the amount codes. With an empty
            // accrual date this still passes dtpDataNaliczenia.Value.
            FKKwotyDoDekretacji.DajWszystkoOkresORdRejestruBlokadaCzyPozVatDataObowOd(ds, int.Parse(cmbOkresObrachunkowy.SelectedValue.ToString()), cmbRejestr.SelectedValue.ToString(), false, false, dtpDataNaliczenia.Value);
        }

        /// <summary>
        /// Maps a rate-kind letter to the label text. The label's first character is later stored
        /// as the position's rate kind and steers WyliczOdsetki, so 'X' ends up stored as 'R'.
        /// </summary>
        private void WpiszRodzajStawek(char rs)
        {
            switch (rs)
            {
                case 'P':
                    lblRodzajStawek.Text = "P - podatkowe";
                    break;
                case 'O':
                    lblRodzajStawek.Text = "O - Podatkowe obniżone";
                    break;
                case 'U':
                    lblRodzajStawek.Text = "U - ustawowe";
                    break;
                case 'M':
                    lblRodzajStawek.Text = "M - Maksymalne";
                    break;
                case 'W':
                    lblRodzajStawek.Text = "W - Wewnętrzne";
                    break;
                case 'X':
                    lblRodzajStawek.Text = "Rodzaj stawek nieznany";
                    break;
                // 'N', 'V' and any letter not listed leave the label as it was.
                case 'N':
                case 'V':
                    break;
            }
        }

        private void FrmDokumentPozycja_Load(object sender, EventArgs e)
        {
            String rodzinf1 = "N - Odsetki od salda niezapłaconego";
            String rodzinf2 = "Z - Odsetki od zapłaty po terminie";
            String rodzinf3 = "K - Informacja o kompensacie";
            String rodzinf4 = "S - Informacja o saldzie";
            String rodzinf5 = "D - Informacja o dekrecie";
            String rodzinf6 = "I - Informacja ogólna";
            // Only these five document types get items. Any other typDok leaves the kind combo
            // empty. 'N' and 'Z' (interest) appear only for NODS, and 'K' only for KOMP.
            switch (wyk.typDok)
            {
                case "NODS":
                    cmbRodzajPozycji.Items.Add(rodzinf1);
                    cmbRodzajPozycji.Items.Add(rodzinf2);
                    cmbRodzajPozycji.Items.Add(rodzinf4);
                    cmbRodzajPozycji.Items.Add(rodzinf5);
                    cmbRodzajPozycji.Items.Add(rodzinf6);
                    break;
                case "PSALD":
                    cmbRodzajPozycji.Items.Add(rodzinf4);
                    cmbRodzajPozycji.Items.Add(rodzinf5);
                    cmbRodzajPozycji.Items.Add(rodzinf6);
                    break;
                case "WEZW":
                    cmbRodzajPozycji.Items.Add(rodzinf4);
                    cmbRodzajPozycji.Items.Add(rodzinf5);
                    cmbRodzajPozycji.Items.Add(rodzinf6);
                    break;
                case "KOMP":
                    cmbRodzajPozycji.Items.Add(rodzinf3);
                    cmbRodzajPozycji.Items.Add(rodzinf4);
                    cmbRodzajPozycji.Items.Add(rodzinf5);
                    cmbRodzajPozycji.Items.Add(rodzinf6);
                    break;
                case "INFO":
                    cmbRodzajPozycji.Items.Add(rodzinf4);
                    cmbRodzajPozycji.Items.Add(rodzinf5);
                    cmbRodzajPozycji.Items.Add(rodzinf6);
                    break;
            }
        }

        public FKDokPismaPoz Dopisz(Form f)
        {
            // modyfikacja must be set before ShowDialog, because Shown and OK read it during the
            // modal loop.
            modyfikacja = false;
            Text = "Pozycje dokumentu - dopisywanie";
            ShowDialog(f);
            // After the dialog closes, this is the saved position, or null if the user cancelled.
            return ret;
        }

        public FKDokPismaPoz Zmien(Form f, FKDokPismaPoz ent)
        {
            // ent must be set before ShowDialog, because Shown reads it to prefill the fields.
            this.ent = ent;
            Text = "Pozycje dokumentu - modyfikacja";
            modyfikacja = true;
            ShowDialog(f);
            return ret;
        }

        private void cmbRodzajPozycji_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any change of kind drops the chosen source and settlement side, so data tied to the
            // previous kind is not carried over.
            txtZrodlo.Text = "";
            cmbZStrony.SelectedIndex = -1;
            cmbRodzRozrach.SelectedIndex = -1;
            switch (cmbRodzajPozycji.Text[0])
            {
                // N is interest on the unpaid balance. The source is selectable, both dates and
                // the interest are required, and the calculator is available.
                case 'N':
                    btnWybierzZrodlo.Enabled = true;
                    dtpTerminPlatnosci.Enabled = true;
                    dtpTerminPlatnosci._Wymagane = true;
                    dtpTerminPlatnosci._ClearErrors();
                    dtpDataNaliczenia.Enabled = true;
                    dtpDataNaliczenia._Wymagane = true;
                    dtpDataNaliczenia._ClearErrors();
                    nudKwotaOdsetek.Enabled = true;
                    nudKwotaOdsetek._Wymagane = true;
                    nudKwotaOdsetek._ClearErrors();
                    lblRodzajStawek.Visible = true;
                    btnOdsetki.Enabled = true;
                    cmbRodzRozrach.Visible = true;
                    cmbRodzRozrach.Enabled = true;
                    cmbRodzRozrach._Wymagane = true;
                    cmbZStrony.Visible = false;
                    lblRodzRozrach.Visible = true;
                    break;
                // S is balance information. The interest and accrual date are blanked and locked,
                // while the due date and source stay active.
                case 'S':
                    // Each locked field is enabled, emptied, then disabled again, so it ends blank
                    // and locked whatever state it was in.
                    nudKwotaOdsetek.Enabled = true;
                    nudKwotaOdsetek.Text = "";
                    nudKwotaOdsetek.Enabled = false;
                    nudKwotaOdsetek._Wymagane = false;
                    nudKwotaOdsetek._ClearErrors();
                    lblRodzajStawek.Visible = false;
                    btnOdsetki.Enabled = false;
                    btnWybierzZrodlo.Enabled = true;
                    dtpTerminPlatnosci.Enabled = true;
                    dtpTerminPlatnosci._Wymagane = true;
                    dtpTerminPlatnosci._ClearErrors();
                    dtpDataNaliczenia.Enabled = true;
                    dtpDataNaliczenia.Text = "";
                    dtpDataNaliczenia.Enabled = false;
                    dtpDataNaliczenia._Wymagane = false;
                    dtpDataNaliczenia._ClearErrors();
                    cmbRodzRozrach.Visible = true;
                    cmbRodzRozrach.Enabled = true;
                    cmbRodzRozrach._Wymagane = true;
                    cmbZStrony.Visible = false;
                    lblRodzRozrach.Visible = true;
                    break;
                // Z is interest on late payment. Interest fields are active like N, but the source
                // picker is off and any picked source decree is dropped.
                case 'Z':
                    nudKwotaOdsetek.Enabled = true;
                    nudKwotaOdsetek._Wymagane = true;
                    nudKwotaOdsetek._ClearErrors();
                    lblRodzajStawek.Visible = true;
                    btnOdsetki.Enabled = true;
                    txtZrodlo.Text = "";
                    dek = null;
                    rdek = null;
                    btnWybierzZrodlo.Enabled = false;
                    txtZrodlo.Text = "";
                    dek = null;
                    rdek = null;
                    dtpTerminPlatnosci.Enabled = true;
                    dtpTerminPlatnosci._Wymagane = true;
                    dtpTerminPlatnosci._ClearErrors();
                    dtpDataNaliczenia.Enabled = true;
                    dtpDataNaliczenia._Wymagane = true;
                    dtpDataNaliczenia._ClearErrors();
                    cmbRodzRozrach.Visible = true;
                    cmbRodzRozrach.Enabled = true;
                    cmbRodzRozrach._Wymagane = true;
                    cmbZStrony.Visible = false;
                    lblRodzRozrach.Visible = true;
                    break;
                // K is offsetting information. Interest, accrual date and due date are all blanked
                // and locked and the source is off. Only the settlement kind stays required.
                case 'K' :
                    nudKwotaOdsetek.Enabled = true;
                    nudKwotaOdsetek.Text = "";
                    nudKwotaOdsetek.Enabled = false;
                    nudKwotaOdsetek._Wymagane = false;
                    nudKwotaOdsetek._ClearErrors();
                    lblRodzajStawek.Visible = false;
                    btnOdsetki.Enabled = false;
                    dtpDataNaliczenia.Enabled = true;
                    dtpDataNaliczenia.Text = "";
                    dtpDataNaliczenia.Enabled = false;
                    dtpDataNaliczenia._Wymagane = false;
                    dtpDataNaliczenia._ClearErrors();
                    btnWybierzZrodlo.Enabled = false;
                    txtZrodlo.Text = "";
                    dek = null;
                    rdek = null;
                    dtpTerminPlatnosci.Enabled = true;
                    dtpTerminPlatnosci.Text = "";
                    dtpTerminPlatnosci.Enabled = false;
                    dtpTerminPlatnosci._Wymagane = false;
                    dtpTerminPlatnosci._ClearErrors();
                    cmbRodzRozrach.Visible = true;
                    cmbRodzRozrach.Enabled = true;
                    cmbRodzRozrach._Wymagane = true;
                    cmbZStrony.Visible = false;
                    lblRodzRozrach.Visible = true;
                    break;
                default:
                    nudKwotaOdsetek.Enabled = true;
                    nudKwotaOdsetek.Text = "";
                    nudKwotaOdsetek.Enabled = false;
                    nudKwotaOdsetek._Wymagane = false;
                    nudKwotaOdsetek._ClearErrors();
                    lblRodzajStawek.Visible = false;
                    btnOdsetki.Enabled = false;
                    dtpDataNaliczenia.Enabled = true;
                    dtpDataNaliczenia.Text = "";
                    dtpDataNaliczenia.Enabled = false;
                    dtpDataNaliczenia._Wymagane = false;
                    dtpDataNaliczenia._ClearErrors();
                    btnWybierzZrodlo.Enabled = false;
                    txtZrodlo.Text = "";
                    dek = null;
                    rdek = null;
                    dtpTerminPlatnosci.Enabled = true;
                    dtpTerminPlatnosci.Text = "";
                    dtpTerminPlatnosci.Enabled = false;
                    dtpTerminPlatnosci._Wymagane = false;
                    dtpTerminPlatnosci._ClearErrors();
                    cmbRodzRozrach.Visible = false;
                    cmbRodzRozrach._Wymagane = false;
                    cmbZStrony.Visible = false;
                    lblRodzRozrach.Visible = false;
                    break;
            }
            // Errors are cleared after every branch, because a branch may have just made the combo
            // optional or hidden.
            cmbRodzRozrach._ClearErrors();
            
            int? sokresO = okres.okresO;
            string stypDok = wyk.typDok, ssymbDok = wyk.symbDok, snrDok = wyk.nrDok;
            // Picks the rate kind. The first earlier position with the same kind wins, then the
            // xInfo300 letter, then 'W' if xInfo301 exists, otherwise 'P'.
            char salgorytm = cmbRodzajPozycji.Text[0];
            FKDokPismaPoz temp = FKDokPismaPoz.DajPierwszyObiektDlaAlgorytm(sokresO, stypDok, ssymbDok, snrDok, salgorytm.ToString());
            if (temp != null)
            {
                if(temp.rodzajInf.Length > 0)
                {
                    // An existing position with an empty rodzajInf shows 'unknown' rather than
                    // falling through to the contractor defaults.
                    WpiszRodzajStawek(temp.rodzajInf[0]);
                }
                else
                {
                    WpiszRodzajStawek('X');
                }
            }
            else
            {
                if (xInfo300 != null)
                {
                    if (xInfo300.info1War != "")
                    {
                        WpiszRodzajStawek(xInfo300.info1War[0]);
                    }
                    else
                    {
                        WpiszRodzajStawek('X');
                    }
                }
                else
                {
                    if (xInfo301 != null)
                    {
                        WpiszRodzajStawek('W');
                    }
                    else
                    {
                        WpiszRodzajStawek('P');
                    }
                }
            }


            // Runs after the rate label is set, so the bookkeeping panel and the interest
            // recalculation see the new kind and rate.
            UnblockKsiegowanie();
            WyliczOdsetki();
        }

        private void btnWybierzZrodlo_Click(object sender, EventArgs e)
        {
            using (FrmWyborRDekret f = new FrmWyborRDekret(cntrl, wyk, upr, okres))
            {
                // A null row means the picker was cancelled, and the current source stays as it
                // was.
                DSWyborRDekret.FKRDekretyRow r = f.WybierzJeden(wyk, this);
                if (r != null)
                {
                    // Both objects are assigned before txtZrodlo.Text changes, because its
                    // TextChanged handler reads rdek.syRozrachTran.
                    rdek = FKRDekrety.DajObiekt((int)r.okresO, (int)r.rok, (int)r.mies, r.DowodNr, (int)r.NrPozycjiKs, (int)r.NrDekretu, r.ZStrony, (int)r.NrPozycjiRozr);
                    dek = FKDekrety.DajObiekt((int)r.okresO, (int)r.rok, (int)r.mies, r.DowodNr, (int)r.NrPozycjiKs, (int)r.NrDekretu);
                    // Display reference year/MM/proof/description. A month of 3 becomes "03".
                    txtZrodlo.Text = r.rok + "/" + r.mies.ToString().PadLeft(2, '0') + "/" + r.DowodNr + "/" + r.NrRDekretuOpis;
                    // Copies dates, the document number and the balance into the form. Setting
                    // nudKwota then triggers another interest recalculation.
                    WyliczKwoty();
                }
            }
        }

        private FKDokPismaPoz DajPoz()
        {
            // Returns null when any required control fails validation. Callers then stay on the
            // form without saving.
            if (!InfraFormExtender.Validate(this))
                return null;
            FKDekretyKlucz kluczdekret = null;
            FKDekretyKlucz kluczdekretR = null;
            string zstrony = "";
            int? nrpozrozr = -1;
            if (cmbZStrony.Visible)
            {
                // Index 0 ("za należności") maps to "MA" and index 1 ("za zobowiązania") to "WN".
                // With no selection, index -1 also gives "WN".
                zstrony = cmbZStrony.SelectedIndex == 0 ? "MA" : "WN";
            }
            else if (cmbRodzRozrach.Visible)
            {
                // When the side combo is hidden, the side comes from the settlement kind: 'N'
                // gives WN and 'Z' gives MA. Any other letter leaves it empty.
                FKRozrachTran r = FKRozrachTran.DajObiekt(wyk.okresO.Value, (string)cmbRodzRozrach.SelectedValue);
                if(r.rozrachTran == 'N')
                    zstrony = "WN";
                if (r.rozrachTran == 'Z')
                    zstrony = "MA";
            }
            // nalpod, nalpop and rdrejestru keep these initial values. Nothing below changes them.
            int? nalpod = -1, nalpop = -1, nrpoz = -1;
            string rdrejestru = "";
            FKRejestry r2 = null;
            string drejestru = null;
            Decimal kwota = 0;
            // A source key is stored only for N and S, the kinds whose source picker can be
            // enabled.
            if (cmbRodzajPozycji.Text[0] == 'N' || cmbRodzajPozycji.Text[0] == 'S')
            {
                if (dek != null)
                {
                    kluczdekret = FKDekretyKlucz.DajObiekt(dek.okresO, dek.rok, dek.mies, dek.dowodNr, dek.nrPozycjiKs, dek.nrDekretu);
                    if (kluczdekret == null)
                    {
                        // The key id is the login followed by a new GUID. It is written to the
                        // database here, before the position itself is saved, also when DajPoz
                        // only builds a temporary position for the calculator.
                        kluczdekret = new FKDekretyKlucz(upr.Login + Guid.NewGuid().ToString(), dek.okresO, dek.rok, dek.mies, dek.dowodNr, dek.nrPozycjiKs, dek.nrDekretu, upr.Login, DateTime.Now);
                        try
                        {
                            kluczdekret.Dopisz();
                        }
                        catch (Exception ex)
                        {
                            OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                            return null;
                        }
                    }
                    if (rdek != null)
                    {
                        // The picked settlement row overrides the side worked out above. Without
                        // it, side and settlement-row number are stored as null.
                        zstrony = rdek.zStrony;
                        nrpozrozr = rdek.nrPozycjiRozr;
                    }
                    else
                    {
                        zstrony = null;
                        nrpozrozr = null;
                    }
                }
            }
            if (dekZ != null)
            {
                // The booking decree key follows the same find-or-create rule as the source key.
                kluczdekretR = FKDekretyKlucz.DajObiekt(dekZ.okresO, dekZ.rok, dekZ.mies, dekZ.dowodNr, dekZ.nrPozycjiKs, dekZ.nrDekretu);
                if (kluczdekretR == null)
                {
                    kluczdekretR = new FKDekretyKlucz(upr.Login + Guid.NewGuid().ToString(), dekZ.okresO, dekZ.rok, dekZ.mies, dekZ.dowodNr, dekZ.nrPozycjiKs, dekZ.nrDekretu, upr.Login, DateTime.Now);
                    try
                    {
                        kluczdekretR.Dopisz();
                    }
                    catch (Exception ex)
                    {
                        OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                        return null;
                    }
                }
            }
            // A non-empty booked reference means dekZ was picked, so the register is read from
            // that decree's document header instead of the combo.
            if (txtZaksiegowane.Text != "")
            {
                FKDowNag dowN = FKDowNag.DajObiekt(dekZ.okresO,
                    dekZ.rok, dekZ.mies, dekZ.dowodNr);

                r2 = FKRejestry.DajObiekt(okres.okresO,
                    dowN.syRejestru);
            }
            if (r2 != null)
            {
                drejestru = r2.rdRejestru;
            }
            else
            {
                if (cmbRejestr.Text != "")
                {
                    drejestru = (string)cmbRejestr.SelectedValue;
                }
            }
            if (cmbRodzajPozycji.Text[0] == 'I')
            {
                kwota = Decimal.Parse(nudKwota.Text);
            }
            if (cmbRodzajPozycji.Text[0] == 'N' || cmbRodzajPozycji.Text[0] == 'Z')
            {
                kwota = Decimal.Parse(nudKwotaOdsetek.Text);
            }
            if (modyfikacja)
            {
                // An edit keeps the stored position number and creation stamps, and only the
                // modifier and modification time are refreshed.
                nrpoz = ent.nrKol.Value;
                return new FKDokPismaPoz(
                    wyk.okresO.Value,
                    wyk.typDok,
                    wyk.symbDok,
                    wyk.nrDok,
                    nrpoz,
                    lblRodzajStawek.Text[0].ToString(),
                    txtOpis.Text,
                    cmbRodzajPozycji.Text[0].ToString(),
                    kluczdekret == null ? null : kluczdekret.fKDekretKlucz,
                    zstrony,
                    cmbRodzRozrach.Visible ? (string)cmbRodzRozrach.SelectedValue : "",
                    nalpod,
                    nalpop,
                    nrpozrozr,
                    rdrejestru,
                    Decimal.Parse(nudKwota.Text),
                    dtpDataDokumentu.Value,
                    txtNrDokumentu.Text,
                    (dtpTerminPlatnosci.Value.Year <= 1900) ? null : new Nullable<DateTime>(dtpTerminPlatnosci.Value),
                    (dtpDataNaliczenia.Value.Year <= 1900) ? null : new Nullable<DateTime>(dtpDataNaliczenia.Value),                   
                    cmbZaksiegowac.Text == "" ? '\0' : cmbZaksiegowac.Text[0],
                    dekZ == null ? (int?)null : dekZ.okresO,
                    drejestru,
                    cmbKodKwoty.Text == "" ? null : (string)cmbKodKwoty.SelectedValue,
                    cmbKlasyfikacjaPozycji.Text == "" ? null : (string)cmbKlasyfikacjaPozycji.SelectedValue,
                    kluczdekretR == null ? null : kluczdekretR.fKDekretKlucz,
                    rdekZ == null ? "" : rdekZ.zStrony,
                    nrpozrozr,
                    rdekZ == null ? -1 : rdekZ.nrPozycjiRozr,
                    kwota,
                    ent.operZaloz,
                    ent.dataCzasZaloz,
                    upr.Login,
                    DateTime.Now);
            }
            else
            {
                // A new position gets the current count plus one. Three existing positions give
                // number 4.
                int n = (int)(FKDokPismaPoz.IlePozWWyk(okres.okresO,
                    wyk.typDok,
                    wyk.symbDok,
                    wyk.nrDok) + 1);
                
                return new FKDokPismaPoz(
                    wyk.okresO.Value,
                    wyk.typDok,
                    wyk.symbDok,
                    wyk.nrDok,
                    n,
                    lblRodzajStawek.Text[0].ToString(),
                    txtOpis.Text,
                    cmbRodzajPozycji.Text[0].ToString(),
                    kluczdekret == null ? null : kluczdekret.fKDekretKlucz,
                    zstrony,
                    cmbRodzRozrach.Visible ? (string)cmbRodzRozrach.SelectedValue : "",
                    nalpod,
                    nalpop,
                    nrpozrozr,
                    rdrejestru,
                    Decimal.Parse(nudKwota.Text),
                    dtpDataDokumentu.Value,
                    txtNrDokumentu.Text,
                    (dtpTerminPlatnosci.Value.Year <= 1900) ? null : new Nullable<DateTime>(dtpTerminPlatnosci.Value),
                    (dtpDataNaliczenia.Value.Year <= 1900) ? null : new Nullable<DateTime>(dtpDataNaliczenia.Value),                   
                    cmbZaksiegowac.Text == "" ? '\0' : cmbZaksiegowac.Text[0],
                    dekZ == null ? (int?)null : dekZ.okresO,
                    drejestru,
                    cmbKodKwoty.Text == "" ? null : (string)cmbKodKwoty.SelectedValue,
                    cmbKlasyfikacjaPozycji.Text == "" ? null : (string)cmbKlasyfikacjaPozycji.SelectedValue,
                    kluczdekretR == null ? null : kluczdekretR.fKDekretKlucz,
                    rdekZ == null ? "" : rdekZ.zStrony,
                    nrpozrozr,
                    rdekZ == null ? -1 : rdekZ.nrPozycjiRozr,
                    kwota,
                    upr.Login,
                    DateTime.Now,
                    upr.Login,
                    DateTime.Now);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Both paths keep the dialog open on a validation or save failure, so ret stays as it
            // was until a save succeeds.
            if (modyfikacja)
            {
                FKDokPismaPoz t = DajPoz();
                if (t == null)
                    return;
                try
                {
                    t.Modyfikuj();
                    ret = t;
                    Close();
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                }
            }
            else
            {
                FKDokPismaPoz t = DajPoz();
                if (t == null)
                    return;
                try
                {
                    t.Dopisz();
                    ret = t;
                    Close();
                }
                catch (Exception ex)
                {
                    OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                }
            }
        }

        /// <summary>
        /// Pre-fills from the source decree. It copies the payment term only while that field is
        /// enabled and the year is after 1900, and the document date and number from dek. The base
        /// amount is the sum of WN and MA settlement balances.
        /// </summary>
        private void WyliczKwoty()
        {
            if (rdek != null)
            {
                if (rdek.dekretTermZapl.HasValue)
                {
                    if (rdek.dekretTermZapl.Value.Year > 1900 && dtpTerminPlatnosci.Enabled)
                    {
                        dtpTerminPlatnosci.Value = rdek.dekretTermZapl.Value;
                    }
                }

                if (dek != null)
                {
                    if (dek.dekretDokDtWys.HasValue)
                    {
                        if (dek.dekretDokDtWys.Value.Year>1900)
                        {
                            dtpDataDokumentu.Value = dek.dekretDokDtWys.Value;
                        }
                    }
                    txtNrDokumentu.Text = dek.dekretDokNr;
                }

                // Skipped while no kind is selected, because Text[0] would have nothing to read.
                if (cmbRodzajPozycji.SelectedIndex >= 0)
                {
                    switch (cmbRodzajPozycji.Text[0])
                    {
                        case 'N':
                            nudKwota.Value = rdek.saldoRozlWN + rdek.saldoRozlMA;
                            break;
                        case 'Z':
                            nudKwota.Value = rdek.saldoRozlWN + rdek.saldoRozlMA;
                            break;
                        case 'S':
                            nudKwota.Value = rdek.saldoRozlWN + rdek.saldoRozlMA;
                            break;
                        case 'D':
                            nudKwota.Value = rdek.saldoRozlWN + rdek.saldoRozlMA;
                            break;
                        case 'K':
                            nudKwota.Value = rdek.saldoRozlWN + rdek.saldoRozlMA;
                            break;
                        case 'I':
                            // General information never takes its amount from the source.
                            nudKwota.Value = 0;
                            break;
                    }
                }
            }
        }

        private void btnOdsetki_Click(object sender, EventArgs e)
        {
            // The calculator gets a position built from the current fields, so the form must pass
            // validation first.
            FKDokPismaPoz temppoz = DajPoz();
            if (temppoz == null)
                return;
            using (FrmKalkulatorOdsetek f = new FrmKalkulatorOdsetek(cntrl, upr, wyk, temppoz, okres))
            {

                f.ShowDialog(this);
                // After the calculator closes, amounts and interest are recomputed from the
                // current source and fields.
                WyliczKwoty();

                WyliczOdsetki();
            }
        }

        /// <summary>
        /// Fully resets and locks the bookkeeping section. The panel is enabled first so the resets
        /// apply to enabled children, and it is disabled again at the end.
        /// </summary>
        private void BlockKsiegowanie()
        {
            pnlKsiegowanie.Enabled = true;
            cmbZaksiegowac.Enabled = true;
            cmbKlasyfikacjaPozycji.Enabled = true;
            cmbKodKwoty.Enabled = true;
            cmbOkresObrachunkowy.Enabled = true;
            cmbRejestr.Enabled = true;
            cmbZaksiegowac.SelectedIndex = -1;
            cmbKlasyfikacjaPozycji.SelectedIndex = -1;
            cmbKodKwoty.SelectedIndex = -1;
            cmbOkresObrachunkowy.SelectedIndex = -1;
            cmbRejestr.SelectedIndex = -1;
            txtZaksiegowane.Text = "";
            dekZ = null;
            rdekZ = null;
            btnWybierzZ.Enabled = false;
            pnlKsiegowanie.Enabled = false;
        }

        /// <summary>
        /// Unlike BlockKsiegowanie, this keeps the booking choice and leaves it enabled, while
        /// clearing and locking the register, period, code and classification.
        /// </summary>
        private void SoftBlockKsiegowanie()
        {
            pnlKsiegowanie.Enabled = true;
            cmbZaksiegowac.Enabled = true;
            cmbKlasyfikacjaPozycji.Enabled = true;
            cmbKodKwoty.Enabled = true;
            cmbOkresObrachunkowy.Enabled = true;
            cmbRejestr.Enabled = true;
            cmbKlasyfikacjaPozycji.SelectedIndex = -1;
            cmbKodKwoty.SelectedIndex = -1;
            cmbOkresObrachunkowy.SelectedIndex = -1;
            cmbRejestr.SelectedIndex = -1;
            txtZaksiegowane.Text = "";
            dekZ = null;
            rdekZ = null;
            btnWybierzZ.Enabled = false;
            cmbKlasyfikacjaPozycji.Enabled = false;
            cmbKodKwoty.Enabled = false;
            cmbOkresObrachunkowy.Enabled = false;
            cmbRejestr.Enabled = false;
        }

        /// <summary>
        /// Applies the booking choice. Reading Text[0] with no choice throws, and
        /// UnblockKsiegowanie's catch turns that into a soft block.
        /// </summary>
        private void SetupPnlKsiegowanie()
        {
            switch (cmbZaksiegowac.Text[0])
            {
                // N (never book) blanks and locks all booking fields and drops any booked decree.
                case 'N':
                    cmbKlasyfikacjaPozycji.SelectedIndex = -1;
                    cmbKodKwoty.SelectedIndex = -1;
                    cmbOkresObrachunkowy.SelectedIndex = -1;
                    cmbRejestr.SelectedIndex = -1;
                    txtZaksiegowane.Text = "";
                    cmbKlasyfikacjaPozycji.Enabled = false;
                    cmbKodKwoty.Enabled = false;
                    cmbOkresObrachunkowy.Enabled = false;
                    cmbRejestr.Enabled = false;
                    dekZ = null;
                    rdekZ = null;
                    btnWybierzZ.Enabled = false;
                    break;
                // P (book later) unlocks the fields and defaults the register to "PK" and the
                // period to the current one. A failed assignment is ignored and leaves the combo
                // as it was.
                case 'P':
                    txtZaksiegowane.Text = "";
                    dekZ = null;
                    rdekZ = null;
                    btnWybierzZ.Enabled = false;
                    cmbKlasyfikacjaPozycji.Enabled = true;
                    cmbKodKwoty.Enabled = true;
                    cmbOkresObrachunkowy.Enabled = true;
                    cmbRejestr.Enabled = true;
                    try
                    {
                        if (cmbRejestr.SelectedValue == null ||
                            (cmbRejestr.SelectedValue != null && cmbRejestr.SelectedValue.ToString() == ""))
                        {
                            cmbRejestr.SelectedValue = "PK";
                        }
                    }
                    catch
                    { }
                    try
                    {
                        cmbOkresObrachunkowy.SelectedValue = okres.okresO;
                    }
                    catch
                    { }
                    break;
                // Z (already booked) lets the user pick the booking decree and locks the fields,
                // whose data then comes from that decree.
                case 'Z':
                    btnWybierzZ.Enabled = true;
                    cmbKlasyfikacjaPozycji.Enabled = true;
                    cmbKodKwoty.Enabled = true;
                    cmbOkresObrachunkowy.Enabled = true;
                    cmbRejestr.Enabled = true;
                    cmbKlasyfikacjaPozycji.SelectedIndex = -1;
                    cmbKodKwoty.SelectedIndex = -1;
                    cmbOkresObrachunkowy.SelectedIndex = -1;
                    cmbRejestr.SelectedIndex = -1;
                    txtZaksiegowane.Text = "";
                    cmbKlasyfikacjaPozycji.Enabled = false;
                    cmbKodKwoty.Enabled = false;
                    cmbOkresObrachunkowy.Enabled = false;
                    cmbRejestr.Enabled = false;
                    dekZ = null;
                    rdekZ = null;
                    break;
                
            }
        }

        /// <summary>
        /// Decides how the bookkeeping panel behaves for the current kind and amounts. It does
        /// nothing before a kind is chosen.
        /// </summary>
        private void UnblockKsiegowanie()
        {
            if (cmbRodzajPozycji.Text == "")
                return;
            pnlKsiegowanie.Enabled = true;
            cmbKlasyfikacjaPozycji.Enabled = true;
            cmbKodKwoty.Enabled = true;
            cmbOkresObrachunkowy.Enabled = true;
            cmbRejestr.Enabled = true;
            cmbZaksiegowac.Enabled = true;

            switch (cmbRodzajPozycji.Text[0])
            {
                case 'N':
                    try
                    {
                        // Interest kinds can be booked only with positive interest. An empty value
                        // makes Parse throw, which leads to the same soft block as zero.
                        if (Decimal.Parse(nudKwotaOdsetek.Value.ToString()) > Decimal.Zero)
                        {
                            SetupPnlKsiegowanie();
                        }
                        else
                        {
                            SoftBlockKsiegowanie();
                        }
                    }
                    catch
                    {
                        SoftBlockKsiegowanie();
                    }
                    break;
                case 'Z':
                    try
                    {
                        if (Decimal.Parse(nudKwotaOdsetek.Value.ToString()) > Decimal.Zero)
                        {
                            SetupPnlKsiegowanie();
                        }
                        else
                        {
                            SoftBlockKsiegowanie();
                        }
                    }
                    catch
                    {
                        SoftBlockKsiegowanie();
                    }
                    break;
                // S, D and K never carry a bookable amount, so the panel is fully reset and
                // locked.
                case 'S':
                    BlockKsiegowanie();
                    break;
                case 'D':
                    BlockKsiegowanie();
                    break;
                case 'K':
                    BlockKsiegowanie();
                    break;
                case 'I':
                    try
                    {
                        if (Decimal.Parse(nudKwota.Value.ToString()) > Decimal.Zero)
                        {
                            SetupPnlKsiegowanie();
                        }
                        else
                        {
                            BlockKsiegowanie();
                        }
                    }
                    catch
                    {
                        SoftBlockKsiegowanie();
                    }
                    break;
            }
        }

        private void btnWybierzZ_Click(object sender, EventArgs e)
        {
            using (FrmWyborRDekret f = new FrmWyborRDekret(cntrl, wyk, upr, okres))
            {
                DSWyborRDekret.FKRDekretyRow r = f.WybierzJeden(wyk, this);
                // Cancelling the picker keeps any earlier booking decree.
                if (r != null)
                {
                    rdekZ = FKRDekrety.DajObiekt((int)r.okresO, (int)r.rok, (int)r.mies, r.DowodNr, (int)r.NrPozycjiKs, (int)r.NrDekretu, r.ZStrony, (int)r.NrPozycjiRozr);
                    dekZ = FKDekrety.DajObiekt((int)r.okresO, (int)r.rok, (int)r.mies, r.DowodNr, (int)r.NrPozycjiKs, (int)r.NrDekretu);
                    // Display reference year/MM/proof/description, built the same way as the
                    // source reference.
                    txtZaksiegowane.Text = r.rok + "/" + r.mies.ToString().PadLeft(2, '0') + "/" + r.DowodNr + "/" + r.NrRDekretuOpis;
                }
            }
        }

        /// <summary>
        /// The base amount affects both whether booking is allowed (kind I) and the interest value.
        /// </summary>
        private void nudKwota_ValueChanged(object sender, EventArgs e)
        {
            UnblockKsiegowanie();
            WyliczOdsetki();
        }

        private void nudKwotaOdsetek_ValueChanged(object sender, EventArgs e)
        {
            // New interest can switch booking between allowed and soft-blocked for kinds N and Z.
            UnblockKsiegowanie();
        }

        private void cmbZaksiegowac_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnblockKsiegowanie();
        }

        private void cmbRejestr_BtnSzukajClick(object sender, EventArgs e)
        {
            CntrlRejestry c = new CntrlRejestry(upr, okres);
            FKRejestry r = c.Szukaj(this);
            if (r != null)
            {
                // The list is reloaded before selecting, so a register reached through search but
                // missing from the current list can be matched.
                GetRejestry();
                cmbRejestr.SelectedValue = r.syRejestru;
            }
        }

        private void cmbKlasyfikacjaPozycji_BtnSzukajClick(object sender, EventArgs e)
        {
            CntrlFKKlasyfikatoryPozDok c = new CntrlFKKlasyfikatoryPozDok(upr, okres);
            FKKlasyfikatoryPozDok k = c.Szukaj(this);
            if (k != null)
            {
                // Reloads classifiers for the current period and register before selecting the
                // found one.
                GetKlasyfikatory();
                cmbKlasyfikacjaPozycji.SelectedValue = k.syKlasyfPoz;
            }
        }

        private void cmbKodKwoty_BtnSzukajClick(object sender, EventArgs e)
        {
            CntrlFKKwotyDoDekretacji c = new CntrlFKKwotyDoDekretacji(upr, okres);
            FKKwotyDoDekretacji k = c.Szukaj(this);
            if (k != null)
            {
                // Reloads amount codes for the current period, register and accrual date before
                // selecting the found one.
                GetKwoty();
                cmbKodKwoty.SelectedValue = k.kwotaKod;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            ret = null;
            Close();
        }

        private void txtZrodlo_TextChanged(object sender, EventArgs e)
        {
            // Recalculates first, whatever the new text, because picking or clearing the source
            // changes the inputs.
            WyliczOdsetki();

            if (txtZrodlo.Text != "")
            {
                // A picked source fixes the settlement kind and side from rdek. The combos are
                // disabled first, so the settlement-kind handler below does not reopen the side
                // combo.
                cmbRodzRozrach.Enabled = false;
                cmbZStrony.Enabled = false;
                switch (cmbRodzajPozycji.Text[0])
                {
                    case 'N':                    
                    case 'S':
                        cmbRodzRozrach.SelectedValue = rdek.syRozrachTran;
                        // "WN" selects index 1 and anything else index 0, matching how DajPoz maps
                        // the indices back.
                        cmbZStrony.SelectedIndex = rdek.zStrony == "WN" ? 1 : 0;
                        break;
                    case 'K':
                    case 'Z':
                        cmbRodzRozrach.SelectedValue = rdek.syRozrachTran;
                        break;
                }                
            }
            else
            {
                // With no source, the settlement kind is editable again. The side combo reopens
                // only when it is currently shown.
                cmbRodzRozrach.Enabled = true;
                if (cmbZStrony.Visible)
                {
                    cmbZStrony.Enabled = true;
                }
            }

        }

        /// <summary>
        /// Recomputes interest only when a kind, an amount and both dates are filled and the
        /// accrual date is not before the due date. Otherwise the interest field is left untouched.
        /// </summary>
        private void WyliczOdsetki()
        {
            if (cmbRodzajPozycji.Text != "" &&
                nudKwota.Text != "" &&
                dtpDataNaliczenia.Text != "" &&
                dtpTerminPlatnosci.Text != "" &&
                dtpDataNaliczenia.Value >= dtpTerminPlatnosci.Value)
            {
                // Agreed-rate path: compound interest from the contractor's rate and
                // capitalisation code. Other rate kinds are delegated to the interest table lookup
                // below.
                if (lblRodzajStawek.Text[0] == 'W' && xInfo301 != null)
                {
                    DateTime dolne, gorne;
                    int m, c, ratio;
                    /** ZMIENNE WEJŚCIOWE **/

                    // D1 - data dolna
                    dolne = dtpTerminPlatnosci.Value;
                    // Both ends are moved forward past Saturdays, Sundays and holidays to the next
                    // working day.
                    while (dolne.DayOfWeek == System.DayOfWeek.Saturday ||
                            dolne.DayOfWeek == System.DayOfWeek.Sunday ||
                            XSwieta.CzyIstnieje(dolne))
                    {
                        dolne = dolne.AddDays(1);
                    }
                    // D2 - data górna
                    gorne = dtpDataNaliczenia.Value;
                    while (gorne.DayOfWeek == System.DayOfWeek.Saturday ||
                            gorne.DayOfWeek == System.DayOfWeek.Sunday ||
                            XSwieta.CzyIstnieje(gorne))
                    {
                        gorne = gorne.AddDays(1);
                    }
                    // One extra day is added after the shift, so the accrual day itself counts.
                    gorne = gorne.AddDays(1);
                    // m - okresy kapitalizacji
                    switch(xInfo301.info2War)
                    {
                        // M, K, P and R give 12, 4, 2 and 1 capitalisation periods per year. Any
                        // other code gives 0, which ends the calculation below without changing
                        // the interest.
                        case "M":
                            m = 12;
                            break;
                        case "K":
                            m = 4;
                            break;
                        case "P":
                            m = 2;
                            break;
                        case "R":
                            m = 1;
                            break;
                        default:
                            m = 0;
                            break;
                    }

                     //**POCZĄTEK KALKULACJI**//
                    c = 1; //licznik okresów kapitalizacji
                    ratio = 0; //licznik dni "dodatkowych"

                    if (m > 0)
                    {
                        // Uses a 360-day year. For 95 days and m=12, th=3.1667, so c=3 and ratio=5
                        // remaining days. Convert.ToInt32 rounds to nearest, so for 105 days
                        // th=3.5 gives c=4 and ratio=-15.
                        Decimal th = m * ((Decimal)((gorne - dolne).Days) / 360);
                        c = Convert.ToInt32(th);
                        ratio = Convert.ToInt32((th - c) * 360 / m);
                    }
                    //**KONIEC WYLICZANIA**//

                    /** WYLICZANIE WARTOŚCI ODSETEK **/
                    if (m == 0)
                        return;
                    Decimal kap;
                    Decimal kwota = Decimal.Parse(nudKwota.Text); //kwota salda
                    // The rate is read as a yearly percentage, so "12" means 12%. A value that is
                    // not a number makes Parse throw.
                    Decimal stopa = Decimal.Parse(xInfo301.info1War);

                    switch (cmbRodzajPozycji.Text[0])
                    {
                        case 'N':


                            // Stores the whole grown amount, principal included. With 1000, 12%,
                            // m=12, c=3 and ratio=5, the factor is 1.01^3*1.0016667≈1.03202,
                            // giving 1032.02.
                            kap = kwota * Convert.ToDecimal(Math.Pow(Convert.ToDouble(1 + (stopa / 100) / m), Convert.ToDouble(c))) *
                                (1 + (Decimal)ratio * ((stopa / 100)) / 360);
                            nudKwotaOdsetek.Value = kap;
                            break;
                        case 'Z':
                            // Stores only the interest share of an amount already paid. With the
                            // same inputs, 1000*(1-1/1.03202) gives 31.02.
                            kap = kwota * (1 - (1 / ((Convert.ToDecimal(Math.Pow(Convert.ToDouble(1 + (stopa / 100) / m), Convert.ToDouble(c))) *
                                (1 + (Decimal)ratio * ((stopa / 100)) / 360)))));
                            nudKwotaOdsetek.Value = kap;
                            break;
                    }     
                }
                else
                {
                    // Other rate kinds go through the interest table, using the due date, the
                    // accrual date, the rate-kind letter, the base amount, the kind letter, and
                    // the contractor and period.
                    nudKwotaOdsetek.Value = XSlOdsetek.DajOdsetki(
                        dtpTerminPlatnosci.Value,
                        dtpDataNaliczenia.Value,
                        lblRodzajStawek.Text[0].ToString(),
                        (Decimal)nudKwota.Value,
                        cmbRodzajPozycji.Text[0].ToString(),
                        wyk.sySlow,
                        wyk.syKth,
                        okres.okresO
                        );
                }
            }
        }

        private void dtpDataNaliczenia_ValueChanged(object sender, EventArgs e)
        {
            WyliczOdsetki();
        }

        private void dtpTerminPlatnosci_ValueChanged(object sender, EventArgs e)
        {
            WyliczOdsetki();
        }

        private void FrmDokumentPozycja_Shown(object sender, EventArgs e)
        {
            // Runs only in edit mode, after Load has filled the kind list, so assigning Text can
            // select a matching item.
            if (modyfikacja)
            {
                switch (ent.algorytm)
                {
                    case "N" :
                        // Selecting the kind here runs cmbRodzajPozycji_SelectedIndexChanged
                        // first, so the Enabled checks below reflect the stored kind's layout.
                        cmbRodzajPozycji.Text = "N - Odsetki od salda niezapłaconego";
                        break;
                    case "Z":
                        cmbRodzajPozycji.Text = "Z - Odsetki od zapłaty po terminie";
                        break;
                    case "K":
                        cmbRodzajPozycji.Text = "K - Informacja o kompensacie";
                        break;
                    case "S" :
                        cmbRodzajPozycji.Text = "S - Informacja o saldzie";
                        break;
                    case "D" :
                        cmbRodzajPozycji.Text = "D - Informacja o dekrecie";
                        break;
                    case "I":
                        cmbRodzajPozycji.Text = "I - Informacja ogólna";
                        break;
                }
                // Global parameters with the zero-padding widths for the entry and decree numbers
                // in the rebuilt references. Their tekstParam must parse as an int.
                FKParGlob szerokoscNrPoz = FKParGlob.DajObiekt(okres.okresO, "10NrPoz");
                FKParGlob szerokoscNrDek = FKParGlob.DajObiekt(okres.okresO, "20NrDek");
                if (cmbRodzajPozycji.Text[0] == 'N' || cmbRodzajPozycji.Text[0] == 'S')
                {
                    FKDekretyKlucz dekkluczpodst = FKDekretyKlucz.DajObiekt(ent.fKDekretKluczPodst);
                    if (dekkluczpodst != null)
                    {
                        dek = FKDekrety.DajObiekt(dekkluczpodst.okresO, dekkluczpodst.rok,
                            dekkluczpodst.mies, dekkluczpodst.dowodNr, dekkluczpodst.nrPozycjiKs,
                            dekkluczpodst.nrDekretu);
                        rdek = FKRDekrety.DajObiekt(dekkluczpodst.okresO, dekkluczpodst.rok,
                            dekkluczpodst.mies, dekkluczpodst.dowodNr, dekkluczpodst.nrPozycjiKs,
                            dekkluczpodst.nrDekretu, ent.zStronyPodst, ent.nrPozycjiRozrPodst);
                        // Padding width 3 for the settlement row turns 7 into "007". Setting the
                        // text triggers the source-locking handler, which needs rdek set above.
                        txtZrodlo.Text = rdek.rok + "/" + rdek.mies.ToString().PadLeft(2, '0') +
                            "/" + rdek.dowodNr + "/" + rdek.nrPozycjiKs.ToString().PadLeft(int.Parse(
                            szerokoscNrPoz.tekstParam), '0') + "/" + rdek.nrDekretu.ToString().PadLeft(
                            int.Parse(szerokoscNrDek.tekstParam), '0') +
                            "/" + rdek.nrPozycjiRozr.ToString().PadLeft(3, '0');
                    }
                }
                // Only fields left enabled by the kind are filled. A disabled date stays blank,
                // and DajPoz stores it as null through the year-1900 check.
                if (dtpDataDokumentu.Enabled)
                {
                    dtpDataDokumentu.Value = ent.dataDokPodst.Value;
                }
                if (dtpTerminPlatnosci.Enabled)
                {
                    dtpTerminPlatnosci.Value = ent.terminPlatnosci.Value;
                }
                txtNrDokumentu.Text = ent.nrDokPodst;
                if (dtpDataNaliczenia.Enabled)
                {
                    dtpDataNaliczenia.Value = ent.dataNalicz.Value;
                }
                if (nudKwota.Enabled)
                {
                    nudKwota.Value = ent.kwotaPodst.Value;
                }
                if (ent.kwotaDok.HasValue)
                {
                    nudKwotaOdsetek.Value = ent.kwotaDok.Value;
                }
                txtOpis.Text = ent.opis;
                if (ent.czyZaksieg.HasValue)
                {
                    switch (ent.czyZaksieg.Value)
                    {
                        case 'N':
                            // Changing the booking choice runs SetupPnlKsiegowanie, which for Z
                            // clears dekZ and rdekZ. The Z case therefore sets the index before
                            // loading the booked decree.
                            cmbZaksiegowac.SelectedIndex = 1;
                            break;
                        case 'P':
                            cmbZaksiegowac.SelectedIndex = 2;
                            break;
                        case 'Z':
                            cmbZaksiegowac.SelectedIndex = 0;
                            FKDekretyKlucz dekkluczksieg = FKDekretyKlucz.DajObiekt(ent.fkDekretKluczKsieg);
                            rdekZ = FKRDekrety.DajObiekt(dekkluczksieg.okresO , dekkluczksieg.rok,
                                dekkluczksieg.mies, dekkluczksieg.dowodNr, dekkluczksieg.nrPozycjiKs,
                                dekkluczksieg.nrDekretu, ent.zStronyKsieg, ent.nrPozRozrKsieg);
                            dekZ = FKDekrety.DajObiekt(dekkluczksieg.okresO, dekkluczksieg.rok,
                                dekkluczksieg.mies, dekkluczksieg.dowodNr, dekkluczksieg.nrPozycjiKs,
                                dekkluczksieg.nrDekretu);
                            txtZaksiegowane.Text = rdekZ.rok + "/" + rdekZ.mies.ToString().PadLeft(2, '0') +
                                "/" + rdekZ.dowodNr + "/" + rdekZ.nrPozycjiKs.ToString().PadLeft(int.Parse(
                                szerokoscNrPoz.tekstParam), '0') + "/" + rdekZ.nrDekretu.ToString().PadLeft(
                                int.Parse(szerokoscNrDek.tekstParam), '0') +
                                "/" + rdekZ.nrPozycjiRozr.ToString().PadLeft(3, '0');
                            
                            break;
                    }
                }

                // These assignments run after the booking choice. For P they replace the "PK" and
                // current-period defaults, and for N or Z the combos are disabled and are skipped.
                if (cmbOkresObrachunkowy.Enabled)
                {
                    if (ent.okresOKsieg.HasValue)
                    {
                        cmbOkresObrachunkowy.SelectedValue = ent.okresOKsieg.Value;
                    }
                }

                if (cmbRejestr.Enabled)
                {
                    if (ent.rdRejestru!=null)
                    {
                        cmbRejestr.SelectedValue = ent.rdRejestru;
                    }
                }

                if (cmbKodKwoty.Enabled)
                {
                    if (ent.kwotaKod != null)
                    {
                        cmbKodKwoty.SelectedValue = ent.kwotaKod;
                    }
                }

                if (cmbKlasyfikacjaPozycji.Enabled)
                {
                    if (ent.syKlasyfPoz != null)
                    {
                        cmbKlasyfikacjaPozycji.SelectedValue = ent.syKlasyfPoz;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps dependent lists in step with the register. Clearing the register empties the
        /// amount codes and classifiers, and any other text reloads them for the new register.
        /// </summary>
        private void cmbRejestr_TextChanged(object sender, EventArgs e)
        {
            if (cmbRejestr.Text == "")
            {
                ds.FKKwotyDoDekretacji.Clear();
                ds.FKKlasyfikatoryPozDok.Clear();
            }
            else
            {
                GetKwoty();
                GetKlasyfikatory();
            }
        }

        /// <summary>
        /// Top of the cascade. An empty period empties all three dependent lists, and a chosen
        /// period reloads the registers.
        /// </summary>
        private void cmbOkresObrachunkowy_TextChanged(object sender, EventArgs e)
        {
            if (cmbOkresObrachunkowy.Text == "")
            {
                ds.FKRejestryRodzaje.Clear();
                ds.FKKwotyDoDekretacji.Clear();
                ds.FKKlasyfikatoryPozDok.Clear();
            }
            else
            {
                GetRejestry();
            }
        }

        private void cmbRodzRozrach_SelectedValueChanged(object sender, EventArgs e)
        {
            // The side combo appears only for settlement kind 'R' while the kind is user-editable.
            // Only cmbRodzajPozycji_SelectedIndexChanged hides it again.
            if (cmbRodzRozrach.Enabled &&
                cmbRodzRozrach.SelectedIndex >= 0 &&
                FKRozrachTran.DajObiekt(wyk.okresO.Value,
                    cmbRodzRozrach.SelectedValue.ToString()).rozrachTran == 'R')
            {
                cmbZStrony.Visible = true;
                cmbZStrony.Enabled = true;
            }
        }

        private void cmbZStrony_VisibleChanged(object sender, EventArgs e)
        {
            // Also wired to EnabledChanged. When visible and enabled, the side becomes required
            // and defaults to index 0 ("MA"). Otherwise it becomes optional and its errors are
            // cleared.
            if (cmbZStrony.Visible && cmbZStrony.Enabled)
            {
                cmbZStrony._Wymagane = true;
                cmbZStrony.SelectedIndex = 0;
            }
            else
            {
                cmbZStrony._Wymagane = false;
                cmbZStrony._ClearErrors();
            }
        }
    }
}
