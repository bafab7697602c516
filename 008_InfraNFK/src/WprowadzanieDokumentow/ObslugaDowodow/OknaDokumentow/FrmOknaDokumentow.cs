/*
 * Shows one VAT document of a proof in a dialog. The base window binds the header and positions
 * for DowodNr and DokLp in the shared DSFKObslugaDowodu to two grids. Subclasses either keep those
 * grids or replace the positions grid with a positions control. A copy of the whole DataSet is
 * taken when the window opens, and Anuluj rolls the header and position tables back to that copy.
 * OK ends grid editing and asks the subclass's ZapiszDokument to move data into the DataSet; the
 * window closes only when that returns true. Subclass constructors run after the grids are bound,
 * so they call DajNaglowek and OsadzPozycje there and then feed their control.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    /// <summary>
    /// Wspólna część okien dokumentów VAT dowodu (CntrlObslugaDowodow.PokazOknoFaktury wybiera okno wg rodzaju rejestru VAT
    /// i waluty): nagłówek dokumentu dokLp (FKDokNag) i jego pozycje VAT (FKDokPoz) z DataSetu dowodu; przy edycji pola
    /// nagłówka i pozycji zmienia się w siatkach, OK zostawia zmiany w DataSecie (zapis z dowodem), Anuluj je wycofuje.
    /// </summary>
    public class FrmOknoDokumentu : Form
    {
        protected DSFKObslugaDowodu ds;
        protected Uprawnienia upr;
        protected CntrlObslugaDowodow cntrl;
        protected FKRejestry rejestr;
        protected FKRejestry rejestrVAT;
        protected FKSchematyWykaz schemat;
        protected FKOkresySprawozdawcze okress;
        protected string dowodNr;
        protected int dokLp;
        protected bool modyfikacja;
        protected bool edycja;
        protected XOkresy okres;
        /// <summary>
        /// Snapshot of the whole DataSet taken at construction. Only its FKDokNag and FKDokPoz
        /// tables are used, and only by Anuluj.
        /// </summary>
        private DataSet kopia;

        public UsunDekret UsunDekretDelegat { get; set; }

        /// <summary>Czy okno zapisało dokument razem z wygenerowanymi dekretami (tu nie generuje dekretów)</summary>
        public bool CzyBylZapisZDekretacja { get; protected set; }

        protected FrmOknoDokumentu()
        {
        }

        protected FrmOknoDokumentu(string tytul, DSFKObslugaDowodu ds, Uprawnienia upr, CntrlObslugaDowodow cntrl, FKRejestry rejestr, FKRejestry rejestrVAT,
            FKSchematyWykaz schemat, FKOkresySprawozdawcze okress, string dowodNr, int dokLp, bool modyfikacja, bool edycja, XOkresy okres)
        {
            this.ds = ds;
            this.upr = upr;
            this.cntrl = cntrl;
            this.rejestr = rejestr;
            this.rejestrVAT = rejestrVAT;
            this.schemat = schemat;
            this.okress = okress;
            this.dowodNr = dowodNr;
            this.dokLp = dokLp;
            this.modyfikacja = modyfikacja;
            this.edycja = edycja;
            this.okres = okres;
            // The copy is taken before the grids are bound and before any subclass constructor
            // runs, so a header that DajNaglowek creates later is not in the snapshot.
            kopia = ds.Copy();
            InitializeComponent();
            Text = tytul + " - dokument " + dokLp + " dowodu " + dowodNr;
            // Single quotes in the proof number are doubled so the number stays inside the filter
            // literal, while DokLp is an int and goes in bare. For example, proof A'1 and document
            // 2 give DowodNr='A''1' and DokLp=2.
            string filtr = "DowodNr='" + dowodNr.Replace("'", "''") + "' and DokLp=" + dokLp;
            // Both views show only current rows, so rows removed by UsunPozycjeDokumentu drop out
            // of the grids. Positions are sorted by DokLpPoz.
            dgNaglowek.DataSource = new DataView(ds.FKDokNag, filtr, "", DataViewRowState.CurrentRows);
            dgPozycje.DataSource = new DataView(ds.FKDokPoz, filtr, "DokLpPoz", DataViewRowState.CurrentRows);
            // Without edit mode both grids are read-only and OK stays disabled, so only Anuluj or
            // Esc can close the window.
            dgNaglowek.ReadOnly = dgPozycje.ReadOnly = !edycja;
            btnOk.Enabled = edycja;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited into its bound row. Without this, the last typed
            // value would not reach the DataSet before saving.
            dgNaglowek.EndEdit();
            dgPozycje.EndEdit();
            // A false result returns early with DialogResult unset, so the window stays open for
            // corrections.
            if (!ZapiszDokument())
                return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            // In view mode nothing could have changed, so the rollback is skipped.
            if (edycja)
            {
                // RejectChanges reverts every unaccepted change in these tables, including changes
                // made before the window opened. It also drops rows added since the last
                // AcceptChanges, such as a header created by DajNaglowek. Merging the snapshot
                // tables afterwards brings back the state the tables had when the window opened.
                ds.FKDokNag.RejectChanges();
                ds.FKDokPoz.RejectChanges();
                ds.Merge(kopia.Tables[ds.FKDokNag.TableName]);
                ds.Merge(kopia.Tables[ds.FKDokPoz.TableName]);
            }
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>Przy OK: przenosi dane okna do DataSetu dowodu; false zostawia okno otwarte</summary>
        protected virtual bool ZapiszDokument()
        {
            return true;
        }

        /// <summary>Nagłówek dokumentu dokLp dowodu; utworzenie: nowy dokument z datą i treścią dowodu (null: brak i nie tworzyć)</summary>
        protected DSFKObslugaDowodu.FKDokNagRow DajNaglowek(bool utworz)
        {
            // The RowState test comes first because reading columns of a Deleted row throws. Only
            // the first matching row is taken.
            DSFKObslugaDowodu.FKDokNagRow nag = ds.FKDokNag.FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.DowodNr == dowodNr && r.DokLp == dokLp);
            // Returns the found row as is. Returns null when no row exists and utworz is false, or
            // when the proof has no FKDowNag row to copy from. Only the first FKDowNag row is ever
            // used.
            if (nag != null || !utworz || ds.FKDowNag.Count == 0)
                return nag;
            DSFKObslugaDowodu.FKDowNagRow dow = ds.FKDowNag[0];
            // A proof without a preparation date gives the new document today's date, used as both
            // its issue date and its sale date.
            DateTime data = dow.IsDowodDtSporzadzeniaNull() ? DateTime.Today : dow.DowodDtSporzadzenia;
            DateTime teraz = Funkcje.ObsDokFunkcje.FUNDataSystemowa();
            nag = ds.FKDokNag.NewFKDokNagRow();
            nag.OkresO = dow.OkresO;
            nag.Rok = dow.Rok;
            nag.Mies = dow.Mies;
            nag.DowodNr = dowodNr;
            nag.DokLp = (short)dokLp;
            // The document number starts as the proof number. The other text fields get empty
            // strings, not nulls.
            nag.DokNr = dowodNr;
            nag.DokNrFW = "";
            nag.NrKsef = "";
            nag.RodzajKsef = "";
            nag.RodzajFaktury = "";
            nag.KluczObcy = "";
            nag.Analityka = "";
            nag.DokDtWys = data;
            nag.DokDtSp = data;
            nag.DokIloscDniZapl = 0;
            nag.DokTresc = dow.IsDowodTrescNull() ? "" : dow.DowodTresc;
            nag.DokOpis = "";
            nag.JakKth = "N";
            nag.BezFaktKthFW = false;
            nag.CzyVatWgPozycji = false;
            nag.JakLiczycVat = "N";
            nag.PozWaluta = false;
            nag.DokKwotaTranKsiegiPln = 0;
            // A VAT register whose rdDziennika is 'S' gives "N". Any other register, or no VAT
            // register at all, gives "Z".
            nag.RozrachTran = rejestrVAT != null && rejestrVAT.rdDziennika == 'S' ? "N" : "Z";
            nag.NrPary = "";
            nag.DokKorekta = false;
            nag.DokKorDokNr = "";
            // Creator and last modifier are both the logged-in user, with the same system
            // timestamp.
            nag.OperZaloz = nag.Oper = upr.Login;
            nag.DataCzasZaloz = nag.DataCzas = teraz;
            // The row is added at once, so the header grid's DataView shows it and a later call
            // finds it instead of creating a second one.
            ds.FKDokNag.AddFKDokNagRow(nag);
            return nag;
        }

        /// <summary>Kontrolka pozycji dokumentu w miejscu siatki pozycji (zmiany tylko w edycji)</summary>
        protected void OsadzPozycje(UserControl ucPozycje)
        {
            // The control takes the grid's position and size, and the grid is hidden but stays
            // bound. In view mode the whole control is disabled.
            ucPozycje.Name = "ucPozycje";
            ucPozycje.Bounds = dgPozycje.Bounds;
            ucPozycje.Enabled = edycja;
            dgPozycje.Visible = false;
            Controls.Add(ucPozycje);
        }

        /// <summary>Dokument VAT (FKDokVat) dokumentu w rejestrze VAT okna: VAT należny albo naliczony w miesiącu VAT</summary>
        protected void UstawDokumentVat(DSFKObslugaDowodu.FKDokNagRow nag, Infra.Typy.RokMiesiac miesiacVat, bool nalezny)
        {
            // One FKDokVat row is kept per document. An existing non-deleted row is reused; only a
            // missing one is created, with the header's period keys.
            DSFKObslugaDowodu.FKDokVatRow vat = ds.FKDokVat.FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.DowodNr == dowodNr && r.DokLp == dokLp);
            if (vat == null)
            {
                vat = ds.FKDokVat.NewFKDokVatRow();
                vat.OkresO = nag.OkresO;
                vat.Rok = nag.Rok;
                vat.Mies = nag.Mies;
                vat.DowodNr = dowodNr;
                vat.DokLp = (short)dokLp;
                ds.FKDokVat.AddFKDokVatRow(vat);
            }
            // Both rejestr and rejestrVAT are read without null checks, so callers must supply
            // both.
            vat.SyRejestru = rejestr.syRejestru;
            vat.SyRejestruVat = rejestrVAT.syRejestru;
            // An empty or missing VAT function symbol on the register is stored as null, not as an
            // empty string.
            if (string.IsNullOrEmpty(rejestrVAT.syFunKwVat)) vat.SetSyFunKwVatNull(); else vat.SyFunKwVat = rejestrVAT.syFunKwVat;
            vat.StatusVat = "";
            vat.CzyVatNalezny = nalezny;
            // Exactly one side is filled. When nalezny is true, the VAT month's Rok and Miesiac go
            // to the należny pair and the naliczony pair gets 0; when false, it is the other way
            // round.
            vat.RokVatNalezny = nalezny ? miesiacVat.Rok : (short)0;
            vat.MiesiacVatNalezny = nalezny ? miesiacVat.Miesiac : (short)0;
            vat.CzyVatNaliczony = !nalezny;
            vat.RokVatNaliczony = nalezny ? (short)0 : miesiacVat.Rok;
            vat.MiesiacVatNaliczony = nalezny ? (short)0 : miesiacVat.Miesiac;
            vat.KorDekRok = 0;
            vat.KorDekMc = 0;
            vat.ObrotKrajowy = true;
            vat.TranTrojstronna = false;
            vat.Zaplacona = false;
            vat.VatOpis = "";
            vat.Oper = upr.Login;
            vat.DataCzas = Funkcje.ObsDokFunkcje.FUNDataSystemowa();
        }

        /// <summary>Usuwa z DataSetu dowodu pozycje dokumentu dokLp (przed zapisem pozycji z okna)</summary>
        protected void UsunPozycjeDokumentu()
        {
            // Select returns an array, so deleting inside the loop does not disturb the iteration.
            // Currency and object rows are deleted before the FKDokPoz rows they belong to. Rows
            // still in Added state vanish at once; others remain as Deleted until the DataSet is
            // saved.
            foreach (DataTable t in new DataTable[] { ds.FKDokPozObEw, ds.FKDokPozWaluta, ds.FKDokPoz })
                foreach (DataRow r in t.Select("DowodNr='" + dowodNr.Replace("'", "''") + "' and DokLp=" + dokLp))
                    r.Delete();
        }

        /// <summary>
        /// Setting CancelButton makes Esc run btnAnuluj_Click, so closing by key also rolls back.
        /// The layout is fixed, with positions below the header.
        /// </summary>
        private void InitializeComponent()
        {
            dgNaglowek = new DataGridView { Name = "dgNaglowek", Left = 10, Top = 10, Width = 760, Height = 90, AllowUserToAddRows = false };
            dgPozycje = new DataGridView { Name = "dgPozycje", Left = 10, Top = 110, Width = 760, Height = 250, AllowUserToAddRows = false };
            btnOk = new Button { Name = "btnOk", Text = "OK", Left = 600, Top = 370, Width = 80 };
            btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", Left = 690, Top = 370, Width = 80 };
            btnOk.Click += btnOk_Click;
            btnAnuluj.Click += btnAnuluj_Click;
            Controls.AddRange(new Control[] { dgNaglowek, dgPozycje, btnOk, btnAnuluj });
            CancelButton = btnAnuluj;
            ClientSize = new System.Drawing.Size(780, 405);
            StartPosition = FormStartPosition.CenterParent;
        }

        private DataGridView dgNaglowek;
        /// <summary>
        /// Protected so that subclasses and OsadzPozycje can read its bounds and hide it.
        /// </summary>
        protected DataGridView dgPozycje;
        private Button btnOk;
        private Button btnAnuluj;
    }

    /// <summary>
    /// Okno dokumentu: Sprzedaż krajowa; pozycje w kontrolce UcPozycjeSprzedazKraj (VAT należny w miesiącu daty wystawienia
    /// dokumentu), dokument VAT (FKDokVat) w rejestrze VAT okna
    /// </summary>
    public class FrmSprzedazKraj : FrmOknoDokumentu
    {
        private readonly UcPozycjeSprzedazKraj ucPozycje = new UcPozycjeSprzedazKraj();

        public FrmSprzedazKraj(DSFKObslugaDowodu ds, Uprawnienia upr, CntrlObslugaDowodow cntrl, FKRejestry rejestr, FKRejestry rejestrVAT, FKSchematyWykaz schemat,
            FKOkresySprawozdawcze okress, string dowodNr, int dokLp, bool modyfikacja, bool edycja, XOkresy okres)
            : base("Sprzedaż krajowa", ds, upr, cntrl, rejestr, rejestrVAT, schemat, okress, dowodNr, dokLp, modyfikacja, edycja, okres)
        {
            // In view mode a missing header is not created. nag then stays null and every date
            // passed to the control is null.
            DSFKObslugaDowodu.FKDokNagRow nag = DajNaglowek(edycja);
            OsadzPozycje(ucPozycje);
            ucPozycje.DaneWprowadzoneFKDokNag = nag;
            // The VAT month passed to the control is built from the issue date. Without an issue
            // date both the date and the month are null.
            DateTime? dataWys = nag == null ? (DateTime?)null : nag.DokDtWys;
            DateTime? dataSp = nag == null || nag.IsDokDtSpNull() ? (DateTime?)null : nag.DokDtSp;
            DateTime? termin = nag == null || nag.IsDokTermZaplNull() ? (DateTime?)null : nag.DokTermZapl;
            ucPozycje._UstawDane(upr, okress, schemat, rejestrVAT, false, false, false, false, null, dataWys,
                dataWys.HasValue ? new Infra.Typy.RokMiesiac(dataWys.Value) : (Infra.Typy.RokMiesiac?)null, dataWys, dataSp, termin);
        }

        protected override bool ZapiszDokument()
        {
            // A validation failure keeps the window open.
            if (!InfraFormExtender.Validate(this))
                return false;
            // Makes sure a header exists even if none was found when the window opened.
            DSFKObslugaDowodu.FKDokNagRow nag = DajNaglowek(true);
            // The VAT month is recomputed from the current issue date and pushed into the control
            // again. Positions are therefore saved with it rather than with the month given on
            // opening.
            var miesiacVat = new Infra.Typy.RokMiesiac(nag.DokDtWys);
            ucPozycje._UstawDaneEwidencjaVAT(false, false, false, false, null, nag.DokDtWys, miesiacVat);
            // The document's old positions are removed before the control writes its rows, so
            // pressing OK again replaces them instead of duplicating them.
            UsunPozycjeDokumentu();
            ucPozycje._ZapiszDaneDoDSFKObslugaDowodu(ds, ds.FKDowNag[0], (short)dokLp);
            // The header amount becomes the gross total of the control's sums.
            nag.DokKwotaTranKsiegiPln = ucPozycje._WyliczSumy().Brutto;
            // Records the document as VAT należny in the same month as its positions.
            UstawDokumentVat(nag, miesiacVat, true);
            return true;
        }
    }

    /// <summary>Okno dokumentu: Zakup krajowy</summary>
    public class FrmZakupKraj : FrmOknoDokumentu
    {
        /// <summary>
        /// Unlike the other windows, it takes no XOkresy argument; the period object is looked up
        /// from the reporting period's okresO.
        /// </summary>
        public FrmZakupKraj(DSFKObslugaDowodu ds, Uprawnienia upr, CntrlObslugaDowodow cntrl, FKRejestry rejestr, FKRejestry rejestrVAT, FKSchematyWykaz schemat,
            FKOkresySprawozdawcze okress, string dowodNr, int dokLp, bool modyfikacja, bool edycja)
            : base("Zakup krajowy", ds, upr, cntrl, rejestr, rejestrVAT, schemat, okress, dowodNr, dokLp, modyfikacja, edycja, XOkresy.DajXOkres(okress.okresO))
        {
        }
    }

    /// <summary>Okno dokumentu: Sprzedaż walutowa</summary>
    public class FrmSprzedazWaluta : FrmOknoDokumentu
    {
        public FrmSprzedazWaluta(DSFKObslugaDowodu ds, Uprawnienia upr, CntrlObslugaDowodow cntrl, FKRejestry rejestr, FKRejestry rejestrVAT, FKSchematyWykaz schemat,
            FKOkresySprawozdawcze okress, string dowodNr, int dokLp, bool modyfikacja, bool edycja, XOkresy okres)
            : base("Sprzedaż walutowa", ds, upr, cntrl, rejestr, rejestrVAT, schemat, okress, dowodNr, dokLp, modyfikacja, edycja, okres)
        {
        }
    }

    /// <summary>
    /// Okno dokumentu: Zakup walutowy; pozycje w kontrolce UcPozycjeZakupWaluta (waluta VAT: waluta rejestru, kurs średni z dnia
    /// wystawienia dokumentu)
    /// </summary>
    public class FrmZakupWaluta : FrmOknoDokumentu
    {
        private readonly UcPozycjeZakupWaluta ucPozycje = new UcPozycjeZakupWaluta();

        public FrmZakupWaluta(DSFKObslugaDowodu ds, Uprawnienia upr, CntrlObslugaDowodow cntrl, FKRejestry rejestr, FKRejestry rejestrVAT, FKSchematyWykaz schemat,
            FKOkresySprawozdawcze okress, string dowodNr, int dokLp, bool modyfikacja, bool edycja, XOkresy okres)
            : base("Zakup walutowy", ds, upr, cntrl, rejestr, rejestrVAT, schemat, okress, dowodNr, dokLp, modyfikacja, edycja, okres)
        {
            DSFKObslugaDowodu.FKDokNagRow nag = DajNaglowek(edycja);
            OsadzPozycje(ucPozycje);
            ucPozycje.DaneWprowadzoneFKDokNag = nag;
            DateTime? dataWys = nag == null ? (DateTime?)null : nag.DokDtWys;
            DateTime? dataSp = nag == null || nag.IsDokDtSpNull() ? (DateTime?)null : nag.DokDtSp;
            DateTime? termin = nag == null || nag.IsDokTermZaplNull() ? (DateTime?)null : nag.DokTermZapl;
            DateTime? dataWp = nag == null || nag.IsDokDtWpNull() ? (DateTime?)null : nag.DokDtWp;
            // An empty currency symbol on the VAT register counts as no currency. rejestrVAT
            // itself is dereferenced here, so it must not be null.
            string syWal = string.IsNullOrEmpty(rejestrVAT.syWaluty) ? null : rejestrVAT.syWaluty;
            // The rate is looked up only when both the currency and the issue date are known;
            // otherwise the control gets a null rate.
            decimal? kurs = syWal == null || !dataWys.HasValue ? (decimal?)null : Funkcje.ObsDokFunkcje.FUNUstalKursVAT(syWal, dataWys.Value, okress.okresO);
            // The arguments map onto UcPozycjeZakupWaluta._UstawDane as follows. rejestrVAT serves
            // as the register, and VAT comes from the header: all switches are false and there is
            // no moment. The VAT date is the sale date, or the issue date if there is none, and
            // the VAT month is the issue month. Positions are in currency with converter 1, and
            // the rate date is the issue date.
            ucPozycje._UstawDane(upr, okress, schemat, rejestrVAT, false, false, false, false, null, dataSp ?? dataWys,
                dataWys.HasValue ? new Infra.Typy.RokMiesiac(dataWys.Value) : (Infra.Typy.RokMiesiac?)null,
                dataWys, dataSp, termin, dataWp, true, syWal, 1, kurs, dataWys);
        }

        protected override bool ZapiszDokument()
        {
            if (!InfraFormExtender.Validate(this))
                return false;
            DSFKObslugaDowodu.FKDokNagRow nag = DajNaglowek(true);
            // Marks the header as having currency positions.
            nag.PozWaluta = true;
            UsunPozycjeDokumentu();
            ucPozycje._ZapiszDaneDoDSFKObslugaDowodu(ds, ds.FKDowNag[0], (short)dokLp);
            // Only the first element of the control's sums is used, and its gross amount becomes
            // the header amount.
            Pomocnicze.NettoVatBrutto suma = ucPozycje._WyliczSumy()[0];
            nag.DokKwotaTranKsiegiPln = suma.Brutto;
            return true;
        }
    }

    /// <summary>Okno dokumentu: Dokument WD</summary>
    public class FrmWD : FrmOknoDokumentu
    {
        public FrmWD(DSFKObslugaDowodu ds, Uprawnienia upr, CntrlObslugaDowodow cntrl, FKRejestry rejestr, FKRejestry rejestrVAT, FKSchematyWykaz schemat,
            FKOkresySprawozdawcze okress, string dowodNr, int dokLp, bool modyfikacja, bool edycja, XOkresy okres)
            : base("Dokument WD", ds, upr, cntrl, rejestr, rejestrVAT, schemat, okress, dowodNr, dokLp, modyfikacja, edycja, okres)
        {
        }
    }

    /// <summary>Okno dokumentu: Dokument ET</summary>
    public class FrmET : FrmOknoDokumentu
    {
        public FrmET(DSFKObslugaDowodu ds, Uprawnienia upr, CntrlObslugaDowodow cntrl, FKRejestry rejestr, FKRejestry rejestrVAT, FKSchematyWykaz schemat,
            FKOkresySprawozdawcze okress, string dowodNr, int dokLp, bool modyfikacja, bool edycja, XOkresy okres)
            : base("Dokument ET", ds, upr, cntrl, rejestr, rejestrVAT, schemat, okress, dowodNr, dokLp, modyfikacja, edycja, okres)
        {
        }
    }

    /// <summary>Okno dokumentu: Wewnątrzwspólnotowe nabycie</summary>
    public class FrmWN : FrmOknoDokumentu
    {
        public FrmWN(DSFKObslugaDowodu ds, Uprawnienia upr, CntrlObslugaDowodow cntrl, FKRejestry rejestr, FKRejestry rejestrVAT, FKSchematyWykaz schemat,
            FKOkresySprawozdawcze okress, string dowodNr, int dokLp, bool modyfikacja, bool edycja, XOkresy okres)
            : base("Wewnątrzwspólnotowe nabycie", ds, upr, cntrl, rejestr, rejestrVAT, schemat, okress, dowodNr, dokLp, modyfikacja, edycja, okres)
        {
        }
    }

    /// <summary>Okno dokumentu: Dokument DN</summary>
    public class FrmDNPln : FrmOknoDokumentu
    {
        public FrmDNPln(DSFKObslugaDowodu ds, Uprawnienia upr, CntrlObslugaDowodow cntrl, FKRejestry rejestr, FKRejestry rejestrVAT, FKSchematyWykaz schemat,
            FKOkresySprawozdawcze okress, string dowodNr, int dokLp, bool modyfikacja, bool edycja, XOkresy okres)
            : base("Dokument DN", ds, upr, cntrl, rejestr, rejestrVAT, schemat, okress, dowodNr, dokLp, modyfikacja, edycja, okres)
        {
        }
    }

    /// <summary>Okno dokumentu: Dokument DN walutowy</summary>
    public class FrmDNWaluta : FrmOknoDokumentu
    {
        public FrmDNWaluta(DSFKObslugaDowodu ds, Uprawnienia upr, CntrlObslugaDowodow cntrl, FKRejestry rejestr, FKRejestry rejestrVAT, FKSchematyWykaz schemat,
            FKOkresySprawozdawcze okress, string dowodNr, int dokLp, bool modyfikacja, bool edycja, XOkresy okres)
            : base("Dokument DN walutowy", ds, upr, cntrl, rejestr, rejestrVAT, schemat, okress, dowodNr, dokLp, modyfikacja, edycja, okres)
        {
        }
    }

    /// <summary>Okno dokumentu: Import usług</summary>
    public class FrmIU : FrmOknoDokumentu
    {
        public FrmIU(DSFKObslugaDowodu ds, Uprawnienia upr, CntrlObslugaDowodow cntrl, FKRejestry rejestr, FKRejestry rejestrVAT, FKSchematyWykaz schemat,
            FKOkresySprawozdawcze okress, string dowodNr, int dokLp, bool modyfikacja, bool edycja, XOkresy okres)
            : base("Import usług", ds, upr, cntrl, rejestr, rejestrVAT, schemat, okress, dowodNr, dokLp, modyfikacja, edycja, okres)
        {
        }
    }

    /// <summary>Okno dokumentu: Import towarów</summary>
    public class FrmIT : FrmOknoDokumentu
    {
        public FrmIT(DSFKObslugaDowodu ds, Uprawnienia upr, CntrlObslugaDowodow cntrl, FKRejestry rejestr, FKRejestry rejestrVAT, FKSchematyWykaz schemat,
            FKOkresySprawozdawcze okress, string dowodNr, int dokLp, bool modyfikacja, bool edycja, XOkresy okres)
            : base("Import towarów", ds, upr, cntrl, rejestr, rejestrVAT, schemat, okress, dowodNr, dokLp, modyfikacja, edycja, okres)
        {
        }
    }

    /// <summary>Okno dokumentu: Nabycie usług</summary>
    public class FrmNU : FrmOknoDokumentu
    {
        public FrmNU(DSFKObslugaDowodu ds, Uprawnienia upr, CntrlObslugaDowodow cntrl, FKRejestry rejestr, FKRejestry rejestrVAT, FKSchematyWykaz schemat,
            FKOkresySprawozdawcze okress, string dowodNr, int dokLp, bool modyfikacja, bool edycja, XOkresy okres)
            : base("Nabycie usług", ds, upr, cntrl, rejestr, rejestrVAT, schemat, okress, dowodNr, dokLp, modyfikacja, edycja, okres)
        {
        }
    }

    /// <summary>Okno dokumentu: Świadczenie usług</summary>
    public class FrmSU : FrmOknoDokumentu
    {
        public FrmSU(DSFKObslugaDowodu ds, Uprawnienia upr, CntrlObslugaDowodow cntrl, FKRejestry rejestr, FKRejestry rejestrVAT, FKSchematyWykaz schemat,
            FKOkresySprawozdawcze okress, string dowodNr, int dokLp, bool modyfikacja, bool edycja, XOkresy okres)
            : base("Świadczenie usług", ds, upr, cntrl, rejestr, rejestrVAT, schemat, okress, dowodNr, dokLp, modyfikacja, edycja, okres)
        {
        }
    }
}
