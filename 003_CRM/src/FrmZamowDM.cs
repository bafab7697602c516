/*
 * Edits one CRMZamow record in a modal dialog, together with the CRMZlecNag rows tied to it
 * through CRMZamow_Zlec. A caller constructs the form and then calls Dodaj or Modyfikuj, which set
 * crmZamow, edycja and pokaz before ShowDialog, so the Shown handler can load the lookup tables
 * and copy the record into the controls. Saving goes through DopiszZmienZamowienie. It inserts on
 * the first save and updates afterwards, and it pushes the main Kontrahent and the recipient
 * fields down to every linked CRMZlecNag row. When no Kontrahent symbol is chosen, DopiszKth first
 * creates one from the typed name, address, NIP, e-mail and phone. The grid shows either the
 * linked rows or, with cbBezPrzydzialu checked, the rows whose Platnik columns match the chosen
 * Kontrahent and that are linked to no CRMZamow.
 */
using System;
using System.Windows.Forms;
using System.Linq;

using System.Data;
using System.Data.SqlClient;

using C1.Win.C1List;

using Infra.Bezpieczenstwo;
using Infra.Bazy;
using Infra.Formy;
using Infra.Standardy;
using Infra.Standardy.KatalogKth;
using Infra.XInfra;

namespace CRM
{
    public partial class FrmZamowDM : Form
    {
        /// <summary>
        /// Permissions object. It supplies the database access used by DajZlecenia, the login
        /// stamped on new XSlMiast rows and the permission check for btnPrzydziel, and it is passed
        /// to every controller this form creates.
        /// </summary>
        Uprawnienia upr;
        /// <summary>
        /// Controller whose crmZamow is kept in step with this form's record: Dodaj clears it,
        /// Modyfikuj sets it, and each save assigns the saved object.
        /// </summary>
        CntrlZamow cntrl;
        /// <summary>
        /// The record being edited. It is null in add mode until the first save, and Dodaj and
        /// Modyfikuj return it when the dialog closes.
        /// </summary>
        CRMZamow crmZamow;
        /// <summary>
        /// False means the next DopiszZmienZamowienie creates and inserts a new CRMZamow; that
        /// method sets it true afterwards, so later saves from the grid buttons and from OK update
        /// the same record instead of inserting it again.
        /// </summary>
        bool edycja;
        /// <summary>
        /// Read-only view mode, set only by Modyfikuj; Shown locks panel2 and hides the editing
        /// buttons when it is true.
        /// </summary>
        bool pokaz;

        /// <summary>
        /// Period passed to CntrlXOkresy.ExtendForm and to every CntrlZlecenia, CntrlZalaczniki and
        /// CntrlXSlKth opened from this form.
        /// </summary>
        XOkresy okres;

        /// <summary>
        /// Only prepares the form; Dodaj or Modyfikuj must be called next to choose the mode and
        /// show it modally.
        /// </summary>
        internal FrmZamowDM(Uprawnienia pUpr, CntrlZamow pCntrl, XOkresy okres)
        {
            InitializeComponent();

            this.okres = okres;
            CntrlXOkresy.ExtendForm(this, okres, false);
            upr = pUpr;
            cntrl = pCntrl;
        }

        /// <summary>
        /// Runs after Dodaj or Modyfikuj have set crmZamow and pokaz. Lookup tables are loaded
        /// before any record values are copied, so that the bound combos already hold rows when
        /// their SelectedValue is set.
        /// </summary>
        private void FrmZamowDM_Shown(object sender, EventArgs e)
        {
            // Default for a new record; the edit branch below overwrites it with the stored date.
            txtDataZamow.Value = DateTime.Today;
            try
            {
                // The default term is today plus the number of days held in the global parameter
                // ZAMTERMIN, e.g. "14" gives today + 14. If the parameter is missing or not an
                // integer, the exception is swallowed and the term keeps its designer value of
                // null.
                txtTerminZamow.Value = DateTime.Today.AddDays(int.Parse(CRMParGlob.DajObiekt("ZAMTERMIN").wartoscParam));
            }
            catch { }

            // Fills dsZlecenia.XPanstwa, which bdsKraje shows filtered to Aktywne=1. Selecting
            // "PL" raises cmbKraj_SelectedIndexChanged, which copies the country code into the
            // language combo.
            XPanstwa.DajWszystko(dsZlecenia);
            cmbKraj.SelectedValue = "PL";

            // Loads the category 'K' dictionary headers into ds.XNagObEw. Both cbSySlow and
            // cbSySlowOdb are bound to this one table through separate binding sources, so each
            // keeps its own selection.
            ds.XNagObEw.Clear(); XNagObEw.DajWszystkoSingleTableKategoria(ds, 'K');
            if (cbSySlow.SelectedIndex < 0 && cbSySlow.Items.Count > 0) cbSySlow.SelectedIndex = 0; // Mono: a combo bound before its rows came selects none
            // Relies on cbSySlow having a selection, which the previous line gives whenever at
            // least one dictionary row was loaded.
            cbxSyKth._FiltrSySlow = cbSySlow.SelectedValue.ToString();
            cbxSyKth._PokazKolumneEMail = true;
            // Empties the Kontrahent and media tables so the e-mail and phone combos offer nothing
            // until a Kontrahent is picked.
            ds.XSlKth.Clear(); ds.XMedia.Clear();
            // Languages are loaded only after the country was set above, so the language is chosen
            // explicitly on the next line.
            XJezyki.DajWszystko(ds);
            cbJezyki.SelectedValue = "PL";

            // Edit or view mode: the controls are filled from the stored record.
            if (crmZamow != null)
            {
                XSlKth kth = XSlKth.DajObiekt(crmZamow.sySlow, crmZamow.syKth);

                // The dictionary is selected and the combo filter updated before WybierzKth, so
                // the filter matches the dictionary of the Kontrahent being picked.
                cbSySlow.SelectedValue = kth.sySlow;
                cbxSyKth._FiltrSySlow = cbSySlow.SelectedValue.ToString();
                cbxSyKth.WybierzKth(kth.sySlow, kth.syKth);

                // If selecting the Kontrahent's country throws, "PL" is used instead.
                try { cmbKraj.SelectedValue = kth.syKraj; }
                catch { cmbKraj.SelectedValue = "PL"; }
                // The language is set after the country because changing the country rewrites the
                // language through cmbKraj_SelectedIndexChanged.
                cbJezyki.SelectedValue = crmZamow.syJezyka;

                txtNrZamowKth.Text = crmZamow.nrZamowKth;
                txtNrZamNasz.Text = crmZamow.nrZamowNumer.ToString();
                tbOpis.Text = crmZamow.opis;
                // Reads dataZamow.Value directly, so a stored record is expected to have an
                // opening date.
                txtDataZamow.Value = crmZamow.dataZamow.Value;
                if (crmZamow.terminZamow.HasValue)
                    txtTerminZamow.Value = crmZamow.terminZamow.Value;
                cbZakonczona.Checked = crmZamow.zakonczona.Value;
                cbJezyki.SelectedValue = crmZamow.syJezyka;
                // Chooses the recipient mode from the stored fields. Both recipient dictionary and
                // symbol non-blank selects another recipient. A blank symbol with a non-blank
                // recipient name selects another delivery address. Otherwise the Kontrahent itself
                // is the recipient. Checking a radio runs rbnKthDostawaOdbiorca_CheckedChanged,
                // which clears or prefills the recipient boxes, so the stored values are copied
                // only after this choice.
                if (!string.IsNullOrWhiteSpace(crmZamow.odbiorcaSySlow) && !string.IsNullOrWhiteSpace(crmZamow.odbiorcaSyKth))
                    rbnInnyOdbiorca.Checked = true;
                else if (!string.IsNullOrWhiteSpace(crmZamow.odbiorcaNaSkrKth))
                    rbnInnyAdresDostawy.Checked = true;
                else
                    rbnKthDostawaOdbiorca.Checked = true;

                if (!string.IsNullOrWhiteSpace(crmZamow.odbiorcaSySlow) && !string.IsNullOrWhiteSpace(crmZamow.odbiorcaSyKth))
                {
                    // Dictionary before symbol, for the same filtering reason as the main
                    // Kontrahent above.
                    cbSySlowOdb.SelectedValue = crmZamow.odbiorcaSySlow;
                    cbxSyKthOdb.WybierzKth(crmZamow.odbiorcaSySlow, crmZamow.odbiorcaSyKth);
                }
                // These assignments come after the radio handler and after
                // cbxSyKthOdb_ValueChanged, so the stored recipient texts replace anything those
                // handlers filled in.
                cbOdbTel.Text = crmZamow.odbiorcaTel;
                tbxNaOdb.Text = crmZamow.odbiorcaNaSkrKth;
                tbxOdbUlica.Text = crmZamow.odbiorcaUlica;
                tbxNrDomuOdb.Text = crmZamow.odbiorcaNrDomu;
                tbxNrLokaluOdb.Text = crmZamow.odbiorcaNrLokalu;
                tbxKodPocztOdb.Text = crmZamow.odbiorcaKodPoczt;
                tbxMiastoOdb.Text = crmZamow.odbiorcaPoczta;

                // Only a saved record has linked rows to show, so the grid is filled here and not
                // in add mode.
                DajZlecenia();
            }

            // View mode locks the header panel and hides the buttons that change data. btnPokaz
            // and btnZalacznik stay visible, so linked rows can still be opened and their
            // attachments viewed.
            if (pokaz)
            {
                UstawReadOnly(true, panel2);
                cbBezPrzydzialu.Visible = false;
                btnPrzydziel.Visible = false;
                infraForm4Buttons1.Visible = false;
                btnOk.Visible = false;
            }

            txtDataZamow.Focus();
        }

