/*
 * Builds the parameter set of a turnover-and-balance report function from the function's stored
 * default values. The user can change the presentation template, the month of the period and the
 * account selection. Pokaż computes the statement through CntrlObrotySalda in three steps:
 * calculation, filtering, then aggregation by accounts. The result is kept in Dane and shown in
 * the grid. Drukuj passes the same parameters and Dane to RptObrotySalda and computes first if
 * nothing has been shown yet. Parameters are loaded in OnLoad, not in the constructor, so Pokaz
 * and Drukuj rely on the form having been shown. FrmObrotySaldaObiekty replaces only the
 * calculation step.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.PlanKont.ObrotySalda
{
    /// <summary>
    /// Zestawienie obrotów i sald funkcji raportu (FK-EWObroty-01, -K-02, -KD-03): wzorzec prezentacji (kolumny
    /// zestawienia), miesiąc okresu sprawozdawczego i wybór kont; parametry startowe to wartości domyślne funkcji.
    /// "Pokaż" nalicza zestawienie i pokazuje je w siatce obrotów i sald, "Drukuj" je drukuje.
    /// </summary>
    public class FrmObrotySalda : Form
    {
        protected readonly Uprawnienia upr;
        protected readonly CntrlObrotySalda cntrl;
        protected readonly XOkresy okres;
        protected readonly CntrlZarzadzanieRaportami cZarzadzanie;
        protected readonly KodOpis funkcja;
        /// <summary>
        /// Created in OnLoad and then overwritten field by field in Pokaz; the same object goes to
        /// the printout.
        /// </summary>
        protected ParametryRaportu parametry;
        private readonly ComboBox cmbWzorzecPrezentacji = new ComboBox { Name = "cmbWzorzecPrezentacji", DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly ComboBox cmbOkresMiesiac = new ComboBox { Name = "cmbOkresMiesiac", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        private readonly Button btnPokaz = new Button { Name = "btnPokaz", Text = "Pokaż" };
        private readonly Button btnDrukuj = new Button { Name = "btnDrukuj", Text = "Drukuj" };
        private readonly UcWyborKontPanel ucWyborKontPanel1 = new UcWyborKontPanel { Name = "ucWyborKontPanel1", Dock = DockStyle.Top, Height = 110 };
        private readonly UCGridObrotySalda grid = new UCGridObrotySalda { Name = "grid", Dock = DockStyle.Fill };

        public FrmObrotySalda(Uprawnienia upr, CntrlObrotySalda cntrl, string funkcjaKod, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            cZarzadzanie = new CntrlZarzadzanieRaportami(upr, okres);
            // Resolved from the function code once; OnLoad uses its code and description for the
            // title and the defaults.
            funkcja = cntrl.DajKodOpisFunkcji(funkcjaKod);
            Text = "Obroty i salda";
            Size = new Size(1000, 640);
            FlowLayoutPanel pnlParametry = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            pnlParametry.Controls.Add(new Label { Text = "Wzorzec", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            pnlParametry.Controls.Add(cmbWzorzecPrezentacji);
            pnlParametry.Controls.Add(new Label { Text = "Miesiąc", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            pnlParametry.Controls.Add(cmbOkresMiesiac);
            pnlParametry.Controls.Add(btnPokaz);
            pnlParametry.Controls.Add(btnDrukuj);
            btnPokaz.Click += (s, e) => Pokaz();
            btnDrukuj.Click += (s, e) => Drukuj();
            Controls.Add(grid);
            Controls.Add(ucWyborKontPanel1);
            Controls.Add(pnlParametry);
            grid.Init(upr, okres);
            ucWyborKontPanel1.Init(upr, okres);
            // Gives the selection panel the function code as its definition symbol.
            ucWyborKontPanel1.WyborKontSymbDef = funkcjaKod;
        }

        /// <summary>Zestawienie ostatnio pokazane (po filtrach i agregacji).</summary>
        public KontaDoZestObrotySalda[] Dane { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = funkcja.Kod + " " + funkcja.Opis + " (" + okres.dataOd.ToShortDateString() + " - " + okres.dataDo.ToShortDateString() + ")";
            // The function's stored default values are turned into report parameters;
            // FunkcjaSymbol is then set explicitly to this function.
            parametry = cZarzadzanie.DajParametryRaportu(cZarzadzanie.DajWartosciDomyslneOper(funkcja.Kod));
            parametry.FunkcjaSymbol = funkcja.Kod;
            KodOpis[] wzorce = cZarzadzanie.DajWzorceWydrukowDlaFunkcji(funkcja.Kod, true);
            cmbWzorzecPrezentacji.DisplayMember = "KodIOpis";
            cmbWzorzecPrezentacji.Items.AddRange(wzorce);
            // Template list codes carry "P|" for private and "G|" otherwise, followed by the
            // template code. This key matches the default template in the list, falling back to
            // the first template, or to none when the list is empty.
            string wzorzec = (parametry.WzorzecPrezentacjiPrywatny ? "P|" : "G|") + parametry.WzorzecPrezentacji;
            cmbWzorzecPrezentacji.SelectedItem = wzorce.FirstOrDefault(w => w.Kod == wzorzec) ?? wzorce.FirstOrDefault();
            // Adds every month from the period's start to its end; for example, a January–December
            // period gives 12 entries.
            for (RokMiesiac m = new RokMiesiac(okres.dataOd); m <= new RokMiesiac(okres.dataDo); m = m.DodajMiesiace(1))
                cmbOkresMiesiac.Items.Add(m);
            // The stored month is used only when it lies within this period; otherwise the
            // period's last month is selected. The cast to object lets both branches share one
            // type.
            cmbOkresMiesiac.SelectedItem = parametry.OkresMc.HasValue && cmbOkresMiesiac.Items.Contains(parametry.OkresMc.Value)
                ? (object)parametry.OkresMc.Value : new RokMiesiac(okres.dataDo);
            // Applied only when the defaults select accounts by a saved definition; otherwise the
            // panel keeps its own state.
            if (parametry.WyborKontMetoda == WyborKontMetodaEnum.WgDefinicji)
                ucWyborKontPanel1.ZastosujWyborKont(parametry.WyborKontSymbol, parametry.WyborKontSymbolPrywatny);
        }

        /// <summary>Naliczenie kwot zestawienia wg parametrów.</summary>
        protected virtual KontaDoZestObrotySalda[] Nalicz()
        {
            // Overridden by FrmObrotySaldaObiekty; filtering and aggregation in Pokaz stay the
            // same for both.
            return cntrl.NaliczKwotyZestObrotySalda(okres.okresO, parametry);
        }

        /// <summary>Wydruk zestawienia wg wzorca prezentacji (RptObrotySalda); zestawienie jeszcze niepokazane najpierw się nalicza.</summary>
        private void Drukuj()
        {
            try
            {
                Wydruk.RptObrotySalda wydruk = new Wydruk.RptObrotySalda(upr, cntrl, okres);
                // Cancelling the parameter window ends without computing or printing.
                if (!wydruk.PokazWyborParametrow(parametry.FunkcjaSymbol, this))
                    return;
                // If Pokaz fails, Dane stays null and is passed to the printout as it is.
                if (Dane == null)
                    Pokaz();
                wydruk.PokazWydruk(parametry, Dane, grid.PrezentacjaKont, this);
            }
            catch (Exception exc)
            {
                Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji wydruku.", "Wydruk", this, exc);
            }
        }

        private void Pokaz()
        {
            KodOpis wzorzec = cmbWzorzecPrezentacji.SelectedItem as KodOpis;
            if (wzorzec == null || cmbOkresMiesiac.SelectedItem == null)
                return;
            // Substring(2) strips the "P|" or "G|" prefix and StartsWith restores the private
            // flag, reversing the key built in OnLoad.
            parametry.WzorzecPrezentacji = wzorzec.Kod.Substring(2);
            parametry.WzorzecPrezentacjiPrywatny = wzorzec.Kod.StartsWith("P");
            // The statement is always one month of the report period, whatever period kind the
            // defaults held.
            parametry.OkresRaportu = OkresRaportuEnum.DlaRaportu;
            parametry.OkresRodzaj = OkresRodzajEnum.Miesiac;
            parametry.OkresMc = (RokMiesiac)cmbOkresMiesiac.SelectedItem;
            // Rows deleted in the panel's table are skipped; the remaining ones are converted into
            // definitions.
            parametry.WyborKontWprowadzanyDefinicja = ucWyborKontPanel1.WybraneKonta.FKWyborKontDef
                .Where(r => r.RowState != System.Data.DataRowState.Deleted).Select(r => FKWyborKontDef.DataRow2FKWyborKontDef(r)).ToArray();
            try
            {
                KontaDoZestObrotySalda[] dane = Nalicz();
                KontaDoZestObrotySalda[] przefiltrowane = cntrl.FiltrujDaneDoZostawienia(okres.okresO, parametry, dane);
                // Dane and the grid change only when all three steps succeed; on an exception both
                // keep their previous content.
                Dane = cntrl.AgregujDaneDoZestawieniaWgKont(parametry, przefiltrowane, true);
                grid.UstawDane(parametry, Dane);
            }
            catch (Exception exc)
            {
                Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", Text, exc);
            }
        }
    }

    /// <summary>Zestawienie obrotów i sald wg obiektów ewidencyjnych (FK-EWObrotyOB-01).</summary>
    public class FrmObrotySaldaObiekty : FrmObrotySalda
    {
        public FrmObrotySaldaObiekty(Uprawnienia upr, CntrlObrotySalda cntrl, string funkcjaKod, XOkresy okres)
            : base(upr, cntrl, funkcjaKod, okres)
        {
        }

        protected override KontaDoZestObrotySalda[] Nalicz()
        {
            return cntrl.NaliczKwotyZestObrotySaldaObiekty(okres.okresO, parametry);
        }
    }
}
