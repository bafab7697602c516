/*
 * Runs the window for settlement card reports. The constructor builds the helper controllers,
 * colours the parameter panels from per-period colour settings and fills the fixed option lists.
 * Callers may preload default parameters and the account, document and register-object selections
 * through the public UstawParametry, but only before any parameters are applied. After that, every
 * change goes through the private UstawParametry. It turns the parameter array into a
 * ParametryRozr, loads any selection or ordering taken from a stored definition, and refreshes the
 * panel and grid. Ordering, extra sums and the sums-only flag are kept per tab in four-slot arrays
 * indexed by tab index.
 */
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.PlanKont.ObrotySalda;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;
using Infra.XInfra;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infra.NFK.Rozrachunki.Kartoteki
{
    public partial class FrmKartotekiRozr : Form
    {
        public bool PokazDanePoOtwarciu { get; set; }

        /// <summary>
        /// Defaults to DekretyKsiegowo when the caller does not set a starting tab.
        /// </summary>
        public Zakladka StartowaZakladka { get; set; } = Zakladka.DekretyKsiegowo;
        #region pola

        private Uprawnienia upr;
        private CntrlKartotekiRozr cntrl;
        private CntrlZarzadzanieRaportami cZarzadzanie;
        private CntrlObrotySalda cObrotySalda;

        /// <summary>
        /// Raw parameter entries, each identified by wDomSymbPar. Changes never grow this array in
        /// place: a new array is built and assigned as a whole once it has been applied.
        /// </summary>
        FKWartDomyslnePar[] parametryTab;
        /// <summary>
        /// Stays null until the private UstawParametry runs for the first time. The public
        /// UstawParametry uses that null to tell whether the window's parameters have already been
        /// applied.
        /// </summary>
        ParametryRozr parametry;

        private KodOpis funkcja;
        
        private XInfra.XOkresy okres;

        FKWyborDokWyk wyborDokWykaz;
        /// <summary>
        /// Przechowuje informację o tym, który rekord z wyborDokWykaz obowiązuje
        /// </summary>
        string zastosowanyWyborDok;
        FKWyborObEwWyk wyborObEwWykaz;
        /// <summary>
        /// Przechowuje informację o tym, który rekord z wyborObEwWykaz obowiązuje
        /// </summary>
        string zastosowanyWyborObEw;

        bool gridPokazany;
        /// <summary>
        /// Re-entrancy guard for the private UstawParametry. While it is true, calls to that method
        /// return at once, so helpers that call back into it while a set of parameters is being
        /// applied do not start a nested pass.
        /// </summary>
        bool blokadaZmianyParametrow;
        bool blokadaZmianyWzorzecDziennikaCmb;

        #endregion

        #region kontrolki

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.TableLayoutPanel pnlParametryPodstawowe;
        private System.Windows.Forms.Panel pnlLinia;
        private System.Windows.Forms.Label lblStatusDok;
        private Infra.Formy.InfraCheckBoxComboBox cmbStatusDokumentow;
        private System.Windows.Forms.FlowLayoutPanel pnlDodatkoweUporzadkowanie;
        private System.Windows.Forms.LinkLabel lnkUporzadkowanie;
        private System.Windows.Forms.Label lblUporzadkowanie;
        private System.Windows.Forms.LinkLabel lnkDodatkoweSumy;
        private System.Windows.Forms.Label lblDodatkoweSumy;
        private System.Windows.Forms.CheckBox chkTylkoSumy;
        private Infra.Formy.InfraWordExcelToolStrip infraWordExcelToolStrip1;
        private Infra.Formy.InfraExpanderPanel pnlWyborDokumentow;
        private Infra.Formy.InfraFlexGrid dgDefWybDok;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnWybDokDopisz;
        private System.Windows.Forms.Label lblZakresDatWystawienia;
        private System.Windows.Forms.TableLayoutPanel pnlZakresOdDo;
        private System.Windows.Forms.Label lblZakresDatWystawieniaDo;
        private System.Windows.Forms.Label lblWzorzecKartoteki;
        private System.Windows.Forms.FlowLayoutPanel pnlDodatkowePoziomKont;
        private System.Windows.Forms.LinkLabel lnkPoziomKont;
        private System.Windows.Forms.Label lblPoziomKont;
        private System.Windows.Forms.FlowLayoutPanel pnlPrzyciski;
        private System.Windows.Forms.Button btnPokaz;
        private System.Windows.Forms.Button btnDrukuj;
        private System.Windows.Forms.Button btnWyborOpcji;
        private Infra.Formy.InfraDateEdit ideZakresDo;
        private Infra.Formy.InfraDateEdit ideZakresOd;
        private Infra.NFK.ZarzadzanieRaportami.DSWybDok dsWybDok;
        private System.Windows.Forms.BindingSource bdsWybDok;
        private System.Windows.Forms.Label lblWyborDokStatus;
        private System.Windows.Forms.LinkLabel lnkWyborDok;
        private System.Windows.Forms.Label lblWyborDokumentowOpis;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.TableLayoutPanel pnlPodstawoweNagPoz1_4;
        private System.Windows.Forms.TableLayoutPanel pnlPodstawoweNagPoz1_3;
        private System.Windows.Forms.TableLayoutPanel pnlDodatkoweWzorzec;
        private System.Windows.Forms.TableLayoutPanel pnlDodatkoweWzorzecCmb;
        private System.Windows.Forms.TableLayoutPanel pnlWystawioneOd;
        private System.Windows.Forms.TableLayoutPanel pnlWystawioneDo;
        private Infra.Formy.RedrawManager redrawManager;
        private System.Windows.Forms.SaveFileDialog dlgZapiszExcel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbRodzajDat;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel pnlPodstawoweNagPoz2_2;
        private Infra.Formy.InfraDateEdit ideStanNaDzien;
        private System.Windows.Forms.Label pnlPodstawoweNagPoz2_3;
        private Infra.Formy.InfraCheckBoxComboBoxEx chkcmbStatusRozliczenia;
        private System.Windows.Forms.BindingSource bdsStatusRozliczenia;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbSelekcjaDanych;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Infra.Formy.InfraExpanderPanel pnlWyborObEw;
        private System.Windows.Forms.Label lblWyborObEwStatus;
        private System.Windows.Forms.LinkLabel lnkWyborObEw;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel7;
        private Infra.Formy.DropDownButton btnWybObEwUsun;
        private System.Windows.Forms.Button btnWybObEwDopiszGrupe;
        private Infra.Formy.InfraFlexGrid infraFlexGrid1;
        private System.Windows.Forms.BindingSource bdsWybObEw;
        private Infra.NFK.ZarzadzanieRaportami.DSWyborObEw dsWybObEw;
        private System.Windows.Forms.TableLayoutPanel pnlPodstawoweNagPoz1_1;
        private System.Windows.Forms.TableLayoutPanel pnlPodstawoweNagPoz1_2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel pnlPodstawoweNagPoz2_1;
        private System.Windows.Forms.TableLayoutPanel pnlPodstawoweNagPoz3_1;
        private System.Windows.Forms.TableLayoutPanel pnlPodstawoweNagPoz3_3;
        private System.Windows.Forms.TableLayoutPanel pnlPodstawoweNagPoz2_4;
        private System.Windows.Forms.TableLayoutPanel pnlPodstawoweNagPoz3_4;
        private UCKartotekiRozr ucKartotekiRozr;
        private Infra.NFK.ZarzadzanieRaportami.DSWzorceWydrukowRozr dsWzorce;
        private System.Windows.Forms.BindingSource bdsWzorzec;
        private Infra.NFK.ZarzadzanieRaportami.DSUporzadkowanieRozr dsUporzadkowanie;
        private Infra.Formy.InfraC1Combo cmbWzorzecKartoteki;
        private System.Windows.Forms.Button btnWybObEwZmien;
        private System.Windows.Forms.Button btnWybObEwDopiszDefinicje;
        private System.Windows.Forms.BindingSource bdsOkresyMcDo;
        private Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslneRozr dsWartDomyslne;
        private System.Windows.Forms.BindingSource bdsOkresyMcOd;
        private Infra.Formy.InfraC1Combo cmbOkresOd;
        private Infra.Formy.InfraC1Combo cmbOkresDo;
        private Infra.NFK.ZarzadzanieRaportami.UcWyborKontPanel ucWyborKontPanel1;

        #endregion

        #region konstruktor i metody

        /// <summary>
        /// One background colour per tab, indexed by tab index. The constructor fills it, and
        /// UstawWyborParametrowDlaZakladki reads it through AktywnaZakladkaIndex.
        /// </summary>
        Color[] koloryZakladek = new Color[5];

        public FrmKartotekiRozr(Uprawnienia upr, CntrlKartotekiRozr cntrl, KodOpis funkcja, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            // The form starts fully transparent. No shown code raises Opacity again.
            Opacity = 0;
            // ustawienie danych do zmiennych
            this.upr = upr;
            this.cntrl = cntrl;
            // Each controller is built with the same permissions and period as the form, so
            // parameter decoding and ordering lookups are tied to that period.
            cZarzadzanie = new CntrlZarzadzanieRaportami(upr, okres);
            cObrotySalda = new CntrlObrotySalda(upr, okres);
            this.funkcja = funkcja;
            var ok = okres;
            ucWyborKontPanel1.Init(upr, okres);

            // An empty definition symbol leaves the account selection panel with no stored
            // definition attached.
            ucWyborKontPanel1.WyborKontSymbDef = "";
            wyborDokWykaz = new FKWyborDokWyk(okres.okresO, upr.Login, "", "Wybór kont", "Wybór kont", "", false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            wyborObEwWykaz = new FKWyborObEwWyk(okres.okresO, upr.Login, "", "Wybór ob. ewid.", "Wybór ob. ewid.", false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            // Seeds dsWybDok with a single document-selection header row that carries the function
            // code and description. The public UstawParametry clears this row and replaces it when
            // a document selection is supplied.
            dsWybDok.FKWyborDokWyk.AddFKWyborDokWykRow((short)okres.okresO, upr.Login, funkcja.Kod, funkcja.Opis, "", "", false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);


            // Each colour lookup takes a period, a colour key and a fallback. Until the assignment
            // further down, the fallback is the designer colour of pnlParametryPodstawowe.
            Color kolorParametry = FKParKolory.DajKolorStosowanyLubDomyslny(ok.okresO, "10KolRozrK", pnlParametryPodstawowe.BackColor);
            Color kolorLinii = kolorParametry;
            koloryZakladek[0] = FKParKolory.DajKolorStosowanyLubDomyslny(ok.okresO, "40KolRozrK", pnlParametryPodstawowe.BackColor);
            koloryZakladek[1] = FKParKolory.DajKolorStosowanyLubDomyslny(ok.okresO, "45KolRozrK", pnlParametryPodstawowe.BackColor);
            koloryZakladek[2] = FKParKolory.DajKolorStosowanyLubDomyslny(ok.okresO, "50KolRozrK", pnlParametryPodstawowe.BackColor);
            koloryZakladek[3] = FKParKolory.DajKolorStosowanyLubDomyslny(ok.okresO, "55KolRozrK", pnlParametryPodstawowe.BackColor);
            koloryZakladek[4] = FKParKolory.DajKolorStosowanyLubDomyslny(ok.okresO, "60KolRozrK", pnlParametryPodstawowe.BackColor);
            // Passes the tab colours to the tab control by index, 0 to 4, in the same order as the
            // array.
            for (int i = 0; i < koloryZakladek.Length; i++)
            {
                ucKartotekiRozr.UstawKolorTlaZakladki(i, koloryZakladek[i]);
            }

            pnlPodstawoweNagPoz1_1.BackColor = kolorLinii;
            pnlPodstawoweNagPoz1_2.BackColor = kolorLinii;
            pnlPodstawoweNagPoz1_3.BackColor = kolorLinii;
            pnlPodstawoweNagPoz1_4.BackColor = kolorLinii;
            pnlPodstawoweNagPoz2_1.BackColor = kolorLinii;
            pnlPodstawoweNagPoz2_2.BackColor = kolorLinii;
            pnlPodstawoweNagPoz2_3.BackColor = kolorLinii;
            pnlPodstawoweNagPoz2_4.BackColor = kolorLinii;
            pnlPodstawoweNagPoz3_1.BackColor = kolorLinii;
            pnlZakresOdDo.BackColor = kolorLinii;
            pnlPodstawoweNagPoz3_3.BackColor = kolorLinii;
            pnlPodstawoweNagPoz3_4.BackColor = kolorLinii;
            ((Control)pnlWyborDokumentow).BackColor = kolorLinii;
            ucWyborKontPanel1.BackColor = kolorLinii;

            // This is reassigned only after the tab colours are read, so those lookups fell back
            // to the designer colour. The list colour read below runs afterwards, so its fallback
            // is kolorParametry.
            pnlParametryPodstawowe.BackColor = kolorParametry;
            pnlPrzyciski.BackColor = SystemColors.Control;

            ucKartotekiRozr.KolorListyKont = FKParKolory.DajKolorStosowanyLubDomyslny(ok.okresO, "15KolRozrK", pnlParametryPodstawowe.BackColor);
            // Sums in PLN get the same colour as the account list.
            ucKartotekiRozr.KolorSumyWPLN = ucKartotekiRozr.KolorListyKont;
            
            // Fills the combo lists before the user control is initialised, so the lists already
            // hold their values when the control starts up.
            WypelnijComboBoxy();
            ucKartotekiRozr.Init(upr,okres);
            // poprawia wszystkie rozmiary na podstawie zwiększonej wysokości wiersza nagłówka i czcionki
            XInfra.CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>
        /// Preloads a parameter set and selections before the first real parameter application. It
        /// throws once this.parameters is set. The parameter array is cloned, so the caller's array
        /// itself is not stored, although the entries are shared with it.
        /// </summary>
        public void UstawParametry(FKWartDomyslnePar[] parametry, FKWyborKontDef[] wyborKont, DSWybDok wyborDok, FKWyborObEwDef[] wyborObEw)
        {
            if (this.parametry != null) throw new InvalidOperationException("Tą metodę można wykonać tylko przed otwarciem okna");
            if (parametry != null) this.parametryTab = (FKWartDomyslnePar[])parametry.Clone();

            // Saves the guard and sets it, so any parameter application triggered while the
            // account panel takes the selection returns immediately. The earlier value is restored
            // afterwards rather than forced back to false.
            var blokadaParam = blokadaZmianyParametrow;
            blokadaZmianyParametrow = true;
            if (wyborKont != null)
                ucWyborKontPanel1.ZastosujWyborKont(wyborKont);
            blokadaZmianyParametrow = blokadaParam;

            if (wyborDok != null)
            {
                // Both tables are cleared, which removes the seed header row added by the
                // constructor. The source must hold at least one header row, because index 0 is
                // imported.
                dsWybDok.FKWyborDokDef.Clear();
                dsWybDok.FKWyborDokWyk.Clear();
                dsWybDok.FKWyborDokWyk.ImportRow(wyborDok.FKWyborDokWyk[0]);
                foreach (DSWybDok.FKWyborDokDefRow r in wyborDok.FKWyborDokDef)
                {
                    // Descriptive columns are filled on the source row before it is imported, so
                    // the imported copy carries them.
                    cZarzadzanie.WybDokDefUzupelnijKolumnyOpisowe(r);
                    dsWybDok.FKWyborDokDef.ImportRow(r);
                }
            }

            // Register-object definitions are appended to the rows already in dsWybObEw; nothing
            // is cleared first.
            if (wyborObEw != null)
            {
                foreach (FKWyborObEwDef d in wyborObEw)
                {
                    var row = this.dsWybObEw.FKWyborObEwDef.NewFKWyborObEwDefRow();
                    this.PrzepiszFKWyborObEwDefDoDataRow(d, row);
                    dsWybObEw.FKWyborObEwDef.AddFKWyborObEwDefRow(row);
                }
            }
        }

        private string RodzajRozr => ucKartotekiRozr.RodzajRozr;
        /// <summary>
        /// True when the active tab has a non-empty settlement kind. Tabs with no kind are handled
        /// as the non-card view by UstawWyborParametrowDlaZakladki.
        /// </summary>
        private bool CzyKartoteki => !string.IsNullOrEmpty(RodzajRozr);

        /// <summary>
        /// Runs once from the constructor. Items.AddRange appends, so the order given here is the
        /// order the values appear in each list.
        /// </summary>
        private void WypelnijComboBoxy()
        {
            var bds = new BindingSource();
            bds.DataSource = new ObjectBindingList<StatusDokumentowEnum>(new StatusDokumentowEnum[]{
                    StatusDokumentowEnum.Zaksiegowany,
                    StatusDokumentowEnum.ZbilansowanyNiezatwierdzony,
                    StatusDokumentowEnum.Niezbilansowany});
            cmbStatusDokumentow.DataSource = bds;

            cmbRodzajDat.Items.AddRange(new object[] {
                RodzajDatRozrEnum.WgDatyKsiegowej, RodzajDatRozrEnum.WgDatyOperacji, RodzajDatRozrEnum.RokMiesiac, });

            cmbSelekcjaDanych.Items.AddRange(new object[] {
                WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemWOkresie, WzorzecSelekcjiRozrEnum.RozrachunkiZOkresu, WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemNaKoniec,  });

            var bds2 = new ObjectBindingList<StatusRozliczeniaEnum>(new StatusRozliczeniaEnum[]{
                    StatusRozliczeniaEnum.Nierozliczone, StatusRozliczeniaEnum.Rozliczone,
                    StatusRozliczeniaEnum.RozliczoneCzesciowo});
            bdsStatusRozliczenia.DataSource = bds2;
        }

        /// <summary>
        /// Ta metoda ukrywa tabele wierszy pnlParametryPodstawowe, w których nie znajduje się widoczny element
        /// </summary>
        private void PokazUkryjNiewidoczneWierszePnlParametryPodstawowe()
        {
            // Rows of the parameter table that hold no visible control collapse, and rows this
            // method collapsed earlier are restored once they hold one again.
            List<Control> widoczne = new List<Control>();
            ZnajdzWidoczne(pnlParametryPodstawowe, widoczne);
            HashSet<int> widoczneRow = new HashSet<int>();
            foreach (var w in widoczne)
            {
                widoczneRow.Add(pnlParametryPodstawowe.GetRow(w));
            }
            for (int i = 0; i < pnlParametryPodstawowe.RowCount; i++)
            {
                if (!widoczneRow.Contains(i))
                {
                    RowStyle rowStyle = pnlParametryPodstawowe.RowStyles[i];
                    // Only AutoSize rows are collapsed. Percent rows and Absolute rows with their
                    // own height are never touched. For example, a row that holds only
                    // pnlDodatkowePoziomKont, with that panel hidden, becomes Absolute with height
                    // 0.
                    if (rowStyle.SizeType == SizeType.AutoSize)
                    {
                        rowStyle.SizeType = SizeType.Absolute;
                        rowStyle.Height = 0;
                    }
                }
                else
                {
                    RowStyle rowStyle = pnlParametryPodstawowe.RowStyles[i];
                    // An Absolute row with height 0 is treated as one collapsed here and goes back
                    // to AutoSize. A row the designer set to Absolute 0 would be switched to
                    // AutoSize as well.
                    if (rowStyle.SizeType == SizeType.Absolute && rowStyle.Height == 0)
                    {
                        rowStyle.SizeType = SizeType.AutoSize;
                    }
                }
            }
        }

        /// <summary>
        /// The tab's kind decides which extra parameter panels are shown. Card tabs show the
        /// template and ordering panels; other tabs show the account level panel. The visible
        /// panels take the tab's colour.
        /// </summary>
        private void UstawWyborParametrowDlaZakladki()
        {
            var kolor = koloryZakladek[ucKartotekiRozr.AktywnaZakladkaIndex];

            if (CzyKartoteki)
            {
                pnlDodatkoweWzorzec.Visible = true;
                pnlDodatkoweWzorzecCmb.Visible = true;
                pnlDodatkoweUporzadkowanie.Visible = true;
                pnlDodatkowePoziomKont.Visible = false;

                pnlDodatkoweWzorzec.BackColor = kolor;
                pnlDodatkoweWzorzecCmb.BackColor = kolor;
                pnlDodatkoweUporzadkowanie.BackColor = kolor;
            }
            else
            {
                pnlDodatkoweWzorzec.Visible = false;
                pnlDodatkoweWzorzecCmb.Visible = false;
                pnlDodatkoweUporzadkowanie.Visible = false;
                pnlDodatkowePoziomKont.Visible = true;

                pnlDodatkowePoziomKont.BackColor = kolor;
            }

            // Must run after the Visible changes above, because which rows collapse depends on
            // what is visible at this point.
            PokazUkryjNiewidoczneWierszePnlParametryPodstawowe();
        }

        /// <summary>
        /// Linear search that returns the index of the first entry whose symbol matches, or -1 when
        /// nothing matches or no array is loaded yet.
        /// </summary>
        private int ZnajdzIndexParametru(string symbolParametru)
        {
            int indexKutWyborPar = -1;

            if (parametryTab != null)
            {
                for (int i = 0; i < parametryTab.Length; i++)
                {
                    if (parametryTab[i].wDomSymbPar == symbolParametru)
                    {
                        indexKutWyborPar = i;
                        break;
                    }
                }
            }
            return indexKutWyborPar;
        }

        /// <summary>
        /// Builds a new array with the given entry set, replacing an entry with the same symbol or
        /// appending it at the end, then applies the whole array. For example, with three entries
        /// and no match, the new array has four and the new entry is at index 3. It relies on
        /// parametryTab already holding the current set.
        /// </summary>
        private void UstawParametr(FKWartDomyslnePar parametr, bool tylkoZmianaUporzadkowaniaLubSumy = false, bool tylkoZmianaFiltraObrotowISald = false)
        {
            int indexKutWyborPar = ZnajdzIndexParametru(parametr.wDomSymbPar);

            FKWartDomyslnePar[] parametryNowe;
            if (indexKutWyborPar >= 0)
            {
                parametryNowe = new FKWartDomyslnePar[parametryTab.Length];
                Array.Copy(parametryTab, parametryNowe, parametryTab.Length);
                parametryNowe[indexKutWyborPar] = parametr;
            }
            else
            {
                parametryNowe = new FKWartDomyslnePar[parametryTab.Length + 1];
                Array.Copy(parametryTab, parametryNowe, parametryTab.Length);
                parametryNowe[parametryNowe.Length - 1] = parametr;
            }
            UstawParametry(parametryNowe, tylkoZmianaUporzadkowaniaLubSumy, tylkoZmianaFiltraObrotowISald);
        }


        private void UstawParametry(FKWartDomyslnePar[] noweParametryTab, bool tylkoZmianaUporzadkowaniaLubSumy, bool tylkoZmianaFiltraObrotowISald)
        {
            // Returns at once when a parameter application is already running. This stops calls
            // made from inside this method, such as through ZastosujTylkoSumy, from starting a
            // second pass.
            if (blokadaZmianyParametrow)
                return;
            blokadaZmianyParametrow = true;

            ParametryRozr parametrNoweRozr = cZarzadzanie.DajParametryRozr(noweParametryTab);
            // Stored before the selections and orderings are applied, so ZastosujUporzadkowanie
            // checks sort strings against the new parameters.
            parametry = parametrNoweRozr;

            if (parametrNoweRozr.WyborKontMetoda != null)
            {
                // A selection marked as coming from a definition is loaded into the panel once.
                // Its entry, 320Rozr01, is then rewritten to the hand-entered method and the
                // parameters are rebuilt, so later applications keep the loaded rows instead of
                // reloading the definition. First throws if that entry is missing.
                if (parametrNoweRozr.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji)
                {
                    ucWyborKontPanel1.ZastosujWyborKont(parametrNoweRozr.WyborKontSymbol, parametrNoweRozr.WyborKontSymbolPrywatny);
                    noweParametryTab.First(p => p.wDomSymbPar == "320Rozr01").wDomWartPar = WyborKontMetodaEnumRozszerzenia.DajKod(WyborKontMetodaEnum.Wprowadzany);
                    parametrNoweRozr = cZarzadzanie.DajParametryRozr(noweParametryTab);
                }
            }
            if (parametrNoweRozr.WyborDokMetoda != null)
            {
                // The same load-once-then-switch rule as for accounts, here for document selection
                // under 310Rozr01.
                if (parametrNoweRozr.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji)
                {
                    ZastosujWyborDok(parametrNoweRozr.WyborDokSymbol, parametrNoweRozr.WyborDokSymbolPrywatny);
                    noweParametryTab.First(p => p.wDomSymbPar == "310Rozr01").wDomWartPar = WyborDokumentowMetodaEnumRozszerzenia.DajKod(WyborDokumentowMetodaEnum.Wprowadzany);
                    parametrNoweRozr = cZarzadzanie.DajParametryRozr(noweParametryTab);
                }
            }
            if (parametrNoweRozr.WyborObEwMetoda != null)
            {
                // The same rule for register-object selection under 330Rozr01.
                if (parametrNoweRozr.WyborObEwMetoda.Value == WyborObEwMetodaEnum.WgDefinicji)
                {
                    ZastosujWyborObEw(parametrNoweRozr.WyborObEwSymbol, parametrNoweRozr.WyborObEwSymbolPrywatny);
                    noweParametryTab.First(p => p.wDomSymbPar == "330Rozr01").wDomWartPar = WyborObEwMetodaEnumRozszerzenia.DajKod(WyborObEwMetodaEnum.Wprowadzany);
                    parametrNoweRozr = cZarzadzanie.DajParametryRozr(noweParametryTab);
                }
            }

            // Poniższa pętla zastosuje do parametrów uporządkowanie, dodatkowe sumy i pokazywanie tylko sum

            Infra.Typy.KodOpis[] rodzajeRozr = cZarzadzanie.DajRodzajeRozrKartotekaRozr();

            // For each settlement kind, the stored ordering is applied when needed, and that
            // kind's tab then gets its extra sums and sums-only flag from the per-tab arrays.
            for (int i = 0; i < rodzajeRozr.Length; i++)
            {
                var rr = rodzajeRozr[i];

                if (parametrNoweRozr.DajUporzadkowanieMetoda(rr.Kod) != null)
                {
                    // A definition-based ordering is applied to the tab for this kind. The kind's
                    // own ordering entry, whose symbol comes from the controller, is then switched
                    // to hand-entered and the parameters are rebuilt.
                    if (parametrNoweRozr.DajUporzadkowanieMetoda(rr.Kod).Value == UporzadkowanieMetodaEnum.WgDefinicji)
                    {
                        ZastosujUporzadkowanie(parametrNoweRozr.DajUporzadkowanieSymbol(rr.Kod), parametrNoweRozr.DajUporzadkowanieSymbolPrywatny(rr.Kod), rr.Kod);
                        noweParametryTab.First(p => p.wDomSymbPar == cZarzadzanie.DajSymbolParametruUporzadkowanieRozr(rr.Kod)).wDomWartPar = UporzadkowanieMetodaEnumRozszerzenia.DajKod(UporzadkowanieMetodaEnum.Wprowadzany);
                        parametrNoweRozr = cZarzadzanie.DajParametryRozr(noweParametryTab);
                    }
                }
                // Maps the settlement kind to its tab index, which is the slot used in the per-tab
                // arrays.
                var indexUk = ucKartotekiRozr.DajIndexZakladki(rr.Kod);
                parametrNoweRozr.UstawDodatkoweSumyNrKolumn(rr.Kod, this.zastosowaneDodatkoweSumy[indexUk]);
                if (this.zastosowaneDodatkoweSumy == null || this.zastosowaneDodatkoweSumy.Length == 0)
                {
                    // ZastosujTylkoSumy sets the slot and the checkbox here. Its own call back
                    // into this method returns early because the guard is set.
                    ZastosujTylkoSumy(false);
                }
                parametrNoweRozr.UstawPokazTylkoSumy(rr.Kod, this.zastosowaneTylkoSumy[indexUk]);
            }
            // The array and the decoded parameters are stored again after the loop, because the
            // entries may have been rewritten to hand-entered along the way.
            parametryTab = noweParametryTab;
            parametry = parametrNoweRozr;
            OdswiezPanelParametrow();
            OdswiezGrid(false);

            blokadaZmianyParametrow = false;

        }

        /// <summary>
        /// Copies one definition into a dataset row. The question row must already be in
        /// FKWyborObEwPytania, or First throws. Each nullable field read with .Value must hold a
        /// value, or an InvalidOperationException is thrown.
        /// </summary>
        private void PrzepiszFKWyborObEwDefDoDataRow(FKWyborObEwDef def, DSWyborObEw.FKWyborObEwDefRow defRow)
        {
            DSWyborObEw.FKWyborObEwPytaniaRow pytRow = dsWybObEw.FKWyborObEwPytania.First(p => p.NrPytania == def.nrPytania.Value);
            defRow.OkresO = (short)def.okresO.Value;
            defRow.OperDef = def.operDef;
            defRow.WyborObEwSymbDef = def.wyborObEwSymbDef;
            defRow.WyborObEwLpGrupy = (short)def.wyborObEwLpGrupy.Value;
            defRow.NrPytania = (short)def.nrPytania.Value;
            defRow.WyborObEwLpDef = (short)def.wyborObEwLpDef.Value;
            defRow.WyborObEwDzialanie = def.wyborObEwDzialanie.Value.ToString();
            defRow.WyborObEwRodzDef = def.wyborObEwRodzDef.Value.ToString();
            defRow.WyborObEwKlucz = def.wyborObEwKlucz;
            defRow.WyborObEwKluczOd = def.wyborObEwKluczOd;
            defRow.WyborObEwKluczDo = def.wyborObEwKluczDo;
            defRow.WyborObEwKluczMaska = def.wyborObEwKluczMaska;
            defRow.OperZaloz = def.operZaloz;
            defRow.DataCzasZaloz = def.dataCzasZaloz.Value;
            defRow.Oper = def.oper;
            defRow.DataCzas = def.dataCzas.Value;
            // The two "selection by" columns come from the matching question row, not from the
            // definition.
            defRow.FKWyborObEwPytaniaWyborWg1 = pytRow.WyborWg1;
            defRow.FKWyborObEwPytaniaWyborWg2 = pytRow.WyborWg2;
            this.cZarzadzanie.WybObEwUzupelnijKolumnyOpisowe(defRow);
        }
        /// <summary>
        /// Per-tab state for four tabs, indexed by ucKartotekiRozr.DajIndexZakladki: the applied
        /// ordering definition, its sort string, its display text, the extra sum columns and the
        /// sums-only flag. The inner sum arrays start out null.
        /// </summary>
        private XRaportySort[] zastosowanaDefinicjaUporzadkownia = new XRaportySort[4];
        private string[] zastosowaneUporzadkowanieDefinicja = new string[4];
        private string[] zastosowaneUporzadkowanieOpis = new string[4];
        private string[][] zastosowaneDodatkoweSumy = new string[4][];
        private bool[] zastosowaneTylkoSumy = new bool[4];

        /// <summary>
        /// Looks up the stored ordering under the key function code, slash, settlement kind. For
        /// example, code K and kind R give the key "K/R".
        /// </summary>
        private void ZastosujUporzadkowanie(int lpUporzadkowania, bool symbolPrywatny, string rodzajRozr)
        {
            XRaportySort uporzadkowanie = cZarzadzanie.DajUporzadkowanie(funkcja.Kod + "/" + rodzajRozr, lpUporzadkowania, symbolPrywatny);
            if (uporzadkowanie != null)
            {
                string sortString = uporzadkowanie.keySortZlozony;
                // When the check returns true, the definition, its sort string and its own display
                // text are recorded for the tab. This branch does not apply the sort to the
                // columns. When it returns false, the string, which the check may have rewritten,
                // goes through the string overload instead.
                if (cntrl.SprawdzIPoprawSortStringWgWzorcaPrezentacji(this.parametry, rodzajRozr, ref sortString))
                {
                    var indexKarta = ucKartotekiRozr.DajIndexZakladki(rodzajRozr);
                    this.zastosowaneUporzadkowanieDefinicja[indexKarta] = sortString;
                    this.zastosowaneUporzadkowanieOpis[indexKarta] = uporzadkowanie.keyPrezentacja;
                    this.zastosowanaDefinicjaUporzadkownia[indexKarta] = uporzadkowanie;
                }
                else
                {
                    ZastosujUporzadkowanie(sortString, rodzajRozr);
                }
            }
            else
            {
                // ustawiamy pusty tag i to wszystko - to spowoduje wybór sortowania wg grup poziomów rozrachunków
                ZastosujUporzadkowanie(string.Empty, rodzajRozr);
            }

        }

        /// <summary>
        /// Checks and corrects the string again, then applies it to the columns. The display text
        /// is built from the columns, and the definition link is cleared, so the tab then holds an
        /// ordering with no stored definition.
        /// </summary>
        private void ZastosujUporzadkowanie(string sortString, string rodzajRozr)
        {
            var indexUk = ucKartotekiRozr.DajIndexZakladki(rodzajRozr);
            this.cntrl.SprawdzIPoprawSortStringWgWzorcaPrezentacji(this.parametry, rodzajRozr, ref sortString);
            KolumnaSortowania[] kolumny = DajKolumnyDoSortowania();
            SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(sortString, kolumny);
            this.zastosowaneUporzadkowanieDefinicja[indexUk] = sortString;
            this.zastosowaneUporzadkowanieOpis[indexUk] = SortZlozonyNarzedzia.DajSortStringPrezentacja(kolumny);
            this.zastosowanaDefinicjaUporzadkownia[indexUk] = null;
        }

        /// <summary>
        /// Stores the columns for the active tab, then reapplies the current parameters. This does
        /// nothing further if it is called while a parameter application is running.
        /// </summary>
        private void ZastosujDodatkoweSumy(string[] kolumnySum)
        {
            zastosowaneDodatkoweSumy[ucKartotekiRozr.AktywnaZakladkaIndex] = kolumnySum ;
            UstawParametry(parametryTab, true, false);
        }
        private void ZastosujTylkoSumy(bool tylkoSumy)
        {
            // Both the per-tab flag and the checkbox are updated, so the checkbox shows the active
            // tab's value.
            zastosowaneTylkoSumy[ucKartotekiRozr.AktywnaZakladkaIndex] = tylkoSumy;
            chkTylkoSumy.Checked = tylkoSumy;
            UstawParametry(parametryTab, true, false);
        }

        /// <summary>
        /// Expects a code with at least two parts separated by '|'. The second part is the symbol,
        /// and a first part of "P" sets the flag passed as WyborDokSymbolPrywatny elsewhere. For
        /// example, "P|ABC" gives symbol ABC with the flag true. A code with no '|' throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void ZastosujWyborDok(string wyborDokKod)
        {
            string[] wyborDokKods = wyborDokKod.Split('|');
            ZastosujWyborDok(wyborDokKods[1], wyborDokKods[0] == "P");
        }

        #endregion
    }
}