        /// <summary>
        /// Walks only the direct children of the panel. TextBox controls stay enabled but become
        /// read-only and leave the tab order, so their text can still be selected and scrolled;
        /// every other child, including panel4 and with it its radio buttons, is disabled or
        /// enabled as a whole. Calling it with false enables every child, including those the
        /// designer created disabled.
        /// </summary>
        public void UstawReadOnly(bool readOnly, Panel panel)
        {
            foreach (Control con in panel.Controls)
            {
                if (con is TextBox)
                {
                    TextBox txt = (TextBox)con;
                    txt.Enabled = true;
                    txt.ReadOnly = readOnly;
                    txt.TabStop = !readOnly;
                }
                else
                    con.Enabled = !readOnly;
            }
        }

        /// <summary>
        /// Refills dsZlecenia.CRMZlecNag, which the grid shows through bdsZlecenia, in one of two
        /// modes. Linked mode lists the rows joined to this record through CRMZamow_Zlec. Unlinked
        /// mode, when cbBezPrzydzialu is checked, lists rows whose Platnik columns equal the chosen
        /// Kontrahent and that have no CRMZamow_Zlec row at all.
        /// </summary>
        void DajZlecenia()
        {
            bool bezPrzydziału = cbBezPrzydzialu.Checked;
            // Cleared before either early return, so the grid ends up empty whenever no query
            // runs.
            dsZlecenia.CRMZlecNag.Clear(); 
            // In linked mode an unsaved record has no idZamow, so there is nothing to query.
            if (!bezPrzydziału && crmZamow == null) return;

            string query = "";
            if (!bezPrzydziału && crmZamow != null)
            {
                query = @"Select zam.*, coalesce(plat.NaSkrKth,'') PlatnikNazwaSkr, 
                                coalesce(pmedia.Zawartosc, '') PlatnikKontakt, 
                                coalesce(statusy.Nazwa,'') StatusNazwa
                            from CRMZlecNag zam
                                left outer join XSlKth as plat on zam.PlatnikSyslow=plat.SySlow and zam.PlatnikSyKth=plat.SyKth
                                left outer join XMedia as pmedia on zam.PlatnikSyslow=pmedia.SySlow and zam.PlatnikSyKth=pmedia.SyKth and zam.PlatnikIdMedia=pmedia.IdMedia
                                left outer join CRMStatusyRealizacji as statusy on zam.StatusRealizacji=statusy.StatusSymbol
                                left outer join CRMZamow_Zlec as spza on zam.NrZlec=spza.NrZlec
                            where spza.IdZamow=@0";
            }
            else if (bezPrzydziału)
            {
                query = @"Select zam.*, coalesce(plat.NaSkrKth,'') PlatnikNazwaSkr, 
                                coalesce(pmedia.Zawartosc, '') PlatnikKontakt, 
                                coalesce(statusy.Nazwa,'') StatusNazwa
                            from CRMZlecNag zam
                                left outer join XSlKth as plat on zam.PlatnikSyslow=plat.SySlow and zam.PlatnikSyKth=plat.SyKth
                                left outer join XMedia as pmedia on zam.PlatnikSyslow=pmedia.SySlow and zam.PlatnikSyKth=pmedia.SyKth and zam.PlatnikIdMedia=pmedia.IdMedia
                                left outer join CRMStatusyRealizacji as statusy on zam.StatusRealizacji=statusy.StatusSymbol
                            where zam.PlatnikSySlow=@1 and zam.PlatnikSyKth=@2 and 
                                not exists(select * from CRMZamow_Zlec where zam.NrZlec=NrZlec)";
            }

            // Both queries also join the Platnik short name, the Platnik contact from XMedia and
            // the status name, with coalesce turning missing joins into empty strings.
            DostepBd dostepBd = upr.DajDostepBd();

            Kontrahent xSlKth = cbxSyKth.Value as Kontrahent;
            // Unlinked mode filters by the chosen Kontrahent, so without one the grid stays empty.
            if (bezPrzydziału && xSlKth == null) return;
            // Parameters are passed positionally as value, type and size triples for @0, @1 and
            // @2, and each query uses only the ones it names. @0 is DBNull with size 1 when there
            // is no saved record.
            dostepBd.PolDajDS_DA(query, "CRMZlecNag", dsZlecenia,
                            crmZamow == null ? DBNull.Value : (object)crmZamow.idZamow, DbType.Int32, crmZamow == null ? 1 : 32,
                            xSlKth.SySlow, DbType.AnsiString, xSlKth.SySlow.Length,
                            xSlKth.SyKth, DbType.AnsiString, xSlKth.SyKth.Length);
        }

        /// <summary>
        /// Starts add mode. The return value is null if the dialog closes before any save; OK and
        /// every grid action that saves the header make it non-null.
        /// </summary>
        internal CRMZamow Dodaj(IWin32Window oknoRodzica)
        {
            crmZamow = null;
            cntrl.crmZamow = null;
            edycja = false;
            this.Text += " - Dopisywanie";
            txtNrZamowKth.Select();
            ShowDialog(oknoRodzica);
            return crmZamow;
        }

        /// <summary>
        /// The same object pEnt is returned, holding any changes saved while the dialog was open.
        /// pPokaz selects view mode and only changes the title suffix and the locking done in
        /// Shown.
        /// </summary>
        internal CRMZamow Modyfikuj(CRMZamow pEnt, bool pPokaz, IWin32Window oknoRodzica)
        {
            crmZamow = pEnt;
            cntrl.crmZamow = pEnt;
            pokaz = pPokaz;
            if (pokaz) this.Text += " - Podglad";
            else this.Text += " - Modyfikacja";
            edycja = true;
            ShowDialog(oknoRodzica);
            return crmZamow;
        }

        /// <summary>
        /// Checks run in this order: extender validation, then that a Kontrahent symbol or a typed
        /// name exists, then creation of a new Kontrahent when there is no symbol, then the date
        /// check, then save and close. Because of this order, a Kontrahent created by DopiszKth
        /// stays created even if the date check then stops the save.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!InfraFormExtender.Validate(this))
                return;

