/*
 * Adds the tabbed-window side to CntrlFKObEw. The controller keeps a reference to its newest
 * FrmFKObEwZakladki, and the window clears that reference when it closes, so BtnOKClick calls from
 * the tabs either reach an open window or do nothing. The window fills one DSFKObEw through
 * cntrl.GetData and shares it, together with one BindingSource, across four embedded tab forms.
 * AktualizacjaFkObEw saves a dictionary's link to the period. For a category R header with
 * construction P, it first asks for attributes in FrmAtrybutyR.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>Okno obiektów ewidencyjnych okresu z zakładkami: wykaz, konta, tłumaczenia, komentarze</summary>
    public partial class CntrlFKObEw
    {
        /// <summary>
        /// The window that BtnOKClick writes picks into. The FormClosed handler set in UtworzOkno
        /// resets it to null.
        /// </summary>
        FrmFKObEwZakladki okno;

        FrmFKObEwZakladki UtworzOkno()
        {
            // The FormClosed handler nulls the field, so later BtnOKClick calls return early
            // instead of touching a closed form.
            okno = new FrmFKObEwZakladki(this, upr, okres);
            okno.FormClosed += (s, e) => okno = null;
            return okno;
        }

        /// <summary>Dołącza słownik do okresu albo zmienia jego atrybuty (analityki z planu kont: kategoria R, konstrukcja P); false, gdy nic nie zapisano</summary>
        public bool AktualizacjaFkObEw(XNagObEw nagObEw, IWin32Window oknoRodzica)
        {
            // A missing header means there is nothing to save, and it is reported as false, the
            // same as a cancel.
            if (nagObEw == null) return false;
            FKObEw ob = FKObEw.DajObiekt(okres.okresO, nagObEw.sySlow);
            // If there is no object yet for this period and symbol, the save below inserts one
            // with Dopisz; otherwise it updates the existing one with Zmien.
            bool nowy = ob == null;
            if (nowy)
                ob = new FKObEw { okresO = okres.okresO, sySlow = nagObEw.sySlow, oper = upr.Login };
            // Only the R/P combination asks for attributes. Cancelling that dialog returns before
            // any write, so the database is left untouched.
            if (nagObEw.kategoria == 'R' && nagObEw.konstrukcjaWykazu == 'P')
            {
                using (FrmAtrybutyR f = new FrmAtrybutyR(ob))
                    if (f.ShowDialog(oknoRodzica) != DialogResult.OK) return false;
            }
            try
            {
                // Operator and time are stamped on every save, including a new object that already
                // got the login when it was created.
                ob.oper = upr.Login;
                ob.dataCzas = DateTime.Now;
                if (nowy) ob.Dopisz();
                else ob.Zmien();
                return true;
            }
            catch (Exception ex)
            {
                // Failures are shown to the user and turned into false, so callers see the same
                // result as for a cancel.
                OknaDialogowe.ModyfikacjaNiePowiodlaSie(oknoRodzica, ex);
                return false;
            }
        }

        /// <summary>Odłącza słownik od okresu</summary>
        public void Usun(FKObEw ob)
        {
            ob.Usun();
        }

        /// <summary>Szczegóły słownika: jego nagłówek (tabela, klasa, kategoria, symbole)</summary>
        public void Szczegoly(string sySlow, string kategoria, IWin32Window oknoRodzica)
        {
            // An unknown symbol shows nothing. The category line prints the caller's argument, not
            // a value read from the header.
            XNagObEw n = XNagObEw.DajXNagObEw(sySlow);
            if (n == null) return;
            MessageBox.Show(oknoRodzica, "Symbol: " + n.sySlow + "\nNazwa: " + n.nzSlow + "\nKategoria: " + kategoria + "\nTabela: " + n.tabela +
                "\nKlasa: " + n.klasa + "\nTyp symbolu: " + n.typSymb + "\nDługość symbolu: " + n.dlSymbUzyt + "\nObraz symbolu: " + n.obraz,
                "Obiekt ewidencyjny " + n.sySlow);
        }

        /// <summary>Wybór obiektu w oknie (tryb szukania)</summary>
        public void BtnOKClick(FKObEw wybrany)
        {
            // With no window open, the click has nothing to answer.
            if (okno == null) return;
            okno.Wybrany = wybrany;
            // Setting DialogResult closes the modal window, and Szukaj then reads Wybrany from it.
            okno.DialogResult = DialogResult.OK;
        }

        /// <summary>Wybór kilku obiektów w oknie (tryb wyboru wielu)</summary>
        public void BtnOKClick(string[] wybrane)
        {
            if (okno == null) return;
            // Works like the single pick, but the chosen symbols go into WybraneSymbole.
            okno.WybraneSymbole = wybrane;
            okno.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>Okno obiektów ewidencyjnych okresu: zakładki FrmFkObEwWyk, FrmFkObEwKonta, FrmFkObEwJez, FrmFkObEwKom nad wspólnym DSFKObEw</summary>
    internal class FrmFKObEwZakladki : Form
    {
        /// <summary>
        /// The owning controller: its GetData fills ds, and its KlawiszeWstrzymane flag decides
        /// whether key presses reach the form.
        /// </summary>
        readonly CntrlFKObEw cntrl;
        readonly DSFKObEw ds = new DSFKObEw();
        /// <summary>
        /// A single binding source over the FKObEw table, handed to every tab in its constructor.
        /// </summary>
        readonly BindingSource bds;
        internal readonly FrmFkObEwWyk wykaz;
        internal readonly TabControl zakladki = new TabControl { Name = "zakladki", Dock = DockStyle.Fill };

        internal FKObEw Wybrany { get; set; }
        internal string[] WybraneSymbole { get; set; }

        public FrmFKObEwZakladki(CntrlFKObEw cntrl, Infra.Bezpieczenstwo.Uprawnienia upr, XOkresy okres)
        {
            this.cntrl = cntrl;
            Text = "Obiekty ewidencyjne FK";
            Size = new Size(900, 600);
            StartPosition = FormStartPosition.CenterParent;
            // The binding source is built before the data load and before any tab is created,
            // because every tab receives it.
            bds = new BindingSource { DataSource = ds, DataMember = ds.FKObEw.TableName };
            // ds is filled once, with the argument "PL", before the tabs are built, so each tab
            // starts on loaded data.
            cntrl.GetData(ds, "PL");
            wykaz = new FrmFkObEwWyk(bds, ds, cntrl, upr, okres);
            Dodaj("Wykaz", wykaz);
            Dodaj("Konta", new FrmFkObEwKonta(bds, ds, cntrl, upr, okres));
            Dodaj("Tłumaczenia", new FrmFkObEwJez(bds, ds, cntrl, upr, okres));
            Dodaj("Komentarze", new FrmFkObEwKom(bds, ds, cntrl, upr, okres));
            Controls.Add(zakladki);
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        void Dodaj(string tytul, Form f)
        {
            // Each page name is built from the form's type name. For example, FrmFkObEwKonta gives
            // zakladkaFrmFkObEwKonta.
            TabPage strona = new TabPage(tytul) { Name = "zakladka" + f.GetType().Name };
            // A Form must stop being top-level before it can be placed inside another control.
            f.TopLevel = false;
            f.FormBorderStyle = FormBorderStyle.None;
            f.Dock = DockStyle.Fill;
            // Mono wyłącza na czas okna modalnego wszystkie formularze, także osadzone: o dostępie do zakładki decyduje to okno
            f.EnabledChanged += (s, e) => f.Enabled = true;
            strona.Controls.Add(f);
            zakladki.TabPages.Add(strona);
            // An embedded form has to be shown explicitly; adding it to the page does not make it
            // visible.
            f.Show();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // While the controller holds keys back, key presses are dropped before the base form
            // sees them.
            if (cntrl.KlawiszeWstrzymane) return;
            base.OnKeyDown(e);
        }
    }

    /// <summary>Atrybuty analityk budowanych z planu kont (słownik kategorii R o konstrukcji P)</summary>
    internal class FrmAtrybutyR : Form
    {
        /// <summary>
        /// The object is edited in place: the OK handler copies the control values into it, and
        /// AktualizacjaFkObEw saves it afterwards.
        /// </summary>
        readonly FKObEw ob;
        readonly TextBox txtZespoly = new TextBox { Name = "txtZespoly", Width = 200 };
        readonly RadioButton rbCale = new RadioButton { Name = "rbCale", Text = "Całe konta z planu", AutoSize = true };
        readonly RadioButton rbDoPoziomu = new RadioButton { Name = "rbDoPoziomu", Text = "Konta do poziomu", AutoSize = true };
        /// <summary>
        /// Range 0 to 20. The stored level is clamped into this range when the dialog loads.
        /// </summary>
        readonly NumericUpDown numPoziom = new NumericUpDown { Name = "numPoziom", Minimum = 0, Maximum = 20, Width = 60 };
        readonly CheckBox chkZnakiRozdz = new CheckBox { Name = "chkZnakiRozdz", Text = "Ze znakami rozdzielającymi", AutoSize = true };

        public FrmAtrybutyR(FKObEw ob)
        {
            this.ob = ob;
            Text = "Atrybuty analityk " + ob.sySlow;
            Size = new Size(380, 260);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel p = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
            p.Controls.Add(new Label { Text = "Zespoły planu kont (rozdzielone przecinkami)", AutoSize = true });
            p.Controls.Add(txtZespoly);
            p.Controls.Add(rbCale);
            p.Controls.Add(rbDoPoziomu);
            p.Controls.Add(numPoziom);
            p.Controls.Add(chkZnakiRozdz);
            Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
            Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            dol.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
            Controls.Add(p);
            Controls.Add(dol);
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;
            // Zones are shown as a comma-joined list; for example, {"4","5"} is shown as "4,5".
            txtZespoly.Text = string.Join(",", ob.wgZespolu);
            // Any stored format other than '2' counts as whole accounts.
            rbCale.Checked = ob.formatAnal != '2';
            rbDoPoziomu.Checked = ob.formatAnal == '2';
            // Clamping keeps NumericUpDown from throwing on an out-of-range stored level. For
            // example, 25 is shown as 20 and -1 as 0.
            numPoziom.Value = Math.Min(20, Math.Max(0, ob.poziom));
            chkZnakiRozdz.Checked = ob.czyZnakiRozdz;
            // Values are copied into ob only when OK is pressed, so Cancel leaves ob unchanged.
            btnOK.Click += (s, e) =>
            {
                // Both commas and spaces separate entries, and empty pieces are dropped. For
                // example, "4, 5,,6" gives {"4","5","6"}.
                ob.wgZespolu = txtZespoly.Text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // The format is written as '2' when the to-level option is chosen and as '1'
                // otherwise.
                ob.formatAnal = rbDoPoziomu.Checked ? '2' : '1';
                ob.poziom = (int)numPoziom.Value;
                ob.czyZnakiRozdz = chkZnakiRozdz.Checked;
            };
        }
    }
}
