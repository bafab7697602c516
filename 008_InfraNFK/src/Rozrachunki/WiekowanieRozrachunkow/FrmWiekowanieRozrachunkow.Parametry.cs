/*
 * Holds the parameter state of the settlements-ageing form and turns parameter records into what
 * the form shows. The constructor creates the helper controllers, gives the document and object
 * selections empty headers, seeds one header row in the document-selection data set and fills the
 * fixed combo lists. UstawParametr merges one record into a copy of the parameter table and hands
 * it to UstawParametry. UstawParametry converts the table through cZarzadzanie, loads any account,
 * document, object or ordering definition the parameters point to, and marks each as entered by
 * hand. It then refreshes the parameter panel and the grid, while blokadaZmianyParametrow blocks
 * nested calls. The two status methods compare the working selection rows with the saved
 * definition and show its name only when they match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Infra.Typy;
using Infra.Bezpieczenstwo;
using Infra.Narzedzia;
using Infra.XInfra;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.NFK.Rozrachunki.Kartoteki;
using Infra.NFK.PlanKont.ObrotySalda;

namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow
{
    public partial class FrmWiekowanieRozrachunkow : Form
    {
        Uprawnienia upr;
        CntrlWiekowanieRozrachunkow cntrl;
        CntrlKartotekiRozr cKartotekiR;
        CntrlZarzadzanieRaportami cZarzadzanie;
        CntrlObrotySalda cObrotySalda;

        /// <summary>
        /// Current parameter records, replaced as a whole by UstawParametry; ZnajdzIndexParametru
        /// treats a null table as having no records.
        /// </summary>
        FKWartDomyslnePar[] parametryTab;
        /// <summary>
        /// Settings object that cZarzadzanie builds from parametryTab; UstawParametry reassigns it
        /// after each definition is loaded, so it ends up matching the rewritten table.
        /// </summary>
        ParametryRozr parametry;
        KodOpis funkcja;
        string funkcjaKartotekiRozr;

        DSWiekowanieRozrachunkow ds;
        Infra.XInfra.XOkresy okres;
        bool gridPokazany;

        /// <summary>
        /// Header of the applied document selection; its wyborDokSymbDef decides whether
        /// PokazStatusWyborDokumentow compares against a saved definition at all.
        /// </summary>
        FKWyborDokWyk wyborDokWykaz;
        /// <summary>
        /// Key of the applied document selection in the form "P|symbol" for a private definition or
        /// "G|symbol" otherwise, built by ZastosujWyborDok.
        /// </summary>
        string zastosowanyWyborDok;

        FKWyborObEwWyk wyborObEwWykaz;
        string zastosowanyWyborObEw;

        /// <summary>
        /// Key passed to the DajUporzadkowanie* methods of ParametryRozr and cZarzadzanie to pick
        /// the ordering parameters this form uses.
        /// </summary>
        const string RodzajRozrUporzadkowanieParametry = "RAP_FAKTUR"; 
        XRaportySort zastosowanaDefinicjaUporzadkownia;
        string zastosowaneUporzadkowanieDefinicja;
        string zastosowaneUporzadkowanieOpis;

        /// <summary>
        /// Re-entrancy guard: while UstawParametry runs it is true, so any nested UstawParametry
        /// call returns at once without touching the parameters.
        /// </summary>
        bool blokadaZmianyParametrow;
        bool blokadaZmianyWzorzecDziennikaCmb;
        bool blokadaZdarzeniaTrvRodzajRozrach;

        IContainer components;
        ToolStripContainer toolStripContainer1;
        TableLayoutPanel pnlParametryPodstawowe;
        Panel pnlLinia;
        Label lblStatusDok;
        InfraCheckBoxComboBox cmbStatusDokumentow;
        InfraWordExcelToolStrip infraWordExcelToolStrip1;
        InfraExpanderPanel pnlWyborDokumentow;
        InfraFlexGrid dgDefWybDok;
        Panel panel4;
        Button btnWybDokDopisz;
        Label lblZakresDatWystawienia;
        TableLayoutPanel pnlZakresOdDo;
        Label lblZakresDatWystawieniaDo;
        Label lblWzorzecKartoteki;
        FlowLayoutPanel pnlPrzyciski;
        Button btnExcel;
        Button btnDrukuj;
        Button btnWyborOpcji;
        InfraDateEdit ideZakresDo;
        InfraDateEdit ideZakresOd;
        DSWybDok dsWybDok;
        BindingSource bdsWybDok;
        Label lblWyborDokStatus;
        LinkLabel lnkWyborDok;
        Label lblWyborDokumentowOpis;
        InfraFormExtender infraFormExtender1;
        TableLayoutPanel pnlPodstawoweNagPoz1_4;
        TableLayoutPanel pnlPodstawoweNagPoz1_3;
        TableLayoutPanel pnlDodatkoweWzorzec;
        TableLayoutPanel pnlDodatkoweWzorzecCmb;
        TableLayoutPanel pnlWystawioneOd;
        TableLayoutPanel pnlWystawioneDo;
        RedrawManager redrawManager;
        SaveFileDialog dlgZapiszExcel;
        Label label2;
        ComboBox cmbRodzajDat;
        Label label3;
        TableLayoutPanel pnlPodstawoweNagPoz2_2;
        InfraDateEdit ideStanNaDzien;
        Label pnlPodstawoweNagPoz2_3;
        Label label5;
        ComboBox cmbSelekcjaDanych;
        TableLayoutPanel tableLayoutPanel2;
        InfraExpanderPanel pnlWyborObEw;
        Label lblWyborObEwStatus;
        LinkLabel lnkWyborObEw;
        Label label8;
        Panel panel7;
        DropDownButton btnWybObEwUsun;
        Button btnWybObEwDopiszGrupe;
        InfraFlexGrid infraFlexGrid1;
        BindingSource bdsWybObEw;
        DSWyborObEw dsWybObEw;
        TableLayoutPanel pnlPodstawoweNagPoz1_1;
        TableLayoutPanel pnlPodstawoweNagPoz1_2;
        TableLayoutPanel tableLayoutPanel4;
        TableLayoutPanel pnlPodstawoweNagPoz2_1;
        TableLayoutPanel pnlPodstawoweNagPoz3_1;
        TableLayoutPanel pnlPodstawoweNagPoz3_3;
        TableLayoutPanel pnlPodstawoweNagPoz2_4;
        TableLayoutPanel pnlPodstawoweNagPoz3_4;
        DSWzorceWydrukowRozr dsWzorce;
        BindingSource bdsWzorzec;
        InfraC1Combo cmbWzorzecKartoteki;
        Button btnWybObEwZmien;
        Button btnWybObEwDopiszDefinicje;
        BindingSource bdsOkresyMcDo;
        DSWartosciDomyslneRozr dsWartDomyslne;
        BindingSource bdsOkresyMcOd;
        InfraC1Combo cmbOkresOd;
        InfraC1Combo cmbOkresDo;
        InfraExpanderPanel pnlRodzajRozrach;
        Label lblRodzRozr;
        Label label12;
        TreeView trvRodzRozr;
        ComboBox cmbWalutaRozliczeniowa;
        Label label6;
        TableLayoutPanel tableLayoutPanel1;
        Label label4;
        TableLayoutPanel tableLayoutPanel3;
        ComboBox cmbPodzialNaOkresy;
        TableLayoutPanel tableLayoutPanel5;
        Label label7;
        TableLayoutPanel tableLayoutPanel6;
        InfraDateEdit ideWiekowanieNaDzien;
        GroupBox groupBox1;
        GroupBox groupBox2;
        BindingSource bdsWaluta;
        UcPodzialNaOkresy ucPodzialNaOkresyPrzeterminowane;
        UcPodzialNaOkresy ucPodzialNaOkresyWTerminie;
        TableLayoutPanel tableLayoutPanel7;
        FlowLayoutPanel flowLayoutPanel1;
        LinkLabel lnkUporzadkowanie;
        Label lblUporzadkowanie;
        UcWyborKontPanel ucWyborKontPanel1;

        public FrmWiekowanieRozrachunkow(Uprawnienia upr, CntrlWiekowanieRozrachunkow cntrl, KodOpis funkcja, XOkresy okres)
        {
            InitializeComponent();

            this.okres = okres;

            Opacity = 0.0;

            this.upr = upr;
            this.cntrl = cntrl;

            // The three helper controllers share the caller's permissions and period; cZarzadzanie
            // is the one used below for parameters and selection definitions.
            cKartotekiR = new CntrlKartotekiRozr(upr, okres);
            cZarzadzanie = new CntrlZarzadzanieRaportami(upr, okres);
            cObrotySalda = new CntrlObrotySalda(upr, okres);

            this.funkcja = funkcja;
            funkcjaKartotekiRozr = "FK-Rozrachunki-01";

            ucWyborKontPanel1.Init(upr, okres);



            // Placeholder header with an empty definition symbol, so until ZastosujWyborDok loads
            // a saved definition the status label shows either no definition or a working one.
            wyborDokWykaz = new FKWyborDokWyk(okres.okresO, upr.Login, "", "Wybór kont",
                "Wybór kont", "", false,
                            upr.Login, DateTime.Now,
                            upr.Login, DateTime.Now);

            // Same placeholder role for the object selection header read by PokazStatusWyborObEw.
            wyborObEwWykaz = new FKWyborObEwWyk(okres.okresO, upr.Login, "", "Wybór ob. ewid.",
                "Wybór ob. ewid.", false,
                            upr.Login, DateTime.Now,
                            upr.Login, DateTime.Now);

            // Adds the single header row that ZastosujWyborDok later updates through index 0; it
            // must exist before any document definition is applied.
            dsWybDok.FKWyborDokWyk.AddFKWyborDokWykRow((short)okres.okresO,
                upr.Login,
                funkcja.Kod,
                funkcja.Opis,
                "", "", false,
                upr.Login, DateTime.Now, upr.Login, DateTime.Now);


            WypelnijComboBoxy();

            CntrlXOkresy.ExtendForm(this, okres, false);


        }


        /// <summary>
        /// Walks only two levels of the tree: it ignores the check state of the root nodes and
        /// visits only their direct children. Each checked child adds its Tag, cast to string.
        /// Example: roots R1 with children A (checked) and B, and R2 with child C (checked), give
        /// ["A", "C"].
        /// </summary>
        string[] WybraneRodzajeRozrach
        {
            get
            {
                List<string> lista = new List<string>();

                foreach (TreeNode tn in trvRodzRozr.Nodes)
                {
                    foreach (TreeNode tn2 in tn.Nodes)
                    {
                            if (tn2.Checked == true)
                                lista.Add((string)tn2.Tag);
                    }
                }

                return lista.ToArray();
            }
        }

        /// <summary>
        /// Combo lists are appended with AddRange, so a second call would duplicate the entries.
        /// The status combo is bound to a fixed list of three document statuses.
        /// </summary>
        void WypelnijComboBoxy()
        {
            BindingSource src;

            src = new BindingSource();
            src.DataSource = new ObjectBindingList<StatusDokumentowEnum>(new StatusDokumentowEnum[]
                {
                    StatusDokumentowEnum.Zaksiegowany,
                    StatusDokumentowEnum.ZbilansowanyNiezatwierdzony, 
                    StatusDokumentowEnum.Niezbilansowany,
                }
                ); 
            cmbStatusDokumentow.DataSource = src;


            cmbRodzajDat.Items.AddRange(new object[]{
                    RodzajDatRozrEnum.WgDatyKsiegowej,
                    RodzajDatRozrEnum.WgDatyOperacji,
                    RodzajDatRozrEnum.RokMiesiac});


            cmbSelekcjaDanych.Items.AddRange(new object[]{
                WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemWOkresie,
                WzorzecSelekcjiRozrEnum.RozrachunkiZOkresu});

            cmbPodzialNaOkresy.Items.AddRange(new object[]{
                PodzialNaOkresyWiekowaniaEnum.Dni,
                PodzialNaOkresyWiekowaniaEnum.Miesiace});

        }

        /// <summary>
        /// Linear search by parameter symbol that returns the index of the first match, or -1 when
        /// there is no match or parametryTab is still null.
        /// </summary>
        int ZnajdzIndexParametru(string symbolParametru)
        {
            int indPar = -1;

            if (parametryTab != null)
            {
                for (int i = 0; i < parametryTab.Length; i++)
                {
                    if (parametryTab[i].wDomSymbPar == symbolParametru)
                    {
                        indPar = i;
                        break;
                    }
                }
            }

            return indPar;
        }

        /// <summary>
        /// Builds a new array instead of editing parametryTab, replacing the record with the same
        /// symbol or appending the new one. Example: with 5 records and an unknown symbol, the
        /// result has 6 and the new record sits at index 5. The two flags are passed on unchanged.
        /// </summary>
        void UstawParametr(FKWartDomyslnePar parametr, bool tylkoZmianaUporzadkowaniaLubSumy, bool tylkoZmianaFiltraObrotowISald)
        {

            int indPar = ZnajdzIndexParametru(parametr.wDomSymbPar);

            FKWartDomyslnePar[] noweParametryDomyslneTab;

            if (indPar >= 0)
            {
                noweParametryDomyslneTab = new FKWartDomyslnePar[parametryTab.Length];
                Array.Copy(parametryTab, noweParametryDomyslneTab, parametryTab.Length);
                noweParametryDomyslneTab[indPar] = parametr;
            }
            else
            {
                noweParametryDomyslneTab = new FKWartDomyslnePar[parametryTab.Length + 1];
                Array.Copy(parametryTab, noweParametryDomyslneTab, parametryTab.Length);
                noweParametryDomyslneTab[noweParametryDomyslneTab.Length - 1] = parametr;

            }

            UstawParametry(noweParametryDomyslneTab, tylkoZmianaUporzadkowaniaLubSumy, tylkoZmianaFiltraObrotowISald);


        }


        /// <summary>
        /// While the guard is set, the call is dropped, so parameters can only change from the
        /// outermost call.
        /// </summary>
        void UstawParametry(FKWartDomyslnePar[] noweParametryTab, bool tylkoZmianaUporzadkowaniaLubSumy, bool tylkoZmianaFiltraObrotowISald)
        {

            if (blokadaZmianyParametrow)
                return;

            blokadaZmianyParametrow = true;

            // parametry is set at once from the raw table; the blocks below may replace par, and
            // the final value is stored at the end.
            ParametryRozr par = cZarzadzanie.DajParametryRozr(noweParametryTab);

            parametry = par;




            // When the accounts are chosen by a stored definition, the panel loads it. The record
            // "320Rozr01" is then switched to the entered method and par is rebuilt, so the table
            // describes the loaded working copy and not the reference. First requires that record
            // to be present in the table.
            if (par.WyborKontMetoda.HasValue)
            {
                if (par.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji)
                {
                    ucWyborKontPanel1.ZastosujWyborKont(par.WyborKontSymbol, par.WyborKontSymbolPrywatny);

                    noweParametryTab.First(p => p.wDomSymbPar == "320Rozr01").wDomWartPar = WyborKontMetodaEnumRozszerzenia.DajKod(WyborKontMetodaEnum.Wprowadzany);
                    par = cZarzadzanie.DajParametryRozr(noweParametryTab);


                }
            }

            // Same pattern for documents: load the saved definition into dsWybDok, then rewrite
            // "310Rozr01" to the entered method and rebuild par.
            if (par.WyborDokMetoda.HasValue)
            {
                if (par.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji)
                {
                    ZastosujWyborDok(par.WyborDokSymbol, par.WyborDokSymbolPrywatny);
                    noweParametryTab.First(p => p.wDomSymbPar == "310Rozr01").wDomWartPar = WyborDokumentowMetodaEnumRozszerzenia.DajKod(WyborDokumentowMetodaEnum.Wprowadzany);
                    par = cZarzadzanie.DajParametryRozr(noweParametryTab);
                }
            }

            // Same pattern for accounting objects, rewriting "330Rozr01".
            if (par.WyborObEwMetoda.HasValue)
            {
                if (par.WyborObEwMetoda.Value == WyborObEwMetodaEnum.WgDefinicji)
                {
                    ZastosujWyborObEw(par.WyborObEwSymbol, par.WyborObEwSymbolPrywatny);
                    noweParametryTab.First(p => p.wDomSymbPar == "330Rozr01").wDomWartPar = WyborObEwMetodaEnumRozszerzenia.DajKod(WyborObEwMetodaEnum.Wprowadzany);
                    par = cZarzadzanie.DajParametryRozr(noweParametryTab);
                }
            }

            // Ordering uses a symbol that cZarzadzanie derives from the ordering key, so the
            // record rewritten here depends on RodzajRozrUporzadkowanieParametry.
            if (par.DajUporzadkowanieMetoda(RodzajRozrUporzadkowanieParametry).HasValue)
            {
                if (par.DajUporzadkowanieMetoda(RodzajRozrUporzadkowanieParametry).Value == UporzadkowanieMetodaEnum.WgDefinicji)
                {
                    ZastosujUporzadkowanie(par.DajUporzadkowanieSymbol(RodzajRozrUporzadkowanieParametry), par.DajUporzadkowanieSymbolPrywatny(RodzajRozrUporzadkowanieParametry));
                    noweParametryTab.First(p => p.wDomSymbPar == cZarzadzanie.DajSymbolParametruUporzadkowanieRozr(RodzajRozrUporzadkowanieParametry)).wDomWartPar = UporzadkowanieMetodaEnumRozszerzenia.DajKod(UporzadkowanieMetodaEnum.Wprowadzany);
                    par = cZarzadzanie.DajParametryRozr(noweParametryTab);
                }
            }

            // The new table and settings are stored only after every definition has been applied
            // and its method rewritten.
            parametryTab = noweParametryTab;
            parametry = par;

            // The panel is refreshed before the grid, and the guard is released only after both,
            // so control events raised during the refresh cannot start another UstawParametry.
            OdswiezPanelParametrow();

            OdswiezGrid(false);

            blokadaZmianyParametrow = false;

        }

        /// <summary>
        /// Copies a definition into a data row. The question row with the same number must already
        /// be in dsWybObEw.FKWyborObEwPytania, and every nullable field read with .Value must be
        /// set, or an exception is raised. The two WyborWg values come from the question, not the
        /// definition, and PokazStatusWyborObEw compares them.
        /// </summary>
        void PrzepiszFKWyborObEwDefDoDataRow(FKWyborObEwDef def, DSWyborObEw.FKWyborObEwDefRow defRow)
        {
            DSWyborObEw.FKWyborObEwPytaniaRow pytRow = dsWybObEw.FKWyborObEwPytania.First(p => p.NrPytania == (short)def.nrPytania.Value);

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

            defRow.FKWyborObEwPytaniaWyborWg1 = pytRow.WyborWg1;
            defRow.FKWyborObEwPytaniaWyborWg2 = pytRow.WyborWg2;
            cZarzadzanie.WybObEwUzupelnijKolumnyOpisowe(defRow);

        }

        /// <summary>
        /// The key is split on '|': the first part selects private when it is "P", and the second
        /// part is the symbol. Example: "P|ABC" gives symbol ABC, private; "G|ABC" gives ABC, not
        /// private.
        /// </summary>
        void ZastosujWyborDok(string wyborDokKod)
        {
            string[] tab = wyborDokKod.Split('|');
            ZastosujWyborDok(tab[1], tab[0] == "P");
        }

        void ZastosujWyborDok(string wyborDokSymbol, bool symbolPrywatny)
        {

            // Rebuilds the key in the same "P|"/"G|" form that the other overload splits, so
            // stored keys round-trip.
            string wyborDokKod = (symbolPrywatny ? "P" : "G") + "|" + wyborDokSymbol;

            zastosowanyWyborDok = wyborDokKod;

            // Old definition rows are cleared first; if loading then fails, the empty catch leaves
            // whatever rows were loaded, possibly none.
            dsWybDok.FKWyborDokDef.Clear();
            try
            {

                cZarzadzanie.DajWyborDokDefinicje(dsWybDok, wyborDokSymbol, symbolPrywatny);

                wyborDokWykaz = cZarzadzanie.DajWybDokWykaz(wyborDokSymbol, symbolPrywatny);
                // Only WyborDokWgJakie is carried into the header row that the constructor
                // created.
                dsWybDok.FKWyborDokWyk[0].WyborDokWgJakie = wyborDokWykaz.wyborDokWgJakie;

            }
            catch
            {
            }

            // The status is refreshed even when loading failed, so the label matches the rows
            // actually present.
            PokazStatusWyborDokumentow();
        }

        void ZastosujWyborObEw(string wyborObEwKod)
        {
            string[] tab = wyborObEwKod.Split('|');
            ZastosujWyborObEw(tab[1], tab[0] == "P");
        }

        /// <summary>
        /// Mirrors the document overload for accounting objects; the header row in dsWybObEw is not
        /// updated here.
        /// </summary>
        void ZastosujWyborObEw(string wyborObEwSymbol, bool symbolPrywatny)
        {

            string wyborObEwKod = (symbolPrywatny ? "P" : "G") + "|" + wyborObEwSymbol;

            zastosowanyWyborObEw = wyborObEwKod;

            // As with documents, the rows are cleared before loading, and the empty catch keeps
            // any partial result.
            dsWybObEw.FKWyborObEwDef.Clear();
            try
            {

                cZarzadzanie.DajWyborObEwDefinicje(dsWybObEw, wyborObEwSymbol, symbolPrywatny);

                wyborObEwWykaz = cZarzadzanie.DajWyborObEwWykaz(wyborObEwSymbol, symbolPrywatny);

            }
            catch
            {
            }

            PokazStatusWyborObEw();
        }


        /// <summary>
        /// Shows one of three texts: no definition when the grid is empty, the saved definition's
        /// name when the rows match it exactly, or a working-definition label in every other case.
        /// </summary>
        void PokazStatusWyborDokumentow()
        {
            if (bdsWybDok.Count == 0)
            {
                lblWyborDokStatus.Text = "Brak definicji (wszystkie dokumenty)";
                return;
            }

            string dokument = "(robocza definicja)";

            // A header without a symbol never counts as saved. A non-empty operator_ means the
            // definition is reloaded as private.
            if (!String.IsNullOrEmpty(wyborDokWykaz.wyborDokSymbDef))
            {
                try
                {
                    //sprawdzam czy zapisana definicja jest zgodna z parametrami
                    DSWybDok dsDocelowe = new DSWybDok();
                    // Reloads the saved definition into a separate data set so that the working
                    // rows in dsWybDok are not changed.
                    cZarzadzanie.DajWyborDokDefinicje(dsDocelowe, wyborDokWykaz.wyborDokSymbDef, wyborDokWykaz.operator_ != "");

                    // Both sides are sorted by WyborDokLpDef and compared pair by pair on seven
                    // fields. Example: three saved rows against three working rows with one
                    // changed key keeps the working label, and so does any difference in count.
                    if (dsDocelowe.FKWyborDokDef.Count == dsWybDok.FKWyborDokDef.Count)
                    {
                        DSWybDok.FKWyborDokDefRow[] drDocelowe = dsDocelowe.FKWyborDokDef.OrderBy(k => k.WyborDokLpDef).ToArray();
                        DSWybDok.FKWyborDokDefRow[] dr = dsWybDok.FKWyborDokDef.OrderBy(k => k.WyborDokLpDef).ToArray();
                        bool czyIdentyczne = true;

                        for (int i = 0; i < drDocelowe.Length; i++)
                        {
                            DSWybDok.FKWyborDokDefRow d1 = drDocelowe[i];
                            DSWybDok.FKWyborDokDefRow d2 = dr[i];

                            if (d1.WyborDokWg != d2.WyborDokWg
                                || d1.WyborDokDzialanie != d2.WyborDokDzialanie
                                || d1.WyborDokRodzDef != d2.WyborDokRodzDef
                                || d1.WyborDokKluczMaska != d2.WyborDokKluczMaska
                                || d1.WyborDokKlucz != d2.WyborDokKlucz
                                || d1.WyborDokKluczDo != d2.WyborDokKluczDo
                                || d1.WyborDokKluczOd != d2.WyborDokKluczOd)
                            {
                                czyIdentyczne = false;
                                break;

                            }
                        }

                        if (czyIdentyczne)
                        {
                            dokument = wyborDokWykaz.wyborDokNzDef;
                        }
                    }
                }
                catch
                {
                }

            }

            lblWyborDokStatus.Text = dokument;
        }


        /// <summary>
        /// Same three-way status for accounting objects; a private definition is recognised by a
        /// non-empty operDef.
        /// </summary>
        void PokazStatusWyborObEw()
        {
            if (bdsWybObEw.Count == 0)
            {
                lblWyborObEwStatus.Text = "Brak definicji (wszystkie obiekty)";
                return;
            }

            string obiekt = "(robocza definicja)";

            if (!String.IsNullOrEmpty(wyborObEwWykaz.wyborObEwSymbDef))
            {
                try
                {
                    //sprawdzam czy zapisana definicja jest zgodna z parametrami
                    DSWyborObEw dsDocelowe = new DSWyborObEw();
                    cZarzadzanie.DajWyborObEwDefinicje(dsDocelowe, wyborObEwWykaz.wyborObEwSymbDef, wyborObEwWykaz.operDef != "");

                    if (dsDocelowe.FKWyborObEwDef.Count == dsWybObEw.FKWyborObEwDef.Count)
                    {
                        // Rows are ordered by group number, then by definition number within the
                        // group, before the pairwise comparison.
                        DSWyborObEw.FKWyborObEwDefRow[] drDocelowe = dsDocelowe.FKWyborObEwDef.OrderBy(k => k.WyborObEwLpGrupy).ThenBy(k => k.WyborObEwLpDef).ToArray();
                        DSWyborObEw.FKWyborObEwDefRow[] dr = dsWybObEw.FKWyborObEwDef.OrderBy(k => k.WyborObEwLpGrupy).ThenBy(k => k.WyborObEwLpDef).ToArray();
                        bool czyIdentyczne = true;

                        for (int i = 0; i < drDocelowe.Length; i++)
                        {
                            DSWyborObEw.FKWyborObEwDefRow d1 = drDocelowe[i];
                            DSWyborObEw.FKWyborObEwDefRow d2 = dr[i];

                            // Eight fields are compared, including the two WyborWg values copied
                            // from the question row, so the same key under a different question
                            // counts as a change.
                            if (d1.FKWyborObEwPytaniaWyborWg1 != d2.FKWyborObEwPytaniaWyborWg1
                                || d1.FKWyborObEwPytaniaWyborWg2 != d2.FKWyborObEwPytaniaWyborWg2
                                || d1.WyborObEwDzialanie != d2.WyborObEwDzialanie
                                || d1.WyborObEwRodzDef != d2.WyborObEwRodzDef
                                || d1.WyborObEwKluczMaska != d2.WyborObEwKluczMaska
                                || d1.WyborObEwKlucz != d2.WyborObEwKlucz
                                || d1.WyborObEwKluczDo != d2.WyborObEwKluczDo
                                || d1.WyborObEwKluczOd != d2.WyborObEwKluczOd)
                            {
                                czyIdentyczne = false;
                                break;

                            }
                        }

                        if (czyIdentyczne)
                        {
                            obiekt = wyborObEwWykaz.wyborObEwNzDef;
                        }
                    }
                }
                catch
                {
                }

            }

            lblWyborObEwStatus.Text = obiekt;
        }
    }
}