            if(cbxSyKth.Text == "" && string.IsNullOrWhiteSpace(tbxNaKth.Text))
            {
                MessageBox.Show("Brak kontrahenta", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (cbxSyKth.Text == "")
            {
                if (!DopiszKth()) return;
            }
            // DateTime.MinValue stands for an empty term. For example, an opening date on the 10th
            // with a term on the 5th is rejected.
            if (txtTerminZamow.Value != DateTime.MinValue && txtTerminZamow.Value < txtDataZamow.Value)
            {
                MessageBox.Show("Termin realizacji wczesniejszy niż data otwarcia zamówienia", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DopiszZmienZamowienie();
            Close();
        }

        /// <summary>
        /// Writes the header from the controls and then propagates it. On a Kontrahent change it
        /// re-points the Platnik of every linked CRMZlecNag row. On every call it copies the
        /// recipient fields into all linked rows. In delivery-address mode it stores the address as
        /// the main Kontrahent's "Adres dostawy" correspondence row.
        /// </summary>
        void DopiszZmienZamowienie()
        {
            bool czyZmianaKlienta = false;

            if (!edycja)
                crmZamow = new CRMZamow();

            crmZamow.nrZamowKth = txtNrZamowKth.Text;
            Kontrahent xSlKth = cbxSyKth.Value as Kontrahent;
            if (xSlKth != null)
            {
                // For a new record sySlow is null, so this is true; no rows are linked yet,
                // though, so the re-pointing loop below finds nothing. When editing, choosing
                // another symbol or dictionary makes it true.
                czyZmianaKlienta = crmZamow.sySlow != cbSySlow.SelectedValue.ToString() || crmZamow.syKth != xSlKth.SyKth;
                crmZamow.sySlow = xSlKth.SySlow;
                crmZamow.syKth = xSlKth.SyKth;
            }
            else
            {
                // With no Kontrahent value the record is saved without one. The callers in this
                // file call DopiszKth first when the symbol text is empty.
                crmZamow.sySlow = null;
                crmZamow.syKth = null;
            }
            // Must follow the assignment of sySlow and syKth, because typed e-mails and phones are
            // stored as new XMedia rows under that Kontrahent.
            WyswietlZapiszEMailTel();
            crmZamow.opis = tbOpis.Text;
            crmZamow.dataZamow = txtDataZamow.Value;
            if (txtTerminZamow.Value != DateTime.MinValue)
                crmZamow.terminZamow = txtTerminZamow.Value;
            else
                crmZamow.terminZamow = null;
            // These fields are overwritten with fixed values on every save, whatever the record
            // held before.
            crmZamow.zlecil = "";
            crmZamow.realizuje = "";
            crmZamow.zakonczona = cbZakonczona.Checked;
            crmZamow.okresO = null;
            crmZamow.zakladRealiz = null;
            // Requires a selected language; cmbKraj_SelectedIndexChanged falls back to "PL" when
            // the country has no matching language.
            crmZamow.syJezyka = cbJezyki.SelectedValue.ToString();

            // The recipient dictionary and symbol are written only when both are chosen. Otherwise
            // they are cleared.
            if (cbSySlowOdb.SelectedValue != null && !string.IsNullOrWhiteSpace(cbxSyKthOdb.Text))
            {
                crmZamow.odbiorcaSySlow = cbSySlowOdb.SelectedValue.ToString();
                crmZamow.odbiorcaSyKth = cbxSyKthOdb.Text;
            }
            else
            {
                crmZamow.odbiorcaSySlow = null;
                crmZamow.odbiorcaSyKth = null;
            }

            crmZamow.odbiorcaTel = cbOdbTel.Text;
            crmZamow.odbiorcaNaSkrKth = tbxNaOdb.Text;
            crmZamow.odbiorcaUlica = tbxOdbUlica.Text;
            crmZamow.odbiorcaNrDomu = tbxNrDomuOdb.Text;
            crmZamow.odbiorcaNrLokalu = tbxNrLokaluOdb.Text;
            crmZamow.odbiorcaKodPoczt = tbxKodPocztOdb.Text;
            crmZamow.odbiorcaPoczta = tbxMiastoOdb.Text;

            if (!edycja)
            {
                // The visible number is computed before the insert. The code below then relies on
                // idZamow having a value after Dopisz.
                crmZamow.nrZamowNumer = CRMZamow.DajNrZamowNumer(crmZamow);
                crmZamow.Dopisz();
            }
            else
            {
                crmZamow.Modyfikuj();
            }

            cntrl.crmZamow = crmZamow;

            // Moves the Platnik of every linked CRMZlecNag row to the newly chosen Kontrahent, so
            // the linked rows and the header keep the same payer.
            if (czyZmianaKlienta)
            {
                DataSet ds = new DataSet();
                CRMZamow_Zlec.DajWszystkoDlaZamowienia(crmZamow.idZamow.Value, ds);
                foreach (DataRow row in ds.Tables["CRMZamow_Zlec"].Rows)
                {
                    var zz = CRMZamow_Zlec.DataRow2CRMZamow_Zlec(row);
                    CRMZlecNag zlec = CRMZlecNag.DajObiekt(zz.nrZlec);
                    zlec.platnikSyKth = crmZamow.syKth;
                    zlec.platnikSySlow = crmZamow.sySlow;
                    zlec.Modyfikuj();
                }
            }

            // Runs on every save and overwrites the recipient data of every linked CRMZlecNag row
            // with the values on this form, using the same both-or-nothing rule for dictionary and
            // symbol as the header.
            DataSet dsZlec = new DataSet();
            CRMZamow_Zlec.DajWszystkoDlaZamowienia(crmZamow.idZamow.Value, dsZlec);
            foreach (DataRow row in dsZlec.Tables["CRMZamow_Zlec"].Rows)
            {
                var zz = CRMZamow_Zlec.DataRow2CRMZamow_Zlec(row);
                CRMZlecNag zlec = CRMZlecNag.DajObiekt(zz.nrZlec);
                if (cbSySlowOdb.SelectedValue != null && !string.IsNullOrWhiteSpace(cbxSyKthOdb.Text))
                {
                    zlec.odbiorcaSySlow = cbSySlowOdb.SelectedValue.ToString();
                    zlec.odbiorcaSyKth = cbxSyKthOdb.Text;
                }
                else
                {
                    zlec.odbiorcaSySlow = null;
                    zlec.odbiorcaSyKth = null;
                }

                zlec.odbiorcaTel = cbOdbTel.Text;
                zlec.odbiorcaNaSkrKth = tbxNaOdb.Text;
                zlec.odbiorcaUlica = tbxOdbUlica.Text;
                zlec.odbiorcaNrDomu = tbxNrDomuOdb.Text;
                zlec.odbiorcaNrLokalu = tbxNrLokaluOdb.Text;
                zlec.odbiorcaKodPoczt = tbxKodPocztOdb.Text;
                zlec.odbiorcaPoczta = tbxMiastoOdb.Text;

                zlec.Modyfikuj();
            }

            // Only in delivery-address mode. The city is looked up by its key within the country
            // chosen in cmbKraj; if that gives no id greater than 0, a new XSlMiast row is
            // inserted, and its number serves as both locality and postal locality id.
            int idMiejsce = 0;
            if (rbnInnyAdresDostawy.Checked)
            {
                string miasto = tbxMiastoOdb.Text;
                string klucz = XSlMiast.ObliczNazwaKlucz(miasto);
                if (XSlMiast.CzyIstniejeNazwaKluczWKraju(klucz, cmbKraj.SelectedValue.ToString()))
                    idMiejsce = XSlMiast.SzukajNMiastaWKraj(klucz, cmbKraj.SelectedValue.ToString());
                if (idMiejsce <= 0)
                {
                    var miejsc = new XSlMiast() { nMiasta = miasto, nazwaKlucz = klucz, syKraj = cmbKraj.SelectedValue.ToString(), komentarzKodPoczt = tbxKodPocztOdb.Text, miastoWies = ' ' };
                    // The next free number becomes both the city number and the id referenced by
                    // the correspondence row.
                    idMiejsce = miejsc.DajNumerKolejny();
                    miejsc.nrMiasta = idMiejsce;
                    miejsc.oper = upr.Login;
                    miejsc.dataCzas = DateTime.Now;
                    miejsc.Dopisz();
                }
                // At most one "Adres dostawy" row per Kontrahent is used: it is created with empty
                // name parts when missing. Otherwise only its address fields and short name are
                // updated.
                XSlKthKoresp xSlKore = XSlKthKoresp.DajObiekt(crmZamow.sySlow, crmZamow.syKth, "Adres dostawy");
                if (xSlKore == null)
                {
                    xSlKore = new XSlKthKoresp();
                    xSlKore.nrKol = XSlKthKoresp.DajNrKolejny(crmZamow.sySlow, crmZamow.syKth);
                    xSlKore.dataCzas = DateTime.Today;
                    xSlKore.domyslny = false;
                    xSlKore.grupa = "Adres dostawy";
                    xSlKore.idMiejscowosc = idMiejsce;
                    xSlKore.idPocztaMiejsc = idMiejsce;
                    xSlKore.kodPoczt = tbxKodPocztOdb.Text;
                    xSlKore.naKth1 = xSlKore.nakth2 = xSlKore.naKth3 = xSlKore.naKth4 = xSlKore.naKth5 = xSlKore.naKth6 = "";
                    xSlKore.naSkrKth = tbxNaOdb.Text;
                    xSlKore.nrDomu = tbxNrDomuOdb.Text;
                    xSlKore.nrLokalu = tbxNrLokaluOdb.Text;
                    xSlKore.syKraj = cmbKraj.SelectedValue.ToString();
                    xSlKore.sySlow = crmZamow.sySlow;
                    xSlKore.syKth = crmZamow.syKth;
                    xSlKore.ulica = tbxOdbUlica.Text;
                    xSlKore.Dopisz();
                }
                else
                {
                    xSlKore.idMiejscowosc = idMiejsce;
                    xSlKore.idPocztaMiejsc = idMiejsce;
                    xSlKore.kodPoczt = tbxKodPocztOdb.Text;
                    xSlKore.naSkrKth = tbxNaOdb.Text;
                    xSlKore.nrDomu = tbxNrDomuOdb.Text;
                    xSlKore.nrLokalu = tbxNrLokaluOdb.Text;
                    xSlKore.ulica = tbxOdbUlica.Text;
                    xSlKore.Modyfikuj();
                }
            }

            // Any later save in this dialog updates instead of inserting.
            edycja = true;
        }

        /// <summary>
        /// Resolves the e-mail and phone combos to XMedia ids. A selected list row gives its
        /// IdMedia. Empty text gives null. Typed text reuses the existing XMedia row with the same
        /// content, or inserts a new one numbered by DajNumerXSlKth. With no Kontrahent on the
        /// record, typed text leaves the stored id as it was.
        /// </summary>
        private void WyswietlZapiszEMailTel()
        {
            if (cbKthMail.SelectedValue != null)
                crmZamow.kthIdMedia = cbKthMail.SelectedValue.ToString();
            else if (cbKthMail.Text == "")
                crmZamow.kthIdMedia = null;
            else
            {
                if (crmZamow.sySlow != null && crmZamow.syKth != null)
                {
                    if (!XMedia.CzyIstniejeZawartosc(crmZamow.sySlow, crmZamow.syKth, cbKthMail.Text))
                    {
                        XMedia media = new XMedia();
                        // A typed e-mail is stored in group "40EMAIL", the group bdsXMedia filters
                        // on, so it appears in cbKthMail next time.
                        media.grMedia = "40EMAIL";
                        media.idMedia = XMedia.DajNumerXSlKth(crmZamow.sySlow, crmZamow.syKth);
                        media.imie = "";
                        media.kategoriaM = "FIRMA";
                        media.naMedia = "";
                        media.nazwisko = "";
                        media.nrBanku = null;
                        media.nrEwid = null;
                        media.nrUS = null;
                        media.operPoufny = "";
                        media.opis = "";
                        media.poufny = false;
                        media.stanowisko = "";
                        media.syKlucz = crmZamow.syKth;
                        media.syKth = crmZamow.syKth;
                        media.syMedia = "INNY";
                        media.syPodm = null;
                        media.sySlow = crmZamow.sySlow;
                        media.zawartosc = cbKthMail.Text;
                        media.Dopisz();
                        crmZamow.kthIdMedia = media.idMedia;
                    }
                    else
                        crmZamow.kthIdMedia = XMedia.DajObiektSySlowSyKluczZawartosc(crmZamow.sySlow, crmZamow.syKth, cbKthMail.Text).idMedia;
                }
            }
            // Same rules as the e-mail branch above. For a new phone, the group is taken from the
            // radio buttons: rbnStacjonarny gives "10TelStacj", otherwise "30TelKom", the two
            // groups bdsMediaTel shows.
            if (cbKthTel.SelectedValue != null)
                crmZamow.kthIdMediaTel = cbKthTel.SelectedValue.ToString();
            else if (cbKthTel.Text == "")
                crmZamow.kthIdMediaTel = null;
            else
            {
                if (crmZamow.sySlow != null && crmZamow.syKth != null)
                {
                    if (!XMedia.CzyIstniejeZawartosc(crmZamow.sySlow, crmZamow.syKth, cbKthTel.Text))
                    {
                        XMedia media = new XMedia();
                        if (rbnStacjonarny.Checked == true)
                            media.grMedia = "10TelStacj";
                        else
                            media.grMedia = "30TelKom";
                        media.idMedia = XMedia.DajNumerXSlKth(crmZamow.sySlow, crmZamow.syKth);
                        media.imie = "";
                        media.kategoriaM = "FIRMA";
                        media.naMedia = "";
                        media.nazwisko = "";
                        media.nrBanku = null;
                        media.nrEwid = null;
                        media.nrUS = null;
                        media.operPoufny = "";
                        media.opis = "";
                        media.poufny = false;
                        media.stanowisko = "";
                        media.syKlucz = crmZamow.syKth;
                        media.syKth = crmZamow.syKth;
                        media.syMedia = "INNY";
                        media.syPodm = null;
                        media.sySlow = crmZamow.sySlow;
                        media.zawartosc = cbKthTel.Text;
                        media.Dopisz();
                        crmZamow.kthIdMediaTel = media.idMedia;
                    }
                    else
                        crmZamow.kthIdMediaTel = XMedia.DajObiektSySlowSyKluczZawartosc(crmZamow.sySlow, crmZamow.syKth, cbKthTel.Text).idMedia;
                }
            }
        }

        /// <summary>
        /// Switches the grid between linked and unlinked mode. In unlinked mode only linking is
        /// offered, and only to users with the ZLECENIA edit permission; the add, edit, delete and
        /// show buttons return in linked mode.
        /// </summary>
        private void cbBezPrzydzialu_CheckedChanged(object sender, EventArgs e)
        {
            if (cbBezPrzydzialu.Checked)
            {
                btnPrzydziel.Visible = upr.CzyUprawniony("CRM", "ZLECENIA", "WIDOK", "EDYCJA");
                btnPokaz.Visible = false;
                infraForm4Buttons1.Visible = false;
            }
            else
            {
                btnPokaz.Visible = true;
                btnPrzydziel.Visible = false;
                infraForm4Buttons1.Visible = true;
            }
            DajZlecenia();
        }

        /// <summary>
        /// Links the selected unlinked row to this record. The header is validated and saved first
        /// because the CRMZamow_Zlec row needs idZamow, which a new record only gets on its first
        /// save. The Kontrahent check here tests Value, not Text as in the other handlers.
        /// </summary>
        private void btnPrzydziel_Click(object sender, EventArgs e)
        {
            if (dgMain._BiezacyRekordIndeks == -1)
            {
                OknaDialogowe.AsteriskSzablon("Nie zaznaczono pozycji", "Uwaga!");
                return;
            }
            if (!InfraFormExtender.Validate(this))
                return;
            if (txtTerminZamow.Value != DateTime.MinValue && txtTerminZamow.Value < txtDataZamow.Value)
            {
                MessageBox.Show("Termin realizacji wczesniejszy niż data otwarcia zamówienia", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Kontrahent xSlKth = cbxSyKth.Value as Kontrahent;
            if(xSlKth == null && string.IsNullOrWhiteSpace(tbxNaKth.Text))
            {
                MessageBox.Show("Brak kontrahenta", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (xSlKth == null)
            {
                if (!DopiszKth()) return;
            }
            DopiszZmienZamowienie();
            CRMZlecNag zlecenie = CRMZlecNag.DajObiekt(dgMain._BiezacyRekord["NrZlec"].ToString());
            CRMZamow_Zlec zamow_zlec = new CRMZamow_Zlec() { idZamow = crmZamow.idZamow.Value, nrZlec = zlecenie.nrZlec };
            zamow_zlec.Dopisz();
            // After the reload the linked row leaves the unlinked list, so the previous row index
            // is restored. If setting it throws, the last row is selected instead.
            int indeks = (int)dgMain.Row;
            DajZlecenia();
            try
            {
                dgMain.Row = indeks;
            }
            catch
            {
                dgMain.Row = dgMain.Rows.Count - 1;
            }

        }

        /// <summary>
        /// Saves the header first so the new CRMZlecNag can be created against a stored record. The
        /// new row is opened with the record's language, and after the reload the grid moves to it
        /// by NrZlec, or back to the old index if the dialog was cancelled.
        /// </summary>
        private void infraForm4Buttons1_DopiszClick(object sender, EventArgs e)
        {
            if (!InfraFormExtender.Validate(this))
                return;
            if (txtTerminZamow.Value != DateTime.MinValue && txtTerminZamow.Value < txtDataZamow.Value)
            {
                MessageBox.Show("Termin realizacji wczesniejszy niż data otwarcia zamówienia", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if(cbxSyKth.Text == "" && string.IsNullOrWhiteSpace(tbxNaKth.Text))
            {
                MessageBox.Show("Brak kontrahenta", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (cbxSyKth.Text == "")
            {
                if (!DopiszKth()) return;
            }
            DopiszZmienZamowienie();
            CntrlZlecenia cntrlZlecenia = new CntrlZlecenia(upr, okres);
            cntrlZlecenia.crmZamow = crmZamow;

            int indeks = (int)dgMain.Row;
            CRMZlecNag zlecenie = cntrlZlecenia.Dodaj(crmZamow.syJezyka, this);
            DajZlecenia();
            if (zlecenie != null)
                dgMain._UstawNaWierszu("NrZlec", zlecenie.nrZlec);
            else
                try { dgMain.Row = indeks; }
                catch { dgMain.Row = dgMain.Rows.Count - 1; }
        }

        /// <summary>
        /// Saves the header, which rewrites payer and recipient data on linked rows, then opens the
        /// selected row for editing and, if it was saved, runs the term check of CntrlZlecenia with
        /// its status. Any exception shows the generic edit-failure message.
        /// </summary>
        private void infraForm4Buttons1_ZmienClick(object sender, EventArgs e)
        {
            CntrlZlecenia cntrlZlecenia = new CntrlZlecenia(upr, okres);
            cntrlZlecenia.crmZamow = crmZamow;
            if (dgMain._BiezacyRekordIndeks == -1)
            {
                OknaDialogowe.AsteriskSzablon("Nie zaznaczono pozycji", "Uwaga!");
                return;
            }
            if (cbxSyKth.Text == "" && string.IsNullOrWhiteSpace(tbxNaKth.Text))
            {
                MessageBox.Show("Brak kontrahenta", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (cbxSyKth.Text == "")
            {
                if (!DopiszKth()) return;
            }

            try
            {
                CRMZlecNag zlecenie = CRMZlecNag.DajObiekt(dgMain._BiezacyRekord["NrZlec"].ToString());

                DopiszZmienZamowienie();
                int indeks = (int)dgMain.Row;
                zlecenie = cntrlZlecenia.Modyfikuj(zlecenie, this);
                if (zlecenie != null)
                    cntrlZlecenia.SprTermRealizacji(zlecenie, zlecenie.statusRealizacji);
                DajZlecenia();
                if (zlecenie != null)
                    dgMain._UstawNaWierszu("NrZlec", zlecenie.nrZlec);
                else
                    try { dgMain.Row = indeks; }
                    catch { dgMain.Row = dgMain.Rows.Count - 1; }
            }
            catch
            {
                OknaDialogowe.ModyfikacjaNiePowiodlaSie(this);
            }
        }

        /// <summary>
        /// Deletes the CRMZlecNag row itself after confirmation, not just its link to this record.
        /// </summary>
        private void infraForm4Buttons1_UsunClick(object sender, EventArgs e)
        {
            if (dgMain._BiezacyRekordIndeks == -1)
            {
                OknaDialogowe.AsteriskSzablon("Nie zaznaczono pozycji", "Uwaga!");
                return;
            }

            if (OknaDialogowe.Usunac(this) != DialogResult.Yes) return;

            try
            {
                int indeks = (int)dgMain.Row;
                CRMZlecNag zlecenie = CRMZlecNag.DajObiekt(dgMain._BiezacyRekord["NrZlec"].ToString());
                zlecenie.Usun();
                DajZlecenia();
                try { dgMain.Row = indeks; }
                catch { dgMain.Row = dgMain.Rows.Count - 1; }
            }
            catch
            {
                OknaDialogowe.UsuniecieNiePowiodloSie(this);
            }
        }

        /// <summary>
        /// Also wired to the grid's DoubleClick. It opens the selected row for viewing only and,
        /// unlike the other grid actions, does not save the header first.
        /// </summary>
        private void btnPokaz_Click(object sender, EventArgs e)
        {
            CntrlZlecenia cntrlZlecenia = new CntrlZlecenia(upr, okres);
            cntrlZlecenia.crmZamow = crmZamow;
            if (dgMain._BiezacyRekordIndeks == -1)
            {
                OknaDialogowe.AsteriskSzablon("Nie zaznaczono pozycji", "Uwaga!");
                return;
            }


            try
            {
                CRMZlecNag zlecenie = CRMZlecNag.DajObiekt(dgMain._BiezacyRekord["NrZlec"].ToString());

                int indeks = (int)dgMain.Row;
                zlecenie = cntrlZlecenia.Pokaz(zlecenie, this);
                if (zlecenie != null)
                    dgMain._UstawNaWierszu("NrZlec", zlecenie.nrZlec);
                else
                    try { dgMain.Row = indeks; }
                    catch { dgMain.Row = dgMain.Rows.Count - 1; }
            }
            catch
            {
                OknaDialogowe.ModyfikacjaNiePowiodlaSie(this);
            }
        }

        /// <summary>
        /// Opens the attachment dictionary for the selected row together with this record's
        /// idZamow. Any exception, including one from an unsaved record with no idZamow, is
        /// swallowed without a message.
        /// </summary>
        private void btnZalacznik_Click(object sender, EventArgs e)
        {
            if (dgMain._BiezacyRekordIndeks == -1)
            {
                OknaDialogowe.AsteriskSzablon("Nie zaznaczono pozycji", "Uwaga!");
                return;
            }

            try
            {
                int indeks = (int)dgMain.Row;
                CntrlZalaczniki cntrlZalaczniki = new CntrlZalaczniki(upr, okres);
                cntrlZalaczniki.idZamow = crmZamow.idZamow;
                cntrlZalaczniki.nrZlec = dgMain._BiezacyRekord["NrZlec"].ToString();
                cntrlZalaczniki.PokazSlownik(this);
                dgMain.Row = indeks;
            }
            catch {}
        }

        /// <summary>
        /// Creates a Kontrahent from the typed header fields and selects it, returning false when
        /// the caller must stop. It refuses a NIP that already exists, needs a country and a
        /// non-empty city key, then finds or creates the city. CzyDopisacKth may offer an existing
        /// Kontrahent with the same address or e-mail to use instead.
        /// </summary>
        private bool DopiszKth()
        {
            string miasto = tbxMiasto.Text;
            string nip = tbxNIP.Text;
            DataTable ktoNIP = new DataTable();
            if (!string.IsNullOrWhiteSpace(nip))
                ktoNIP = XSlKth.DajXSlKthZNIPLubNIPKluczLubNIPUE(nip, null);
            // With a blank NIP the lookup is skipped and the empty table passes this check.
            if (ktoNIP.Rows.Count > 0)
            {
                OknaDialogowe.AsteriskSzablon("Kontrahent o podanym NIP już istnieje", "Uwaga!");
                return false;
            }
            string klucz = XSlMiast.ObliczNazwaKlucz(miasto);
            if (string.IsNullOrWhiteSpace(cmbKraj.SelectedValue.ToString()))
            {
                MessageBox.Show("Wybierz kraj kontrahenta kontrahenta.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (string.IsNullOrWhiteSpace(klucz))
            {
                MessageBox.Show("Brak nazwy miejscowości dla kontrahenta.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            int idMiejsce = 0;
            if (XSlMiast.CzyIstniejeNazwaKluczWKraju(klucz, cmbKraj.SelectedValue.ToString()))
                idMiejsce = XSlMiast.SzukajNMiastaWKraj(klucz, cmbKraj.SelectedValue.ToString());
            if (idMiejsce <= 0)
            {
                var miejsc = new XSlMiast() { nMiasta = miasto, nazwaKlucz = klucz, syKraj = cmbKraj.SelectedValue.ToString(), komentarzKodPoczt = tbxKodPoczt.Text, miastoWies = ' ' };
                miejsc.nrMiasta = miejsc.DajNumerKolejny();
                idMiejsce = miejsc.nrMiasta;
                miejsc.oper = upr.Login;
                miejsc.dataCzas = DateTime.Now;
                miejsc.Dopisz();
            }

            string email = cbKthMail.Text;
            string tel = cbKthTel.Text;

            XSlKth xSlKth = new XSlKth();
            xSlKth.sySlow = cbSySlow.SelectedValue.ToString();
            // The symbol is generated within the chosen dictionary, and typKth is fixed to 'O'.
            xSlKth.syKth = XSlKth.DajSymbolDlaSySlow("", xSlKth.sySlow, 0, "");
            xSlKth.typKth = 'O';
            xSlKth.syKraj = cmbKraj.SelectedValue.ToString();
            // The name is cut into 35-character parts. For example, a 50-character name gives
            // naSkrKth and naKth1 = characters 0–34 and naKth2 = characters 35–49, and leaves
            // naKth3 to naKth6 empty.
            xSlKth.naSkrKth = tbxNaKth.Text.Substring(0, tbxNaKth.Text.Length > 35 ? 35 : tbxNaKth.Text.Length);
            xSlKth.naKth1 = tbxNaKth.Text.Substring(0, tbxNaKth.Text.Length > 35 ? 35 : tbxNaKth.Text.Length);
            xSlKth.naKth2 = tbxNaKth.Text.Length > 35 ? tbxNaKth.Text.Substring(35, tbxNaKth.Text.Length > 70 ? 35 : tbxNaKth.Text.Length - 35) : "";
            xSlKth.naKth3 = tbxNaKth.Text.Length > 70 ? tbxNaKth.Text.Substring(70, tbxNaKth.Text.Length > 105 ? 35 : tbxNaKth.Text.Length - 70) : "";
            xSlKth.naKth4 = tbxNaKth.Text.Length > 105 ? tbxNaKth.Text.Substring(105, tbxNaKth.Text.Length > 140 ? 35 : tbxNaKth.Text.Length - 105) : "";
            xSlKth.naKth5 = tbxNaKth.Text.Length > 140 ? tbxNaKth.Text.Substring(140, tbxNaKth.Text.Length > 175 ? 35 : tbxNaKth.Text.Length - 140) : "";
            xSlKth.naKth6 = tbxNaKth.Text.Length > 175 ? tbxNaKth.Text.Substring(175, tbxNaKth.Text.Length > 210 ? 35 : tbxNaKth.Text.Length - 175) : "";
            xSlKth.kodPoczt = tbxKodPoczt.Text;
            xSlKth.idPocztaMiejsc = idMiejsce;
            xSlKth.idMiejscowosc = idMiejsce;
            xSlKth.ulica = tbxKthUlica.Text;
            xSlKth.nrDomu = tbxNrDomu.Text;
            xSlKth.nrLokalu = tbxNrLokalu.Text;
            xSlKth.placiVAT = false;
            xSlKth.nIP = nip;
            // The NIP key drops dashes and spaces, e.g. "123-456-78 90" becomes "1234567890".
            xSlKth.nIPKlucz = nip.Replace("-","").Replace(" ","");
            xSlKth.nIPUE = "";
            xSlKth.pesel = "";
            xSlKth.regon = "";
            // An empty result means insert the new Kontrahent. Otherwise it is the symbol of an
            // existing one in the same dictionary, which the user may switch to.
            string czyDopisac = CzyDopisacKth(xSlKth, email);
            if (string.IsNullOrWhiteSpace(czyDopisac))
            {
                xSlKth.Dopisz();
                cbxSyKth.PobierzDane();
            }
            else
            {
                XSlKth ktoZIstniejacy = XSlKth.DajObiekt(xSlKth.sySlow, czyDopisac);
                // Answering No clears the symbol text and makes the caller abort the save.
                if (MessageBox.Show("Zmienić na kontrahenta " + ktoZIstniejacy.syKth + "-" + ktoZIstniejacy.DajNazwePelna(),
                    "Zdecyduj", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    cbxSyKth.WybierzKth(ktoZIstniejacy.sySlow, ktoZIstniejacy.syKth);
                    xSlKth = XSlKth.DajObiekt(ktoZIstniejacy.sySlow, ktoZIstniejacy.syKth);
                }
                else
                {
                    cbxSyKth.Text = "";
                    return false;
                }
            }
            ds.XSlKth.Clear();
            try
            {
                // Reloads the Kontrahent and its media so the e-mail and phone combos offer its
                // rows, then selects it and syncs the phone-type radios with the current phone
                // row. Any exception here is swallowed, and the method still returns true.
                ds.XSlKth.Clear(); ds.XMedia.Clear();
                XSlKth.DajWszystkoDlaSySlowSyKth(xSlKth.sySlow, xSlKth.syKth, ds, ds.XSlKth.TableName);
                XMedia.DajEmaileTelefony(ds);
                cbxSyKth.WybierzKth(xSlKth.sySlow, xSlKth.syKth);
                if (cbKthTel.SelectedIndex >= 0)
                {
                    var medRow = (DSCRMGrupyProduktow.XMediaRow)((DataRowView)bdsMediaTel.Current).Row;
                    if (medRow.GrMedia == "10TelStacj")
                        rbnStacjonarny.Checked = true;
                    else
                        rbnKomorkowy.Checked = true;
                }
            }
            catch { }
            // The e-mail and phone typed before the Kontrahent existed are put back into the
            // combos after the reload, so WyswietlZapiszEMailTel later handles them as typed text.
            if (!string.IsNullOrEmpty(email))
                cbKthMail.Text = email;
            if (!string.IsNullOrEmpty(tel))
                cbKthTel.Text = tel;
            return true;
        }

        /// <summary>
        /// The language follows the country code, e.g. selecting "DE" selects language "DE" if such
        /// a row exists; when nothing matches and the language text is blank, "PL" is used. With no
        /// Kontrahent symbol and no typed name, the e-mail and phone texts are cleared.
        /// </summary>
        private void cmbKraj_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbKraj.SelectedValue != null)
                cbJezyki.SelectedValue = cmbKraj.SelectedValue;
            if (string.IsNullOrWhiteSpace(cbJezyki.Text))
                cbJezyki.SelectedValue = "PL";
            if (string.IsNullOrWhiteSpace(cbxSyKth.Text) && string.IsNullOrWhiteSpace(tbxNaKth.Text))
            {
                cbKthMail.Text = "";
                cbKthTel.Text = "";
            }
        }

        /// <summary>
        /// Two duplicate checks, both defaulting to No. If Kontrahents already exist at the same
        /// address and the user declines, the first one's SyKth is returned. Otherwise, with an
        /// e-mail given, Kontrahents in the same dictionary with that e-mail are checked the same
        /// way. An empty result means go ahead and insert.
        /// </summary>
        string CzyDopisacKth(XSlKth pXSlKth, string pEmail)
        {
            bool czyDopisac = true;
            DataSet dsKthAdr = new DataSet();
            XSlKth.DajWszystkoDlaAdresu(dsKthAdr, pXSlKth);
            if (dsKthAdr.Tables[0].Rows.Count > 0)
            {
                czyDopisac = MessageBox.Show("Pod podanym adresem są już zdefiniowani kontrahenci!" + Environment.NewLine +
                    "Dopisać kontrahenta jako kolejnego pod tym adresem?", "Zdecyduj:",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            }
            if (!czyDopisac)
                return dsKthAdr.Tables[0].Rows[0]["SyKth"].ToString();

            if (string.IsNullOrWhiteSpace(pEmail))
                return "";

            dsKthAdr = new DataSet();
            // A new DataSet replaces the address results, so the row returned below comes from the
            // e-mail match.
            XMedia.CzyIstniejeZawartosc(pXSlKth.sySlow, pEmail, dsKthAdr);
            if (dsKthAdr.Tables[0].Rows.Count > 0)
            {
                czyDopisac = MessageBox.Show("Istnieją kontrahenci o podanym adresie e-mail" + Environment.NewLine +
                    "Dopisać kontrahenta jako kolejnego z tym adresem e-mail?", "Zdecyduj:",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            }
            if (czyDopisac)
                return "";
            return dsKthAdr.Tables[0].Rows[0]["SyKth"].ToString();
        }

        /// <summary>
        /// Keeps the phone-type radios in step with the group of the current phone row. When there
        /// is no current row the cast fails and the exception is swallowed.
        /// </summary>
        private void bdsMediaTel_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                var medRow = (DSCRMGrupyProduktow.XMediaRow)((DataRowView)bdsMediaTel.Current).Row;
                if (medRow.GrMedia == "10TelStacj")
                    rbnStacjonarny.Checked = true;
                else
                    rbnKomorkowy.Checked = true;
            }
            catch { }
        }
        #region --- kod związany z kontrolką XSlKth, wyodrębnione z kontrolki

        /// <summary>
        /// Opens the Kontrahent search for the selected dictionary, starting at the current symbol
        /// if there is one. The combo's data is refreshed with PobierzDane before selecting, so a
        /// Kontrahent added during the search can be found.
        /// </summary>
        private void cbxSyKth_BtnSzukajClick(object sender, EventArgs e)
        {
            CntrlXSlKth cntrl = new CntrlXSlKth(upr, okres);
            XSlKth pXSlKth = null;
            Kontrahent xSlKth = cbxSyKth.Value as Kontrahent;
            if (xSlKth == null)
                pXSlKth = cntrl.Szukaj(cbSySlow.SelectedValue.ToString(), this);
            else
                pXSlKth = cntrl.Szukaj(cbSySlow.SelectedValue.ToString(), xSlKth.SyKth, this);

            cbxSyKth.PobierzDane();
            if (pXSlKth != null)
                cbxSyKth.WybierzKth(pXSlKth.sySlow, pXSlKth.syKth);
        }

        /// <summary>
        /// Same search for the recipient, using the recipient dictionary combo.
        /// </summary>
        private void cbxSyKthOdb_BtnSzukajClick(object sender, EventArgs e)
        {
            CntrlXSlKth cntrl = new CntrlXSlKth(upr, okres);
            XSlKth pXSlKth = null;
            Kontrahent xSlKth = cbxSyKthOdb.Value as Kontrahent;
            if (xSlKth == null)
                pXSlKth = cntrl.Szukaj(cbSySlowOdb.SelectedValue.ToString(), this);
            else
                pXSlKth = cntrl.Szukaj(cbSySlowOdb.SelectedValue.ToString(), xSlKth.SyKth, this);

            cbxSyKthOdb.PobierzDane();
            if (pXSlKth != null)
                cbxSyKthOdb.WybierzKth(pXSlKth.sySlow, pXSlKth.syKth);
        }

        /// <summary>
        /// Text that does not resolve to a Kontrahent is cleared when focus leaves, so the handlers
        /// see an empty symbol and go the DopiszKth route.
        /// </summary>
        private void cbxSyKth_Leave(object sender, EventArgs e)
        {
            if (!(cbxSyKth.Value is Kontrahent))
                cbxSyKth.Text = "";
        }

        private void cbxSyKthOdb_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills the main Kontrahent block from the chosen XSlKth and locks it, or clears and
        /// unlocks it for typing a new Kontrahent. Choosing a Kontrahent also loads its media and,
        /// if it has an "Adres dostawy" correspondence row, switches to delivery-address mode with
        /// that address.
        /// </summary>
        private void cbxSyKth_ValueChanged(object sender, EventArgs e)
        {
            if (!cbxSyKth.Enabled)
                return;
            // Once the Kontrahent changes, listing its unlinked rows becomes possible.
            cbBezPrzydzialu.Enabled = true;
            Kontrahent xSlKth = cbxSyKth.Value as Kontrahent;
            if (xSlKth != null)
            {
                XSlKth pXSlKth = XSlKth.DajObiekt(xSlKth.SySlow, xSlKth.SyKth);
                // The six name parts are joined with single spaces, so empty parts leave trailing
                // spaces; e.g. only naKth1 "Abc" gives "Abc" followed by five spaces.
                tbxNaKth.Text = pXSlKth.naKth1 + " " + pXSlKth.naKth2 + " " + pXSlKth.naKth3 + " " + pXSlKth.naKth4 + " " + pXSlKth.naKth5 + " " + pXSlKth.naKth6;
                tbxKthUlica.Text = pXSlKth.ulica;
                tbxNrDomu.Text = pXSlKth.nrDomu;
                tbxNrLokalu.Text = pXSlKth.nrLokalu;
                tbxKodPoczt.Text = pXSlKth.kodPoczt;
                // Postal city, plus ", " and the locality when that differs. For example, ids 5
                // ("A") and 7 ("B") give "A, B", equal ids give "A", and an id of 0 adds nothing.
                tbxMiasto.Text = (pXSlKth.idPocztaMiejsc == 0 ? "" : XSlMiast.DajObiekt(pXSlKth.idPocztaMiejsc).nMiasta) +
                    (pXSlKth.idMiejscowosc == 0 ? "" : (pXSlKth.idMiejscowosc == pXSlKth.idPocztaMiejsc ? "" : ", " + XSlMiast.DajObiekt(pXSlKth.idMiejscowosc).nMiasta));
                tbxNIP.Text = pXSlKth.nIP;

                tbxNaKth.ReadOnly = true;
                tbxKthUlica.ReadOnly = true;
                tbxNrDomu.ReadOnly = true;
                tbxNrLokalu.ReadOnly = true;
                tbxKodPoczt.ReadOnly = true;
                tbxMiasto.ReadOnly = true;

                ds.XSlKth.Clear(); ds.XMedia.Clear();
                XSlKth.DajWszystkoDlaSySlowSyKth(xSlKth.SySlow, xSlKth.SyKth, ds, "XSlKth");
                XMedia.DajEmaileTelefonyDlaSySlowSyKth(xSlKth.SySlow, xSlKth.SyKth, ds, "XMedia");

                // Only when the chosen Kontrahent is the one stored on the record are its saved
                // e-mail and phone ids reselected; another Kontrahent keeps whatever the reloaded
                // lists select.
                if (crmZamow != null && crmZamow.sySlow == xSlKth.SySlow && crmZamow.syKth == xSlKth.SyKth)
                {
                    if(crmZamow.kthIdMedia != null)
                        cbKthMail.SelectedValue = crmZamow.kthIdMedia;
                    if(crmZamow.kthIdMediaTel != null)
                        cbKthTel.SelectedValue = crmZamow.kthIdMediaTel;
                }

                XSlKthKoresp kthKoresp = XSlKthKoresp.DajObiekt(pXSlKth.sySlow, pXSlKth.syKth, "Adres dostawy");
                if (kthKoresp != null)
                {
                    // Checking this radio runs rbnKthDostawaOdbiorca_CheckedChanged first; the
                    // lines below then fill the recipient boxes from the correspondence row found
                    // here.
                    rbnInnyAdresDostawy.Checked = true;
                    tbxNaOdb.Text = "Adres dostawy:";
                    tbxOdbUlica.Text = kthKoresp.ulica;
                    tbxNrDomuOdb.Text = kthKoresp.nrDomu;
                    tbxNrLokaluOdb.Text = kthKoresp.nrLokalu;
                    tbxKodPocztOdb.Text = kthKoresp.kodPoczt;
                    XSlMiast slMiast = XSlMiast.DajObiekt((int)kthKoresp.idMiejscowosc);
                    if (slMiast != null)
                    {
                        tbxMiastoOdb.Text = slMiast.nMiasta;
                    }

                }
            }
            else
            {
                // Empty value: the block is cleared and made editable so a new Kontrahent can be
                // typed and later created by DopiszKth.
                tbxMiasto.Text = tbxNIP.Text = tbxKodPoczt.Text = tbxNrLokalu.Text = tbxNrDomu.Text = tbxKthUlica.Text = tbxNaKth.Text = "";

                tbxNaKth.ReadOnly = false;
                tbxKthUlica.ReadOnly = false;
                tbxNrDomu.ReadOnly = false;
                tbxNrLokalu.ReadOnly = false;
                tbxKodPoczt.ReadOnly = false;
                tbxMiasto.ReadOnly = false;
                cbKthMail.SelectedIndex = -1;
                cbKthTel.SelectedItem = -1;
            }
        }

        /// <summary>
        /// Recipient counterpart of cbxSyKth_ValueChanged. It loads into the separate XSlKthOdb and
        /// XMediaOdb tables, which feed cbOdbTel through bdsMediaTelOdb, so the main Kontrahent's
        /// media lists stay untouched.
        /// </summary>
        private void cbxSyKthOdb_ValueChanged(object sender, EventArgs e)
        {
            Kontrahent xSlKth = cbxSyKthOdb.Value as Kontrahent;
            if (xSlKth != null)
            {
                XSlKth pXSlKth = XSlKth.DajObiekt(xSlKth.SySlow, xSlKth.SyKth);
                tbxNaOdb.Text = pXSlKth.naKth1 + " " + pXSlKth.naKth2 + " " + pXSlKth.naKth3 + " " + pXSlKth.naKth4 + " " + pXSlKth.naKth5 + " " + pXSlKth.naKth6;
                tbxOdbUlica.Text = pXSlKth.ulica;
                tbxNrDomuOdb.Text = pXSlKth.nrDomu;
                tbxNrLokaluOdb.Text = pXSlKth.nrLokalu;
                tbxKodPocztOdb.Text = pXSlKth.kodPoczt;
                tbxMiastoOdb.Text = (pXSlKth.idPocztaMiejsc == 0 ? "" : XSlMiast.DajObiekt(pXSlKth.idPocztaMiejsc).nMiasta) +
                    (pXSlKth.idMiejscowosc == 0 ? "" : (pXSlKth.idMiejscowosc == pXSlKth.idPocztaMiejsc ? "" : ", " + XSlMiast.DajObiekt(pXSlKth.idMiejscowosc).nMiasta));
                
                tbxNaOdb.ReadOnly = true;
                tbxOdbUlica.ReadOnly = true;
                tbxNrDomuOdb.ReadOnly = true;
                tbxNrLokaluOdb.ReadOnly = true;
                tbxKodPocztOdb.ReadOnly = true;
                tbxMiastoOdb.ReadOnly = true;

                ds.XSlKthOdb.Clear(); ds.XMediaOdb.Clear();
                XSlKth.DajWszystkoDlaSySlowSyKth(xSlKth.SySlow, xSlKth.SyKth, ds, "XSlKthOdb");
                XMedia.DajEmaileTelefonyDlaSySlowSyKth(xSlKth.SySlow, xSlKth.SyKth, ds, "XMediaOdb");
                if (crmZamow != null)
                {
                    // When editing, the stored recipient phone text is shown again after the list
                    // reload.
                    cbOdbTel.Text = crmZamow.odbiorcaTel;
                }

            }
            else
            {
                tbxNaOdb.Text = tbxOdbUlica.Text = tbxNrDomuOdb.Text  = tbxNrLokaluOdb.Text  = tbxKodPocztOdb.Text = tbxMiastoOdb.Text = "";
                tbxNaOdb.ReadOnly = false;
                tbxOdbUlica.ReadOnly = false;
                tbxNrDomuOdb.ReadOnly = false;
                tbxNrLokaluOdb.ReadOnly = false;
                tbxKodPocztOdb.ReadOnly = false;
                tbxMiastoOdb.ReadOnly = false;
                cbOdbTel.SelectedItem = -1;
                ds.XSlKthOdb.Clear(); ds.XMediaOdb.Clear();
            }
        }

        /// <summary>
        /// Same sync as bdsMediaTel_CurrentChanged, run only when a row is selected.
        /// </summary>
        private void cbKthTel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbKthTel.SelectedIndex >= 0)
            {
                var medRow = (DSCRMGrupyProduktow.XMediaRow)((DataRowView)bdsMediaTel.Current).Row;
                if (medRow != null)
                {
                    if (medRow.GrMedia == "10TelStacj")
                        rbnStacjonarny.Checked = true;
                    else
                        rbnKomorkowy.Checked = true;
                }
            }
        }

        /// <summary>
        /// Keeps the symbol combo filtered to the selected dictionary; a null selection leaves the
        /// old filter.
        /// </summary>
        private void cbSySlow_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbSySlow.SelectedValue != null)
            {
                cbxSyKth._FiltrSySlow = cbSySlow.SelectedValue.ToString();
            }
        }

        private void cbSySlowOdb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbSySlowOdb.SelectedValue != null)
            {
                cbxSyKthOdb._FiltrSySlow = cbSySlowOdb.SelectedValue.ToString();
            }
        }

        #endregion

        /// <summary>
        /// Shared by all three recipient radios and raised for both the radio losing and the radio
        /// gaining the check; each branch tests which one is checked now. Kontrahent-as-recipient
        /// clears and disables every recipient field. Another recipient enables them all without
        /// clearing. Delivery address locks the name to a fixed label, keeps the address editable
        /// and prefills it from the main Kontrahent's "Adres dostawy" row.
        /// </summary>
        private void rbnKthDostawaOdbiorca_CheckedChanged(object sender, EventArgs e)
        {
            if (rbnKthDostawaOdbiorca.Checked)
            {
                cbSySlowOdb.SelectedIndex = -1;
                cbxSyKthOdb._WybranyKontrahent = null;
                tbxNaOdb.Text = "";
                tbxOdbUlica.Text = "";
                tbxNrDomuOdb.Text = "";
                tbxNrLokaluOdb.Text = "";
                tbxKodPocztOdb.Text = "";
                tbxMiastoOdb.Text = "";

                cbSySlowOdb.Enabled = false;
                cbxSyKthOdb.Enabled = false;
                tbxNaOdb.Enabled = false;
                tbxOdbUlica.Enabled = false;
                tbxNrDomuOdb.Enabled = false;
                tbxNrLokaluOdb.Enabled = false;
                tbxKodPocztOdb.Enabled = false;
                tbxMiastoOdb.Enabled = false;
            }
            else if (rbnInnyOdbiorca.Checked)
            {
                cbSySlowOdb.Enabled = true;
                cbxSyKthOdb.Enabled = true;
                tbxNaOdb.Enabled = true;
                tbxOdbUlica.Enabled = true;
                tbxNrDomuOdb.Enabled = true;
                tbxNrLokaluOdb.Enabled = true;
                tbxKodPocztOdb.Enabled = true;
                tbxMiastoOdb.Enabled = true;
            }
            else if (rbnInnyAdresDostawy.Checked)
            {
                cbSySlowOdb.Enabled = false;
                cbxSyKthOdb.Enabled = false;
                tbxNaOdb.Enabled = false;
                tbxOdbUlica.Enabled = true;
                tbxNrDomuOdb.Enabled = true;
                tbxNrLokaluOdb.Enabled = true;
                tbxKodPocztOdb.Enabled = true;
                tbxMiastoOdb.Enabled = true;

                cbSySlowOdb.SelectedIndex = -1;
                cbxSyKthOdb._WybranyKontrahent = null;
                tbxNaOdb.Text = "Adres dostawy:";
                tbxOdbUlica.Text = "";
                tbxNrDomuOdb.Text = "";
                tbxNrLokaluOdb.Text = "";
                tbxKodPocztOdb.Text = "";
                tbxMiastoOdb.Text = "";

                // The lookup takes the dictionary and symbol from the controls' text; when no
                // correspondence row matches, the address boxes stay empty.
                XSlKthKoresp kthKoresp = XSlKthKoresp.DajObiekt(cbSySlow.Text, cbxSyKth.Text, "Adres dostawy");
                if (kthKoresp == null)
                    return;
                tbxOdbUlica.Text = kthKoresp.ulica;
                tbxNrDomuOdb.Text = kthKoresp.nrDomu;
                tbxNrLokaluOdb.Text = kthKoresp.nrLokalu;
                tbxKodPocztOdb.Text = kthKoresp.kodPoczt;
                XSlMiast slMiast = XSlMiast.DajObiekt((int)kthKoresp.idMiejscowosc);
                if (slMiast != null)
                {
                    tbxMiastoOdb.Text = slMiast.nMiasta;
                }
            }
        }

        /// <summary>
        /// Fills the main Kontrahent fields from a lookup by the typed NIP. The name, street and
        /// city are cut to 70, 35 and 30 characters, the MaxLength values of those boxes. No symbol
        /// is selected, so saving afterwards creates the Kontrahent through DopiszKth.
        /// </summary>
        private void btnBIR_Click(object sender, EventArgs e)
        {
            BIRKontrahent kh = new BIRKontrahent();
            kh = new CntrlXSlKth(upr, okres).SzukajBIR(tbxNIP.Text, "", "", this, false);
            if (kh != null)
            {
                tbxNaKth.Text = kh.nazwa.Length > 70 ? kh.nazwa.Substr(0, 70) : kh.nazwa;
                tbxKthUlica.Text = kh.adSiedzUlica_Nazwa.Length > 35 ? kh.adSiedzUlica_Nazwa.Substring(0, 35) : kh.adSiedzUlica_Nazwa;
                tbxKodPoczt.Text = kh.adSiedzKodPocztowy;
                tbxMiasto.Text = kh.adSiedzMiejscowosc_Nazwa.Length > 30 ? kh.adSiedzMiejscowosc_Nazwa.Substring(0, 30) : kh.adSiedzMiejscowosc_Nazwa;
                tbxNIP.Text = kh.nip;
                tbxNrDomu.Text = kh.adSiedzNumerNieruchomosci;
                tbxNrLokalu.Text = kh.adSiedzNumerLokalu;
            }
            else MessageBox.Show("Błędny NIP lub brak kontrahenta w bazie BIR", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
