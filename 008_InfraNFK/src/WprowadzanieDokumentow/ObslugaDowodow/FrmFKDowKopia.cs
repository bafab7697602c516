/*
 * Dialog that copies an existing document into a chosen reporting period with a new number,
 * optionally in one of two storno modes. On Load it fills the period rows, shows the source
 * document, adapts the number controls to the register's numbering mode and preselects the source
 * period. Each period change rebuilds okres, refreshes the count summary and may draw an automatic
 * number from the numbering stack. NumerDowod and czyPobranoNowyNumerZeStosu record the stack
 * entry held and whether it was freshly taken, so it can be given back when replaced or when the
 * dialog closes without OK. OK calls KopiujDowod and exposes the result and storno type through
 * properties.
 */
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.OkresySprawozdawcze;
using Infra.NFK.Properties;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.Standardy;
using Infra.XInfra;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    public class FrmFKDowKopia : Form
    {
        private IContainer components;
        private readonly Uprawnienia upr;
        private readonly FKDowNag dowodKopiowany;
        private readonly CntrlObslugaDowodow cntrlDowody;
        /// <summary>
        /// Current target period; null until a valid row is selected, and reset to null when
        /// reading the selected row fails.
        /// </summary>
        private FKOkresySprawozdawcze okres;
        private FKRejestry rejestr;
        /// <summary>
        /// Global parameters read once in the constructor; par20 text "R" or "M" and par40 text "A"
        /// gate automatic numbering after a period change.
        /// </summary>
        private FKParGlob par20;
        private FKParGlob par40;
        /// <summary>
        /// Stack entry behind the current number; its kluczNumeracji is compared with the register
        /// symbol to detect an entry from another register.
        /// </summary>
        private FKStosNumDok NumerDowod;
        /// <summary>
        /// True only while NumerDowod was freshly taken from the stack and must be handed back with
        /// ZwrocNumer if it is not used.
        /// </summary>
        private bool czyPobranoNowyNumerZeStosu;
        private string numerDowoduNadanyAutomatycznie;
        private XOkresy okreso;
        private Panel panel1;
        private Panel panel2;
        private Label label2;
        private Label label4;
        private Label label3;
        private GroupBox groupBox1;
        private TextBox txtKopiaNrDowodu;
        private TextBox txtKopiaOkres;
        private TextBox txtKopiaRejestr;
        private Button btnAnuluj;
        private Button btnOK;
        private GroupBox groupBox3;
        private Panel panel4;
        private Panel panel6;
        private TextBox txtRejestr;
        private Label label11;
        private Label label10;
        private InfraFormExtender infraFormExtender1;
        private DSFKObslugaDowodu ds;
        private BindingSource bdsOkresy;
        private TextBox txtOkresOpis;
        private InfraC1Combo cmbOkres;
        private InfraTextBox txtNumerDowodu;
        private Button btnAutoNumer;
        private Button btnWolneNumery;
        private Label label1;
        private TextBox txtLiczbaDowodow;
        private Panel pnlStorno;
        private ComboBox cmbStornoTryb;
        private CheckBox chkStorno;

        /// <summary>Wartość wskazuje czy w oknie kopiowania dowodu ma</summary>
        /// <remarks>pojawiać się panel z możliwością zaznaczenia stornowania dowodu</remarks>
        public bool WczytajStorno { get; set; } = true;

        /// <summary>
        /// InitializeComponent runs first so ExtendForm finds the controls already created; par20,
        /// par40 and cntrlDowody all use the same okreso.
        /// </summary>
        public FrmFKDowKopia(Uprawnienia upr, FKDowNag dowodKopiowany, XOkresy okreso)
        {
            this.InitializeComponent();
            this.okreso = okreso;
            this.par20 = FKParGlob.DajObiekt(okreso.okresO, "20JakOkN");
            this.par40 = FKParGlob.DajObiekt(okreso.okresO, "40KiedyNum");
            this.upr = upr;
            this.dowodKopiowany = dowodKopiowany;
            this.cntrlDowody = new CntrlObslugaDowodow(upr, okreso);
            CntrlXOkresy.ExtendForm((Form)this, okreso, false);
        }

        /// <summary>Gets the daneWprowadzoneNowyDowod.</summary>
        public FKDowNag DaneWprowadzoneNowyDowod { get; private set; }

        /// <summary>Gets or sets the daneWprowadzone typStorno.</summary>
        public TypStornoEnum DaneWprowadzoneTypStorno { get; set; }

        /// <summary>
        /// Sets this.rejestr from the source document, which UstawFormeRejestr and
        /// WypelnijDomyslneWartosc dereference, so this must run before them. A null okresO, rok or
        /// mies makes .Value throw, and the Load handler reports it.
        /// </summary>
        private void PrzepiszDaneDoKontrolek()
        {
            this.rejestr = FKRejestry.DajObiekt(this.dowodKopiowany.okresO, this.dowodKopiowany.syRejestru);
            this.txtKopiaRejestr.Text = this.rejestr.syRejestru + " - " + this.rejestr.nzRejestru;
            string str = ObsDokFunkcje.FUNFormatujOkres(FKOkresySprawozdawcze.DajObiekt(this.dowodKopiowany.okresO.Value, this.dowodKopiowany.rok.Value, this.dowodKopiowany.mies.Value));
            this.txtKopiaOkres.Text = str;
            this.txtKopiaNrDowodu.Text = this.dowodKopiowany.dowodNr;
        }

        /// <summary>
        /// Selects the first period row whose Rok and Mies equal the source document's; rows with a
        /// null Rok or Mies are skipped. If the source period matches the row at index 3,
        /// SelectedIndex becomes 3; with no match it is -1 and no period is selected.
        /// </summary>
        private void WypelnijDomyslneWartosc()
        {
            this.txtRejestr.Text = this.rejestr.syRejestru + " - " + this.rejestr.nzRejestru;
            int num = -1;
            for (int index = 0; index < this.bdsOkresy.Count; ++index)
            {
                DSFKObslugaDowodu.FKOkresySprawozdawczeCntrlRow row = (DSFKObslugaDowodu.FKOkresySprawozdawczeCntrlRow)((DataRowView)this.bdsOkresy[index]).Row;
                if (!row.IsRokNull() && !row.IsMiesNull())
                {
                    int? rok = this.dowodKopiowany.rok;
                    int rok1 = row.Rok;
                    if (rok.GetValueOrDefault() == rok1 & rok.HasValue)
                    {
                        // The variable rok is reused here to hold the source month.
                        rok = this.dowodKopiowany.mies;
                        int mies = row.Mies;
                        if (rok.GetValueOrDefault() == mies & rok.HasValue)
                        {
                            num = index;
                            break;
                        }
                    }
                }
            }
            this.cmbOkres.SelectedIndex = num;
            // With WczytajStorno true the storno panel is shown and ticked by default; otherwise
            // it is hidden and disabled. The property must be set before Load to take effect.
            this.pnlStorno.Enabled = this.WczytajStorno;
            this.pnlStorno.Visible = this.WczytajStorno;
            this.chkStorno.Enabled = this.WczytajStorno;
            this.chkStorno.Checked = this.WczytajStorno;
            // Index 0 is ZmienZnak because Load adds it first; the items must exist before this
            // line or the assignment throws.
            this.cmbStornoTryb.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds the summary only for registers numbered with 'R'. jakOkresNum 'M' counts within
        /// the month and 'R' within the year; any other value gives 0 and "??". Example: 'M', 12
        /// documents, no last one gives "Dow w mies: 12 ost dodany: (brak)". Any exception leaves
        /// the text empty.
        /// </summary>
        private void OdswiezOpisLiczbaDowodow()
        {
            string str1 = "";
            try
            {
                if (this.okres != null)
                {
                    if (this.rejestr.jakNumeracja.Value == 'R')
                    {
                        int num = this.rejestr.jakOkresNum.Value == 'M' ? FKDowNag.DajLiczbeDowodWRejestrzeWMiesiacu(this.okreso.okresO, this.rejestr.syRejestru, this.okres.rok, this.okres.mies) : (this.rejestr.jakOkresNum.Value != 'R' ? 0 : FKDowNag.DajLiczbeDowodWRejestrzeWRoku(this.okreso.okresO, this.rejestr.syRejestru, this.okres.rok));
                        string str3 = this.rejestr.jakOkresNum.Value != 'M' ? (this.rejestr.jakOkresNum.Value != 'R' ? this.rejestr.jakOkresNum.Value.ToString() : "roku") : "mies";
                        string s = this.rejestr.jakOkresNum.Value == 'M' ? FKDowNag.DajOstatnioDodanyDowodWRejestrzeWMiesiacu(this.okreso.okresO, this.rejestr.syRejestru, this.okres.rok, this.okres.mies) : (this.rejestr.jakOkresNum.Value != 'R' ? "??" : FKDowNag.DajOstatnioDodanyDowodWRejestrzeWRoku(this.okreso.okresO, this.rejestr.syRejestru, this.okres.rok));
                        if (s == null)
                            s = "(brak)";
                        str1 = string.Format("Dow w {0}: {1} ost dodany: {2}", (object)str3, (object)num, (object)s);
                    }
                }
                else
                    str1 = "Liczba dowodów: (proszę wybrać okres)";
            }
            catch (Exception ex)
            {
            }
            this.txtLiczbaDowodow.Text = str1;
        }

        /// <summary>
        /// The two number buttons and the summary box sit at the same spot, so only one of them is
        /// shown. 'A' numbering shows the buttons; any other mode shows the refreshed summary.
        /// </summary>
        private void UstawFormeRejestr()
        {
            if (this.rejestr.jakNumeracja.Value == 'A')
            {
                this.btnAutoNumer.Enabled = true;
                this.btnAutoNumer.Visible = true;
                this.btnWolneNumery.Enabled = true;
                this.btnWolneNumery.Visible = true;
                this.txtLiczbaDowodow.Visible = false;
            }
            else
            {
                this.btnAutoNumer.Enabled = false;
                this.btnAutoNumer.Visible = false;
                this.btnWolneNumery.Enabled = false;
                this.btnWolneNumery.Visible = false;
                this.OdswiezOpisLiczbaDowodow();
                this.txtLiczbaDowodow.Visible = true;
            }
        }

        /// <summary>
        /// A held entry whose key differs from the register symbol is returned and forgotten first.
        /// A new number is filled in only when par40 is "A", the register uses 'A' numbering and a
        /// period is set. Failures are shown in an error dialog and not rethrown.
        /// </summary>
        private void AutoNumerDowoduPoZmianieOkresu()
        {
            try
            {
                if (this.NumerDowod != null && this.NumerDowod.kluczNumeracji != this.rejestr.syRejestru)
                {
                    this.ZwrocNumerNaStosJezeliTrzeba();
                    this.NumerDowod = (FKStosNumDok)null;
                    this.numerDowoduNadanyAutomatycznie = (string)null;
                }
                if (!(this.par20.tekstParam == "R") && !(this.par20.tekstParam == "M") && this.rejestr.jakNumeracja.Value != 'A')
                    return;
                if (!(this.par40.tekstParam == "A") || this.rejestr.jakNumeracja.Value != 'A' || this.okres == null)
                    return;
                this.txtNumerDowodu.Text = this.AutoNumerDowod();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon(ex.Message);
            }
        }

        /// <summary>
        /// Passes the held entry and the fresh-take flag to DajNumerDowod. A released number clears
        /// the flag, and a new stack take sets it. If the same held object comes back with neither
        /// taken nor released, that entry is returned and a fresh number is forced (last argument
        /// true), so a repeated F2 yields a different number.
        /// </summary>
        private string AutoNumerDowod()
        {
            bool pobranoZeStosu;
            bool zwolnionoNumer;
            FKStosNumDok numer = ObsDokFunkcje.DajNumerDowod(this.rejestr.syRejestru, this.okres, out pobranoZeStosu, out zwolnionoNumer, this.NumerDowod, true, this.czyPobranoNowyNumerZeStosu);
            if (zwolnionoNumer)
                this.czyPobranoNowyNumerZeStosu = false;
            if (!this.czyPobranoNowyNumerZeStosu & pobranoZeStosu)
                this.czyPobranoNowyNumerZeStosu = pobranoZeStosu;
            if (object.ReferenceEquals(numer, this.NumerDowod) && this.NumerDowod != null && !pobranoZeStosu && !zwolnionoNumer)
            {
                this.ZwrocNumerNaStosJezeliTrzeba();
                this.NumerDowod = (FKStosNumDok)null;
                numer = ObsDokFunkcje.DajNumerDowod(this.rejestr.syRejestru, this.okres, out pobranoZeStosu, out zwolnionoNumer, this.NumerDowod, true, true);
                this.czyPobranoNowyNumerZeStosu = pobranoZeStosu;
            }
            this.NumerDowod = numer;
            // The stored string is the formatted number for the register and period, built from
            // the entry now held.
            this.numerDowoduNadanyAutomatycznie = ObsDokFunkcje.FUNAutoNumerDowod(this.rejestr.syRejestru, this.okres, this.NumerDowod);
            return this.numerDowoduNadanyAutomatycznie;
        }

        /// <summary>
        /// Every caller checks that NumerDowod is non-null before calling, which the dereference
        /// here requires whenever the flag is set.
        /// </summary>
        private void ZwrocNumerNaStosJezeliTrzeba()
        {
            if (!this.czyPobranoNowyNumerZeStosu)
                return;
            this.NumerDowod.ZwrocNumer();
            this.czyPobranoNowyNumerZeStosu = false;
        }

        /// <summary>
        /// The mode list is active only when the checkbox is both ticked and enabled, so it stays
        /// disabled when WczytajStorno is false.
        /// </summary>
        private void WlaczWylaczCmbStorno()
        {
            this.cmbStornoTryb.Enabled = this.chkStorno.Checked && this.chkStorno.Enabled;
        }

        /// <summary>
        /// Order matters. Period rows must exist before the combo is preselected, storno items
        /// before index 0 is chosen, and rejestr before the form is adapted. BrakStorno is not
        /// added, so an unticked checkbox is the only way to copy without storno.
        /// </summary>
        private void FrmFKDowKopia_Load(object sender, EventArgs e)
        {
            try
            {
                this.cntrlDowody.GetDataKontrolkaOkresy(this.ds, true);
                this.cmbStornoTryb.Items.Add((object)TypStornoEnum.ZmienZnak);
                this.cmbStornoTryb.Items.Add((object)TypStornoEnum.ZmienStrone);
                this.PrzepiszDaneDoKontrolek();
                this.UstawFormeRejestr();
                this.WypelnijDomyslneWartosc();
                this.WlaczWylaczCmbStorno();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorWLoad(ex);
            }
        }

        /// <summary>
        /// Any close other than OK, including Cancel and the window button, gives back a freshly
        /// taken number. Errors are swallowed so that closing is never blocked. On OK the number
        /// stays used by the copy.
        /// </summary>
        private void FrmFKDowKopia_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
                return;
            try
            {
                if (this.NumerDowod != null)
                    this.ZwrocNumerNaStosJezeliTrzeba();
            }
            catch
            {
            }
        }

        private void cmbOkres_BtnSzukajClick(object sender, EventArgs e)
        {
            // A null result means the search was cancelled and the selection is kept.
            FKOkresySprawozdawcze okresySprawozdawcze = new CntrlOkresySprawozdawcze(this.upr, this.okreso).Szukaj(this);
            if (okresySprawozdawcze == null)
                return;
            // The period rows are reloaded and the match is selected by the key from
            // FUNOkresyOperatoraOkres, which must equal the "Okres" column used as ValueMember.
            this.cntrlDowody.GetDataKontrolkaOkresy(this.ds, true);
            this.cmbOkres.SelectedValue = (object)ObsDokFunkcje.FUNOkresyOperatoraOkres(okresySprawozdawcze.rok, okresySprawozdawcze.mies);
        }

        private void cmbOkres_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Reads the current binding row; a missing row or null Rok/Mies throws and is
                // caught below.
                this.okres = FKOkresySprawozdawcze.DajObiekt(this.okreso.okresO, ((DSFKObslugaDowodu.FKOkresySprawozdawczeCntrlRow)((DataRowView)this.bdsOkresy.Current).Row).Rok, ((DSFKObslugaDowodu.FKOkresySprawozdawczeCntrlRow)((DataRowView)this.bdsOkresy.Current).Row).Mies);
                this.OdswiezOpisLiczbaDowodow();
            }
            catch
            {
                this.okres = (FKOkresySprawozdawcze)null;
            }
            // Runs even when okres is null; then it only releases an entry held for another
            // register.
            this.AutoNumerDowoduPoZmianieOkresu();
        }

        private void chkStorno_CheckedChanged(object sender, EventArgs e)
        {
            this.WlaczWylaczCmbStorno();
        }

        /// <summary>
        /// Turns enum items into display labels; the BrakStorno label is never shown because that
        /// item is not in the list.
        /// </summary>
        private void cmbStornoTryb_Format(object sender, ListControlConvertEventArgs e)
        {
            switch ((TypStornoEnum)e.ListItem)
            {
                case TypStornoEnum.BrakStorno:
                    e.Value = (object)"Bez storno";
                    break;
                case TypStornoEnum.ZmienZnak:
                    e.Value = (object)"Storno przez ZMIANĘ ZNAKU wartości";
                    break;
                case TypStornoEnum.ZmienStrone:
                    e.Value = (object)"Storno przez ZMIANĘ STRONY wartości";
                    break;
            }
        }

        /// <summary>
        /// Unlike a period change, F2 ignores par20 and par40; the button is only visible in 'A'
        /// numbering.
        /// </summary>
        private void btnAutoNumer_Click(object sender, EventArgs e)
        {
            try
            {
                this.txtNumerDowodu.Text = this.AutoNumerDowod();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon((IWin32Window)this, ex);
            }
        }

        private void btnWolneNumery_Click(object sender, EventArgs e)
        {
            try
            {
                string syRejestru = this.rejestr.syRejestru;
                // Lists free numbers for the register and period, leaving out the number currently
                // typed (case-insensitive).
                string[] array = ((IEnumerable<string>)ObsDokFunkcje.FUNWolneNumeryDowod(syRejestru, this.okres)).Where<string>((Func<string, bool>)(n => !string.Equals(n, this.txtNumerDowodu.Text, StringComparison.CurrentCultureIgnoreCase))).ToArray<string>();
                using (FrmWolneNumery frmWolneNumery = new FrmWolneNumery())
                {
                    frmWolneNumery.UstawListeNumerow(array);
                    if (frmWolneNumery.ShowDialog((IWin32Window)this) != DialogResult.OK)
                        return;
                    if (this.NumerDowod != null)
                    {
                        this.ZwrocNumerNaStosJezeliTrzeba();
                        // A number that fits the register format is written into the held entry
                        // after any fresh take is given back. Otherwise the entry is dropped, and
                        // the copy goes ahead with the typed text alone.
                        if (ObsDokFunkcje.CzyNumerPasujeDoFormatuNum(syRejestru, this.okres, frmWolneNumery.DaneWprowadzoneNumer))
                        {
                            this.NumerDowod.numer = ObsDokFunkcje.DajNumerWgFormatuNumeracji(syRejestru, this.okres, frmWolneNumery.DaneWprowadzoneNumer);
                            this.numerDowoduNadanyAutomatycznie = frmWolneNumery.DaneWprowadzoneNumer;
                        }
                        else
                        {
                            this.NumerDowod = (FKStosNumDok)null;
                            this.numerDowoduNadanyAutomatycznie = (string)null;
                        }
                    }
                    // The chosen number is shown even when no stack entry is held.
                    this.txtNumerDowodu.Text = frmWolneNumery.DaneWprowadzoneNumer;
                }
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wyznaczaniu wolnych numerów: " + ex.Message, "Bład", ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!InfraFormExtender.Validate((Form)this))
                    return;
                // BrakStorno is kept unless storno is allowed, ticked and a mode is selected.
                TypStornoEnum typStornoEnum = TypStornoEnum.BrakStorno;
                if (this.WczytajStorno && this.chkStorno.Checked && this.cmbStornoTryb.SelectedIndex >= 0)
                    typStornoEnum = (TypStornoEnum)this.cmbStornoTryb.SelectedItem;
                this.DaneWprowadzoneTypStorno = typStornoEnum;
                // A null okres throws here, and the catch keeps the dialog open with the held
                // number untouched.
                this.DaneWprowadzoneNowyDowod = this.cntrlDowody.KopiujDowod(this.dowodKopiowany, this.okres.rok, this.okres.mies, this.txtNumerDowodu.Text, this.NumerDowod, typStornoEnum);
                // DialogResult is set before Close so FormClosing keeps the number instead of
                // returning it.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon((IWin32Window)this, ex);
            }
        }

        /// <summary>
        /// Releases the designer container, which holds bdsOkresy and infraFormExtender1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The number box forces upper case with a 50-character limit, OK and
        /// Anuluj are the Enter and Escape buttons, and all event handlers used above are wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = (IContainer)new Container();
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FrmFKDowKopia));
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            this.panel1 = new Panel();
            this.groupBox3 = new GroupBox();
            this.panel4 = new Panel();
            this.txtNumerDowodu = new InfraTextBox();
            this.btnAutoNumer = new Button();
            this.btnWolneNumery = new Button();
            this.label1 = new Label();
            this.txtLiczbaDowodow = new TextBox();
            this.panel6 = new Panel();
            this.txtOkresOpis = new TextBox();
            this.cmbOkres = new InfraC1Combo();
            this.bdsOkresy = new BindingSource(this.components);
            this.ds = new DSFKObslugaDowodu();
            this.txtRejestr = new TextBox();
            this.label11 = new Label();
            this.label10 = new Label();
            this.groupBox1 = new GroupBox();
            this.txtKopiaNrDowodu = new TextBox();
            this.txtKopiaOkres = new TextBox();
            this.txtKopiaRejestr = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.panel2 = new Panel();
            this.infraFormExtender1 = new InfraFormExtender(this.components);
            this.btnAnuluj = new Button();
            this.btnOK = new Button();
            this.pnlStorno = new Panel();
            this.chkStorno = new CheckBox();
            this.cmbStornoTryb = new ComboBox();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.txtNumerDowodu.BeginInit();
            this.panel6.SuspendLayout();
            this.cmbOkres.BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bdsOkresy).BeginInit();
            this.ds.BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlStorno.SuspendLayout();
            this.SuspendLayout();
            this.panel1.Controls.Add((Control)this.groupBox3);
            this.panel1.Controls.Add((Control)this.groupBox1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(8);
            this.panel1.Size = new System.Drawing.Size(698, 235);
            this.panel1.TabIndex = 0;
            this.groupBox3.Controls.Add((Control)this.panel4);
            this.groupBox3.Controls.Add((Control)this.panel6);
            this.groupBox3.Controls.Add((Control)this.pnlStorno);
            this.groupBox3.Dock = DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(8, 95);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(682, 128);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Nowy dowód";
            this.panel4.Controls.Add((Control)this.txtNumerDowodu);
            this.panel4.Controls.Add((Control)this.btnAutoNumer);
            this.panel4.Controls.Add((Control)this.btnWolneNumery);
            this.panel4.Controls.Add((Control)this.label1);
            this.panel4.Controls.Add((Control)this.txtLiczbaDowodow);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 52);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(676, 38);
            this.panel4.TabIndex = 0;
            this.txtNumerDowodu._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNumerDowodu._NazwaPola = "Numer dowodu";
            this.txtNumerDowodu._PoleWymagane = true;
            this.txtNumerDowodu._PowiekszajPierwszaLitere = false;
            this.txtNumerDowodu.CharacterCasing = CharacterCasing.Upper;
            this.txtNumerDowodu.EditMask = (string)null;
            this.txtNumerDowodu.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNumerDowodu.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNumerDowodu.ErrorInfo.ShowErrorMessage = false;
            this.txtNumerDowodu.InitialSelection = C1.Win.C1Input.InitialSelectionEnum.CaretAtEnd;
            this.txtNumerDowodu.Location = new System.Drawing.Point(115, 8);
            this.txtNumerDowodu.MaxLength = 50;
            this.txtNumerDowodu.Name = "txtNumerDowodu";
            this.txtNumerDowodu.NullText = (string)null;
            this.txtNumerDowodu.Size = new System.Drawing.Size(141, 20);
            this.txtNumerDowodu.TabIndex = 9;
            this.txtNumerDowodu.Tag = (object)null;
            this.txtNumerDowodu.Value = (object)"";
            this.btnAutoNumer.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            this.btnAutoNumer.Location = new System.Drawing.Point(287, 8);
            this.btnAutoNumer.Name = "btnAutoNumer";
            this.btnAutoNumer.Size = new System.Drawing.Size(122, 20);
            this.btnAutoNumer.TabIndex = 10;
            this.btnAutoNumer.TabStop = false;
            this.btnAutoNumer.Text = "F2 - Auto numer";
            this.btnAutoNumer.UseVisualStyleBackColor = true;
            this.btnAutoNumer.Click += new System.EventHandler(this.btnAutoNumer_Click);
            this.btnWolneNumery.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            this.btnWolneNumery.Location = new System.Drawing.Point(429, 8);
            this.btnWolneNumery.Name = "btnWolneNumery";
            this.btnWolneNumery.Size = new System.Drawing.Size(122, 20);
            this.btnWolneNumery.TabIndex = 11;
            this.btnWolneNumery.TabStop = false;
            this.btnWolneNumery.Text = "F3 - Wolne numery";
            this.btnWolneNumery.UseVisualStyleBackColor = true;
            this.btnWolneNumery.Click += new System.EventHandler(this.btnWolneNumery_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Numer dowodu";
            this.txtLiczbaDowodow.Location = new System.Drawing.Point(287, 8);
            this.txtLiczbaDowodow.Name = "txtLiczbaDowodow";
            this.txtLiczbaDowodow.ReadOnly = true;
            this.txtLiczbaDowodow.Size = new System.Drawing.Size(264, 20);
            this.txtLiczbaDowodow.TabIndex = 12;
            this.txtLiczbaDowodow.TabStop = false;
            this.txtLiczbaDowodow.Visible = false;
            this.panel6.Controls.Add((Control)this.txtOkresOpis);
            this.panel6.Controls.Add((Control)this.cmbOkres);
            this.panel6.Controls.Add((Control)this.txtRejestr);
            this.panel6.Controls.Add((Control)this.label11);
            this.panel6.Controls.Add((Control)this.label10);
            this.panel6.Dock = DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(3, 16);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(676, 36);
            this.panel6.TabIndex = 0;
            this.txtOkresOpis.Location = new System.Drawing.Point(491, 7);
            this.txtOkresOpis.Name = "txtOkresOpis";
            this.txtOkresOpis.ReadOnly = true;
            this.txtOkresOpis.Size = new System.Drawing.Size(150, 20);
            this.txtOkresOpis.TabIndex = 11;
            this.txtOkresOpis.TabStop = false;
            this.cmbOkres._NazwaPola = "Okres";
            this.cmbOkres._PierwszaWartosc = -1;
            this.cmbOkres._Wymagane = true;
            this.cmbOkres.AddItemSeparator = ';';
            this.cmbOkres.AutoCompletion = true;
            this.cmbOkres.AutoDropDown = true;
            this.cmbOkres.BtnSzukajVisible = true;
            this.cmbOkres.Caption = "";
            this.cmbOkres.CaptionHeight = 17;
            this.cmbOkres.CaptionStyle = style1;
            this.cmbOkres.CharacterCasing = CharacterCasing.Normal;
            this.cmbOkres.ColumnCaptionHeight = 17;
            this.cmbOkres.ColumnFooterHeight = 17;
            this.cmbOkres.ColumnWidth = 100;
            this.cmbOkres.ContentHeight = 15;
            this.cmbOkres.DataSource = (object)this.bdsOkresy;
            this.cmbOkres.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbOkres.DisplayMember = "Okres";
            this.cmbOkres.DropDownWidth = 220;
            this.cmbOkres.EditorBackColor = SystemColors.Window;
            this.cmbOkres.EditorFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            this.cmbOkres.EditorForeColor = SystemColors.WindowText;
            this.cmbOkres.EditorHeight = 15;
            this.cmbOkres.EvenRowStyle = style2;
            this.cmbOkres.ExtendRightColumn = true;
            this.cmbOkres.FooterStyle = style3;
            this.cmbOkres.HeadingStyle = style4;
            this.cmbOkres.HighLightRowStyle = style5;
            this.cmbOkres.Images.Add((System.Drawing.Image)componentResourceManager.GetObject("cmbOkres.Images"));
            this.cmbOkres.ItemHeight = 15;
            this.cmbOkres.KolumnaOpisu = "Opis";
            this.cmbOkres.KontrolkaOpisu = this.txtOkresOpis;
            this.cmbOkres.LimitToList = true;
            this.cmbOkres.Location = new System.Drawing.Point(350, 6);
            this.cmbOkres.MatchEntryTimeout = 2000L;
            this.cmbOkres.MaxDropDownItems = (short)20;
            this.cmbOkres.MaxLength = (int)short.MaxValue;
            this.cmbOkres.MouseCursor = Cursors.Default;
            this.cmbOkres.Name = "cmbOkres";
            this.cmbOkres.NullText = (string)null;
            this.cmbOkres.OddRowStyle = style6;
            this.cmbOkres.ReadOnlyBackColor = SystemColors.Control;
            this.cmbOkres.ReadOnlyForeColor = SystemColors.WindowText;
            this.cmbOkres.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbOkres.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkres.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbOkres.SelectedStyle = style7;
            this.cmbOkres.Size = new System.Drawing.Size(120, 21);
            this.cmbOkres.Style = style8;
            this.cmbOkres.SuperBack = true;
            this.cmbOkres.TabIndex = 10;
            this.cmbOkres.ValueMember = "Okres";
            this.cmbOkres.BtnSzukajClick += new System.EventHandler(this.cmbOkres_BtnSzukajClick);
            this.cmbOkres.TextChanged += new System.EventHandler(this.cmbOkres_TextChanged);
            this.cmbOkres.PropBag = componentResourceManager.GetString("cmbOkres.PropBag");
            this.bdsOkresy.DataMember = "FKOkresySprawozdawczeCntrl";
            this.bdsOkresy.DataSource = (object)this.ds;
            this.ds.DataSetName = "DSFKObslugaDowodu";
            this.ds.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.txtRejestr.Location = new System.Drawing.Point(115, 6);
            this.txtRejestr.Name = "txtRejestr";
            this.txtRejestr.ReadOnly = true;
            this.txtRejestr.Size = new System.Drawing.Size(141, 20);
            this.txtRejestr.TabIndex = 9;
            this.txtRejestr.TabStop = false;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(9, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(43, 13);
            this.label11.TabIndex = 8;
            this.label11.Text = "Rejestr:";
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(284, 10);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "Okres";
            this.groupBox1.Controls.Add((Control)this.txtKopiaNrDowodu);
            this.groupBox1.Controls.Add((Control)this.txtKopiaOkres);
            this.groupBox1.Controls.Add((Control)this.txtKopiaRejestr);
            this.groupBox1.Controls.Add((Control)this.label2);
            this.groupBox1.Controls.Add((Control)this.label3);
            this.groupBox1.Controls.Add((Control)this.label4);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(682, 87);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Kopiowany dowód";
            this.txtKopiaNrDowodu.Location = new System.Drawing.Point(118, 50);
            this.txtKopiaNrDowodu.Name = "txtKopiaNrDowodu";
            this.txtKopiaNrDowodu.ReadOnly = true;
            this.txtKopiaNrDowodu.Size = new System.Drawing.Size(141, 20);
            this.txtKopiaNrDowodu.TabIndex = 5;
            this.txtKopiaNrDowodu.TabStop = false;
            this.txtKopiaOkres.Location = new System.Drawing.Point(353, 18);
            this.txtKopiaOkres.Name = "txtKopiaOkres";
            this.txtKopiaOkres.ReadOnly = true;
            this.txtKopiaOkres.Size = new System.Drawing.Size(291, 20);
            this.txtKopiaOkres.TabIndex = 3;
            this.txtKopiaOkres.TabStop = false;
            this.txtKopiaRejestr.Location = new System.Drawing.Point(118, 18);
            this.txtKopiaRejestr.Name = "txtKopiaRejestr";
            this.txtKopiaRejestr.ReadOnly = true;
            this.txtKopiaRejestr.Size = new System.Drawing.Size(141, 20);
            this.txtKopiaRejestr.TabIndex = 1;
            this.txtKopiaRejestr.TabStop = false;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Rejestr:";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(287, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Okres:";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Numer dowodu:";
            this.panel2.Controls.Add((Control)this.infraFormExtender1);
            this.panel2.Controls.Add((Control)this.btnAnuluj);
            this.panel2.Controls.Add((Control)this.btnOK);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 235);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(698, 36);
            this.panel2.TabIndex = 1;
            this.infraFormExtender1.Location = new System.Drawing.Point(12, 13);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 2;
            this.infraFormExtender1.TabStop = false;
            this.btnAnuluj.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAnuluj.DialogResult = DialogResult.Cancel;
            this.btnAnuluj.Image = (System.Drawing.Image)Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(611, 6);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 1;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOK.Image = (System.Drawing.Image)Resources.button_OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(530, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.pnlStorno.Controls.Add((Control)this.cmbStornoTryb);
            this.pnlStorno.Controls.Add((Control)this.chkStorno);
            this.pnlStorno.Dock = DockStyle.Bottom;
            this.pnlStorno.Location = new System.Drawing.Point(3, 90);
            this.pnlStorno.Name = "pnlStorno";
            this.pnlStorno.Size = new System.Drawing.Size(676, 35);
            this.pnlStorno.TabIndex = 1;
            this.chkStorno.AutoSize = true;
            this.chkStorno.Location = new System.Drawing.Point(115, 9);
            this.chkStorno.Name = "chkStorno";
            this.chkStorno.Size = new System.Drawing.Size(98, 17);
            this.chkStorno.TabIndex = 0;
            this.chkStorno.Text = "Storno dowodu";
            this.chkStorno.UseVisualStyleBackColor = true;
            this.chkStorno.CheckedChanged += new System.EventHandler(this.chkStorno_CheckedChanged);
            this.cmbStornoTryb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStornoTryb.FormattingEnabled = true;
            this.cmbStornoTryb.Location = new System.Drawing.Point(287, 7);
            this.cmbStornoTryb.Name = "cmbStornoTryb";
            this.cmbStornoTryb.Size = new System.Drawing.Size(354, 21);
            this.cmbStornoTryb.TabIndex = 1;
            this.cmbStornoTryb.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbStornoTryb_Format);
            this.AcceptButton = (IButtonControl)this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = (IButtonControl)this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(698, 271);
            this.Controls.Add((Control)this.panel1);
            this.Controls.Add((Control)this.panel2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFKDowKopia";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Kopia dowodu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFKDowKopia_FormClosing);
            this.Load += new System.EventHandler(this.FrmFKDowKopia_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.txtNumerDowodu.EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.cmbOkres.EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bdsOkresy).EndInit();
            this.ds.EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.pnlStorno.ResumeLayout(false);
            this.pnlStorno.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
