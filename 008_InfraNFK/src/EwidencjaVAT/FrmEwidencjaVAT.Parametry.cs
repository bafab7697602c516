/*
 * Holds the parameter state of the VAT register report and rebuilds it on each change. The raw
 * function parameters in parametryTab are turned into a ParametryEwVAT object by the
 * report-management controller. Per-tab arrays, indexed 0 to 2 like the register tabs, keep the
 * applied sort order, extra sums and sums-only flag, and these are written into every rebuilt
 * object. Each change goes through UstawParametr or UstawParametry, which rebuild the parameters,
 * apply saved document-selection and sort definitions, and refresh the panel, status and grid. A
 * blocking flag makes changes do nothing until parameters exist and a tab has been shown.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Typy;
using Infra.XInfra;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK.EwidencjaVAT
{
    /// <summary>
    /// Ewidencja VAT funkcji raportowej: rejestry VAT (faktury, rejestry, rodzaje rejestrów) i sumy zbiorcze
    /// wg parametrów funkcji zapisanych dla operatora
    /// </summary>
    public partial class FrmEwidencjaVAT
    {
        Uprawnienia upr;
        KodOpis funkcja;
        XOkresy okres;
        CntrlEwidencjaVAT cntrl;
        CntrlZarzadzanieRaportami cZarzadzanie;

        ParametryEwVAT parametry;
        /// <summary>
        /// Raw parameter array that is the source for parametry; UstawParametry replaces it as a
        /// whole only after a rebuild finishes.
        /// </summary>
        FKWartDomyslnePar[] parametryTab;

        FKWyborDokWyk wyborDokWykaz;
        /// <summary>Zastosowana definicja wyboru dokumentów: "P|symbol" (operatora) albo "G|symbol"</summary>
        string zastosowanyWyborDok;

        /// <summary>
        /// Zmiany parametrów nie działają, dopóki Load nie wypełni list (wzorce, okresy, operacje): wybory list ustawiane
        /// przy wczytywaniu nie zmieniają parametrów funkcji. Zdejmuje ją pierwsze pokazanie danych zakładki.
        /// </summary>
        bool blokadaZmianyParametrow = true;
        bool blokadaZmianyWzorzecDziennikaCmb = false;
        bool blokadaZmianyOkresu = false;
        bool gridPokazany = false;

        Color[] koloryZakladek = new Color[3];

        /// <summary>Wg zakładek rejestrów: 0 - faktury, 1 - rejestry, 2 - rodzaje rejestrów</summary>
        bool[] uporzadkowanieSprawozdawcze = new bool[] { true, true, true };
        /// <summary>
        /// These per-tab arrays share the tab index from ucEwidencjaVAT.DajIndexZakladki, so they
        /// must keep the same length as uporzadkowanieSprawozdawcze.
        /// </summary>
        XRaportySort[] zastosowanaDefinicjaUporzadkownia = new XRaportySort[] { null, null, null };
        string[] zastosowaneUporzadkowanieDefinicja = new string[3];
        string[] zastosowaneUporzadkowanieOpis = new string[3];
        string[][] zastosowaneDodatkoweSumy = new string[][] { null, null, null };
        bool[] zastosowaneTylkoSumy = new bool[] { false, false, false };
        StatusVATEnum[] wybraneStatusyVAT = new StatusVATEnum[0];
        string wybranyStatusOperacjiKod = string.Empty;

        public FrmEwidencjaVAT(Uprawnienia upr, KodOpis funkcja, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            // okno pokazuje się dopiero po wczytaniu danych (Load)
            this.Opacity = 0;
            this.upr = upr;
            this.funkcja = funkcja;
            cntrl = new CntrlEwidencjaVAT(upr, okres);
            cZarzadzanie = new CntrlZarzadzanieRaportami(upr, okres);

            // ZastosujWyborDok writes to FKWyborDokWyk[0], so the row added below must exist
            // before any selection definition is applied.
            wyborDokWykaz = new FKWyborDokWyk(okres.okresO, upr.Login, "", "Wybór dokumentów", "Wybór dokumentów", "", false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            dsWybDok.FKWyborDokWyk.AddFKWyborDokWykRow((short)okres.okresO, upr.Login, funkcja.Kod, funkcja.Opis, "", "", false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);

            // Tab colours follow the same 0-2 tab order and fall back to the basic panel's
            // background when no colour is set.
            koloryZakladek[0] = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "40KolRozrK", pnlParametryPodstawowe.BackColor);
            koloryZakladek[1] = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "45KolRozrK", pnlParametryPodstawowe.BackColor);
            koloryZakladek[2] = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "50KolRozrK", pnlParametryPodstawowe.BackColor);

            cmbRodzajRejestru.Items.AddRange(new object[] { RejestrSZEnum.RejestrSprzedazy, RejestrSZEnum.RejestrZakupu });
            cmbStatusDokumentow.DataSource = new BindingSource(new ObjectBindingList<StatusDokumentowEnum>(new[] {
                StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZbilansowanyNiezatwierdzony, StatusDokumentowEnum.Niezbilansowany }), null);
            cmbOkresRodzaj.Items.AddRange(new object[] { OkresVATRodzajEnum.OkresObrachunkowy, OkresVATRodzajEnum.OkresPodatkowy, OkresVATRodzajEnum.BezWyboruOkresu });
            cmbOkresOkres.Items.AddRange(new object[] { OkresVATOkresEnum.Miesiac, OkresVATOkresEnum.Kwartal });

            ucEwidencjaVAT.Init(upr, okres);
        }

        private string RodzajEwVAT
        {
            get { return ucEwidencjaVAT.RodzajEwVAT; }
        }

        /// <summary>Zakładka rejestrów (nie sum zbiorczych)</summary>
        private bool CzyEwidencja
        {
            get { return !string.IsNullOrEmpty(RodzajEwVAT); }
        }

        /// <summary>
        /// The block is lifted only once parametryTab has been loaded, so showing a tab earlier
        /// still leaves parameter changes ignored.
        /// </summary>
        private void UstawWyborParametrowDlaZakladki()
        {
            if (parametryTab != null)
                blokadaZmianyParametrow = false;
            pnlDodatkoweUporzadkowanie.Visible = CzyEwidencja;
            pnlFakturyDoParagonu.Visible = CzyEwidencja;
            // The bounds check skips the colour for a tab index past the three register colours.
            if (CzyEwidencja && ucEwidencjaVAT.AktywnaZakladkaIndex < koloryZakladek.Length)
                pnlDodatkoweUporzadkowanie.BackColor = koloryZakladek[ucEwidencjaVAT.AktywnaZakladkaIndex];
        }

        /// <summary>Warianty wydruku dla wybranego rodzaju okresu</summary>
        private void PrzygotujCmbWariantWydruku()
        {
            // The list is cleared first, so a null or unknown period kind leaves no stale
            // variants.
            cmbWariantRaportu.Items.Clear();
            if (cmbOkresRodzaj.SelectedItem == null)
                return;
            switch ((OkresVATRodzajEnum)cmbOkresRodzaj.SelectedItem)
            {
                case OkresVATRodzajEnum.OkresObrachunkowy:
                    cmbWariantRaportu.Items.AddRange(new object[] { WariantWydrukuVATEnum.ObrachunkowyWszystkie,
                        WariantWydrukuVATEnum.ObrachunkowyWszystkieInneMiesiace, WariantWydrukuVATEnum.ObrachunkowyWybranyStatusVAT });
                    break;
                case OkresVATRodzajEnum.OkresPodatkowy:
                    cmbWariantRaportu.Items.AddRange(new object[] { WariantWydrukuVATEnum.PodatkowyWszystkie,
                        WariantWydrukuVATEnum.PodatkowyWszystkieInneOkresy, WariantWydrukuVATEnum.PodatkowyWybranyStatusVAT });
                    break;
                case OkresVATRodzajEnum.BezWyboruOkresu:
                    cmbWariantRaportu.Items.Add(WariantWydrukuVATEnum.BezOkresuWybranyStatusVAT);
                    break;
            }
        }

        /// <summary>Statusy VAT do wyboru: tylko w wariantach z wybranym statusem VAT</summary>
        private void PrzygotujCmbWyborStatusVAT()
        {
            // Only the three "selected VAT status" variants enable the list, and a missing
            // parametry counts as none.
            bool zeStatusem = parametry != null && (parametry.WariantWydruku == WariantWydrukuVATEnum.ObrachunkowyWybranyStatusVAT ||
                parametry.WariantWydruku == WariantWydrukuVATEnum.PodatkowyWybranyStatusVAT || parametry.WariantWydruku == WariantWydrukuVATEnum.BezOkresuWybranyStatusVAT);
            // An existing data source is kept, so the user's chosen status survives a switch
            // between two status variants.
            if (!zeStatusem)
                cmbWyborStatusVAT.DataSource = null;
            else if (cmbWyborStatusVAT.DataSource == null)
                cmbWyborStatusVAT.DataSource = new BindingSource(new ObjectBindingList<StatusVATEnum>((StatusVATEnum[])Enum.GetValues(typeof(StatusVATEnum))), null);
            cmbWyborStatusVAT.Enabled = zeStatusem;
        }

        private int ZnajdzIndexParametru(string symbolParametru)
        {
            // Returns -1 when no parameters are loaded yet, which makes UstawParametr append.
            return parametryTab == null ? -1 : parametryTab.FirstIndexOf(p => p.wDomSymbPar == symbolParametru);
        }

        /// <summary>
        /// Zastępuje parametr o tym samym symbolu (albo dopisuje) i stosuje nowy zestaw parametrów
        /// </summary>
        private void UstawParametr(FKWartDomyslnePar parametr, bool tylkoZmianaUporzadkowaniaLubSumy = false, bool tylkoZmianaFiltraObrotowISald = false)
        {
            int index = ZnajdzIndexParametru(parametr.wDomSymbPar);
            // Works on a copy of the array, so the current parametryTab keeps its slots until the
            // rebuild commits. For example, with symbols [A, B], setting B replaces slot 1, while
            // setting C appends to make three.
            FKWartDomyslnePar[] noweParametryTab = (parametryTab ?? new FKWartDomyslnePar[0]).ToArray();
            if (index >= 0)
                noweParametryTab[index] = parametr;
            else
                noweParametryTab = noweParametryTab.Concat(new[] { parametr }).ToArray();
            UstawParametry(noweParametryTab, tylkoZmianaUporzadkowaniaLubSumy, tylkoZmianaFiltraObrotowISald);
        }

        /// <summary>
        /// Tworzy parametry ewidencji z parametrów funkcji: wybór dokumentów i uporządkowanie wg definicji stosuje
        /// i dalej trzyma jako wprowadzone; dodatkowe sumy, faktury do paragonów, potem panel parametrów i siatka
        /// </summary>
        private void UstawParametry(FKWartDomyslnePar[] noweParametryTab, bool tylkoZmianaUporzadkowaniaLubSumy = false, bool tylkoZmianaFiltraObrotowISald = false)
        {
            // Guards against re-entry: any call made while a rebuild runs returns at once, and
            // finally clears the flag even when the controller throws.
            if (blokadaZmianyParametrow)
                return;
            blokadaZmianyParametrow = true;
            try
            {
                ParametryEwVAT noweParametry = cZarzadzanie.DajParametryEwVAT(noweParametryTab);
                parametry = noweParametry;
                if (noweParametry.WyborDokMetoda == WyborDokumentowMetodaEnum.WgDefinicji)
                {
                    ZastosujWyborDok(noweParametry.WyborDokSymbol, noweParametry.WyborDokSymbolPrywatny);
                    // After a saved selection definition is applied, parameter 320VAT01 is
                    // switched to the entered method and the object is rebuilt, so the definition
                    // is not loaded again later. First requires that symbol to be present in the
                    // array.
                    noweParametryTab.First(p => p.wDomSymbPar == "320VAT01").wDomWartPar = WyborDokumentowMetodaEnumRozszerzenia.DajKod(WyborDokumentowMetodaEnum.Wprowadzany);
                    noweParametry = cZarzadzanie.DajParametryEwVAT(noweParametryTab);
                    parametry = noweParametry;
                }
                // Register kinds with no tab, or with a tab past index 2, are skipped.
                foreach (var r in cZarzadzanie.DajRodzajeEwVAT())
                {
                    int indexZakladki = ucEwidencjaVAT.DajIndexZakladki(r.Kod);
                    if (indexZakladki < 0 || indexZakladki >= uporzadkowanieSprawozdawcze.Length)
                        continue;
                    // The reporting order flag takes precedence over any saved sort definition for
                    // that tab.
                    if (uporzadkowanieSprawozdawcze[indexZakladki])
                    {
                        ZastosujUporzadkowanie(cntrl.DajUporzadkowanieSprawozdawcze(r.Kod, parametry.WariantWydruku), r.Kod);
                    }
                    else if (noweParametry.DajUporzadkowanieMetoda(r.Kod) == UporzadkowanieMetodaEnum.WgDefinicji)
                    {
                        ZastosujUporzadkowanie(noweParametry.DajUporzadkowanieSymbol(r.Kod), noweParametry.DajUporzadkowanieSymbolPrywatny(r.Kod), r.Kod);
                        // As with document selection, the tab's sort parameter becomes the entered
                        // method after its definition is applied. Only noweParametry is rebuilt
                        // here, and parametry is updated at the end.
                        noweParametryTab.First(p => p.wDomSymbPar == cZarzadzanie.DajSymbolParametruUporzadkowanieEwVAT(r.Kod)).wDomWartPar =
                            UporzadkowanieMetodaEnumRozszerzenia.DajKod(UporzadkowanieMetodaEnum.Wprowadzany);
                        noweParametry = cZarzadzanie.DajParametryEwVAT(noweParametryTab);
                    }
                    // Extra sums and the sums-only flag live in the form's arrays, so they are
                    // written into each freshly built object.
                    noweParametry.UstawDodatkoweSumyNrKolumn(r.Kod, zastosowaneDodatkoweSumy[indexZakladki]);
                    noweParametry.UstawPokazTylkoSumy(r.Kod, zastosowaneTylkoSumy[indexZakladki]);
                }
                noweParametry.FakturyDoParagonu = rbPokazTylkoFP.Checked ? FakturyDoParagonuEnum.TylkoFakturyDoParagonu : FakturyDoParagonuEnum.NieUwzgledniaj;
                // Array and object are committed together only after every tab was processed.
                parametryTab = noweParametryTab;
                parametry = noweParametry;

                OdswiezPanelParametrow();
                chkSumyZbiorcze.Checked = parametry.PrezentacjaSumZbiorczych;
                PokazStatusWyborDokumentow();
                OdswiezGrid(false);
            }
            finally
            {
                blokadaZmianyParametrow = false;
            }
        }

        private void ZastosujWyborDok(string wyborDokKod)
        {
            // Expects "P|symbol" for a private definition or "G|symbol" otherwise. For example,
            // "P|ABC" gives symbol ABC and private true. Text without '|' makes czesci[1] throw.
            string[] czesci = wyborDokKod.Split('|');
            ZastosujWyborDok(czesci[1], czesci[0] == "P");
        }

        private void ZastosujWyborDok(string wyborDokSymbol, bool symbolPrywatny)
        {
            // The code is recorded before loading, so it stays set even if loading fails.
            zastosowanyWyborDok = (symbolPrywatny ? "P" : "G") + "|" + wyborDokSymbol;
            // Old definitions are cleared first, so a failed load leaves the table empty rather
            // than stale.
            dsWybDok.FKWyborDokDef.Clear();
            try
            {
                cZarzadzanie.DajWyborDokDefinicje(dsWybDok, wyborDokSymbol, symbolPrywatny);
                wyborDokWykaz = cZarzadzanie.DajWybDokWykaz(wyborDokSymbol, symbolPrywatny);
                dsWybDok.FKWyborDokWyk[0].WyborDokWgJakie = wyborDokWykaz.wyborDokWgJakie;
            }
            catch { }
            // The status display is refreshed whether or not the load succeeded.
            PokazStatusWyborDokumentow();
        }

        private void ZastosujUporzadkowanie(int lpUporzadkowania, bool symbolPrywatny, string rodzajEwVAT)
        {
            // Sort definitions are keyed by function code and register kind joined with "/".
            XRaportySort uporzadkowanieDefinicja = cZarzadzanie.DajUporzadkowanie(funkcja.Kod + "/" + rodzajEwVAT, lpUporzadkowania, symbolPrywatny);
            // A missing definition falls back to an empty sort string for that tab.
            if (uporzadkowanieDefinicja == null)
            {
                ZastosujUporzadkowanie(string.Empty, rodzajEwVAT);
                return;
            }
            string sortString = uporzadkowanieDefinicja.keySortZlozony;
            // When the check returns true, only the definition, its sort string and its
            // presentation are recorded. Otherwise the adjusted string is applied to the columns
            // through the plain overload, which drops the definition.
            if (cntrl.SprawdzIPoprawSortStringWgWzorcaPrezentacji(parametry, rodzajEwVAT, ref sortString))
            {
                int indexZakladki = ucEwidencjaVAT.DajIndexZakladki(rodzajEwVAT);
                zastosowaneUporzadkowanieDefinicja[indexZakladki] = sortString;
                zastosowaneUporzadkowanieOpis[indexZakladki] = uporzadkowanieDefinicja.keyPrezentacja;
                zastosowanaDefinicjaUporzadkownia[indexZakladki] = uporzadkowanieDefinicja;
            }
            else
            {
                ZastosujUporzadkowanie(sortString, rodzajEwVAT);
            }
        }

        private void ZastosujUporzadkowanie(string sortString, string rodzajEwVAT)
        {
            int indexZakladki = ucEwidencjaVAT.DajIndexZakladki(rodzajEwVAT);
            // The check runs again here, so strings from any caller are adjusted to the
            // presentation pattern before they are applied to the columns.
            cntrl.SprawdzIPoprawSortStringWgWzorcaPrezentacji(parametry, rodzajEwVAT, ref sortString);
            KolumnaSortowania[] kolumny = DajKolumnyDoSortowania(rodzajEwVAT);
            SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(sortString, kolumny);
            zastosowaneUporzadkowanieDefinicja[indexZakladki] = sortString;
            zastosowaneUporzadkowanieOpis[indexZakladki] = SortZlozonyNarzedzia.DajSortStringPrezentacja(kolumny);
            // A null entry marks that the tab's order did not come from a saved definition.
            zastosowanaDefinicjaUporzadkownia[indexZakladki] = null;
        }

        private void ZastosujDodatkoweSumy(string[] kolumnySum)
        {
            // The sums are stored under the active tab and then reapplied through a full rebuild
            // of the current parameters.
            zastosowaneDodatkoweSumy[ucEwidencjaVAT.AktywnaZakladkaIndex] = kolumnySum;
            UstawParametry(parametryTab, true);
        }

        private void ZastosujTylkoSumy(bool tylkoSumy)
        {
            zastosowaneTylkoSumy[ucEwidencjaVAT.AktywnaZakladkaIndex] = tylkoSumy;
            // Keeps the checkbox in line with the stored flag before the rebuild.
            chkTylkoSumy.Checked = tylkoSumy;
            UstawParametry(parametryTab, true);
        }

        private bool ArrayEquals<T>(T[] a1, T[] a2)
        {
            // Null and empty arrays count as equal, so null vs [] gives true and null vs [x] gives
            // false. Otherwise the arrays are compared element by element.
            if (a1 == null || a2 == null)
                return (a1 == null || a1.Length == 0) && (a2 == null || a2.Length == 0);
            return a1.SequenceEqual(a2);
        }
    }
}
