/*
 * Lists one kind of saved report definition (print templates, selection templates, object or
 * document choices, sort sets) so a user can pick one or delete it. Every row is identified by a
 * code: a two-character owner prefix, "P|" for the operator's own or "G|" for shared, followed by
 * a type-specific key. The generic base builds the rows and turns a chosen code back into an
 * object through five abstract hooks, which each subclass implements against its own data class.
 * The "Oper" variants are built with both owner sets shown, and the others with a single owner.
 * Listing, selection and deletion all depend on that code layout, so DajKody and DajKod must
 * produce the same keys.
 */
using System;
using System.Data;
using System.Linq;
using Infra.Bezpieczenstwo;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Wykaz zapisanych definicji jednego rodzaju (wzorców wydruków, wzorców selekcji, wyborów, uporządkowań).
    /// Okno "…Oper" pokazuje definicje operatora i wspólne razem; pozostałe tylko jednego właściciela
    /// (daneOperatora: zalogowanego operatora, inaczej wspólne) i gdy wolno obsługiwać, pozwalają je usuwać.
    /// Kod wiersza to "P|…" (operatora) albo "G|…" (wspólna).
    /// </summary>
    public abstract class FrmDefinicjeRaportu<T> : FrmWyborDefinicji where T : class
    {
        /// <summary>
        /// Subclasses use this to fetch sort tables and to run every delete.
        /// </summary>
        protected readonly CntrlZarzadzanieRaportami cntrl;
        protected readonly Uprawnienia upr;
        protected readonly XOkresy okres;
        /// <summary>
        /// Chooses the owner of a single-set list: true lists the logged-in operator's definitions
        /// under "P|", false lists shared ones under "G|". Listing ignores it when obaZbiory is
        /// true.
        /// </summary>
        private readonly bool daneOperatora;
        /// <summary>
        /// True makes DajPozycje fetch both the operator's and the shared definitions. Every "Oper"
        /// subclass passes true.
        /// </summary>
        private readonly bool obaZbiory;

        protected FrmDefinicjeRaportu(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, bool obaZbiory, XOkresy okres, string tytul)
        {
            this.cntrl = cntrl;
            this.upr = upr;
            this.daneOperatora = daneOperatora;
            this.obaZbiory = obaZbiory;
            this.okres = okres;
            this.Text = tytul;
        }

        /// <summary>Definicje właściciela (login albo pusty: wspólne) jako kod i opis.</summary>
        protected abstract KodOpis[] DajKody(string oper);
        /// <summary>
        /// Receives the key with the owner prefix already removed, plus the login or an empty
        /// string for shared. It may return null, in which case Usun deletes nothing and Wybrany
        /// yields null.
        /// </summary>
        protected abstract T DajObiekt(string kod, string oper);
        /// <summary>
        /// Must return exactly the key DajKody lists for this object, or setting Wybrany points at
        /// a code no row has.
        /// </summary>
        protected abstract string DajKod(T obiekt);
        /// <summary>
        /// An empty or null result marks the object as shared, so Wybrany's setter gives it the
        /// "G|" prefix.
        /// </summary>
        protected abstract string DajOperatora(T obiekt);
        protected abstract void UsunObiekt(T obiekt);

        /// <summary>
        /// Builds the rows the base form shows. DajKody is called with the login for the operator's
        /// set and with an empty string for the shared set.
        /// </summary>
        protected override KodOpis[] DajPozycje()
        {
            // Both sets are handed to Polacz as returned by DajKody; only the single-set path
            // below adds the prefix itself.
            if (obaZbiory)
                return Polacz(DajKody(upr.Login), DajKody(string.Empty));
            // Example: daneOperatora true and a definition keyed "ABC" gives the row code "P|ABC".
            string prefiks = daneOperatora ? "P|" : "G|";
            return DajKody(daneOperatora ? upr.Login : string.Empty).Select(k => new KodOpis(prefiks + k.Kod, k.Opis)).ToArray();
        }

        protected T Wybrany
        {
            get
            {
                // WybranyKod is the base form's current row code, null when nothing is selected.
                string kod = WybranyKod;
                if (kod == null)
                    return null;
                // Decodes a row code. "P|FUN|3" becomes key "FUN|3" looked up for the login, and
                // "G|ABC" becomes key "ABC" looked up as shared. Any code that does not start with
                // "P" is treated as shared.
                return DajObiekt(kod.Substring(2), kod.StartsWith("P") ? upr.Login : string.Empty);
            }
            set
            {
                // The inverse of the getter: it rebuilds the prefixed code from the object's owner
                // and key so the base form can select the row. Null clears the selection.
                WybranyKod = value == null ? null : (string.IsNullOrEmpty(DajOperatora(value)) ? "G|" : "P|") + DajKod(value);
            }
        }

        protected override void Usun(string kod)
        {
            // Uses the same decoding as Wybrany so the object removed matches the row code. A code
            // whose object is no longer found is skipped silently.
            T obiekt = DajObiekt(kod.Substring(2), kod.StartsWith("P") ? upr.Login : string.Empty);
            if (obiekt != null)
                UsunObiekt(obiekt);
        }

        /// <summary>
        /// Turns a table into rows: the code column becomes Kod and the name column becomes Opis,
        /// with a null name shown as an empty description.
        /// </summary>
        protected static KodOpis[] Kody(DataTable dt, string kolumnaKodu, string kolumnaNazwy)
        {
            return dt.Rows.Cast<DataRow>()
                .Select(r => new KodOpis(r[kolumnaKodu].ToString(), r.IsNull(kolumnaNazwy) ? "" : r[kolumnaNazwy].ToString())).ToArray();
        }

        /// <summary>"a|b" rozdzielone na dwie części.</summary>
        protected static string[] Czesci(string kod)
        {
            // The code must contain '|'. Without it IndexOf returns -1 and Substring throws
            // ArgumentOutOfRangeException.
            int i = kod.IndexOf('|');
            // The split is at the first '|' only: "FUN|3" gives ["FUN", "3"], and "a|b|c" gives
            // ["a", "b|c"].
            return new[] { kod.Substring(0, i), kod.Substring(i + 1) };
        }
    }

    /// <summary>Zestawy uporządkowania raportów (XRaportySort) funkcji; kod "funkcja|lp".</summary>
    public abstract class FrmUporzadkowanieRaportu : FrmDefinicjeRaportu<XRaportySort>
    {
        protected FrmUporzadkowanieRaportu(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, bool obaZbiory, XOkresy okres, string tytul)
            : base(cntrl, upr, daneOperatora, obaZbiory, okres, tytul)
        {
        }

        /// <summary>Symbol funkcji raportu, której zestawy są pokazywane (pusty: wszystkich).</summary>
        public string Funkcja { get; set; }

        public XRaportySort WybraneUporzadkowanie
        {
            get { return Wybrany; }
            set { Wybrany = value; }
        }

        /// <summary>Tabela XRaportySort zestawów operatora (albo wspólnych).</summary>
        protected abstract DataTable DajSorty(bool operatora);

        /// <summary>
        /// A non-empty oper means the operator's sort sets and an empty one means shared; DajSorty
        /// only receives that flag. PozycjeUporzadkowan then turns the table into rows.
        /// </summary>
        protected override KodOpis[] DajKody(string oper)
        {
            return PozycjeUporzadkowan(DajSorty(!string.IsNullOrEmpty(oper)));
        }

        protected override XRaportySort DajObiekt(string kod, string oper)
        {
            // The key is "funkcja|lp". For "FUN|3", c[0] "FUN" is the function symbol and c[1] "3"
            // is parsed to the set number 3.
            string[] c = Czesci(kod);
            // int.Parse throws FormatException if the part after '|' is not a whole number.
            return XRaportySort.DajObiekt(okres.okresO, c[0], int.Parse(c[1]), oper);
        }

        protected override string DajKod(XRaportySort obiekt)
        {
            // Produces the "funkcja|lp" key that DajObiekt splits, so a selection round-trips:
            // function "FUN" with set 3 gives "FUN|3".
            return obiekt.wDomSymbFun + "|" + obiekt.lpZestawu;
        }

        protected override string DajOperatora(XRaportySort obiekt)
        {
            return obiekt.operator_;
        }
    }

    public class FrmWzorceWydrukow : FrmDefinicjeRaportu<FKObrotySaldaWzorce>
    {
        /// <summary>
        /// Restricts listed templates to one report target and is passed to every listing query.
        /// </summary>
        private readonly RaportDlaEnum raportDla;

        /// <summary>
        /// The public entry point always shows a single owner's set. The two-set form is reserved
        /// for FrmWzorceWydrukowOper.
        /// </summary>
        public FrmWzorceWydrukow(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, RaportDlaEnum raportDla, XOkresy okres)
            : this(cntrl, upr, daneOperatora, false, raportDla, okres)
        {
        }

        protected FrmWzorceWydrukow(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, bool obaZbiory, RaportDlaEnum raportDla, XOkresy okres)
            : base(cntrl, upr, daneOperatora, obaZbiory, okres, "Wzorce wydruków obrotów i sald")
        {
            this.raportDla = raportDla;
        }

        public FKObrotySaldaWzorce WybranyWzorzecWydruku
        {
            get { return Wybrany; }
            set { Wybrany = value; }
        }

        protected override KodOpis[] DajKody(string oper)
        {
            // The query fills a fresh DataSet, and only its "FKObrotySaldaWzorce" table is read.
            // Symbol and name become the row code and description.
            DataSet ds = new DataSet();
            FKObrotySaldaWzorce.DajWszystkoOkresO(okres.okresO, oper, raportDla, ds);
            return Kody(ds.Tables["FKObrotySaldaWzorce"], "WzrObrSaldaSymb", "WzrObrSaldaNz");
        }

        /// <summary>
        /// Lookup is by the template symbol alone within the current period and owner.
        /// </summary>
        protected override FKObrotySaldaWzorce DajObiekt(string kod, string oper) { return FKObrotySaldaWzorce.DajObiekt(okres.okresO, oper, kod); }
        protected override string DajKod(FKObrotySaldaWzorce obiekt) { return obiekt.wzrObrSaldaSymb; }
        protected override string DajOperatora(FKObrotySaldaWzorce obiekt) { return obiekt.operator_; }
        protected override void UsunObiekt(FKObrotySaldaWzorce obiekt) { cntrl.UsunWzorzecWydrukow(obiekt); }
    }

    public class FrmWzorceWydrukowOper : FrmWzorceWydrukow
    {
        /// <summary>
        /// Fixes daneOperatora and obaZbiory to true, so the operator's and shared templates appear
        /// together.
        /// </summary>
        public FrmWzorceWydrukowOper(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, RaportDlaEnum raportDla, XOkresy okres)
            : base(cntrl, upr, true, true, raportDla, okres)
        {
        }

        public FKObrotySaldaWzorce WybranyWzorzec
        {
            get { return WybranyWzorzecWydruku; }
            set { WybranyWzorzecWydruku = value; }
        }
    }

    public class FrmWzorceSelekcji : FrmDefinicjeRaportu<FKObrotySaldaSelekcjaWyk>
    {
        public FrmWzorceSelekcji(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, XOkresy okres)
            : this(cntrl, upr, daneOperatora, false, okres)
        {
        }

        protected FrmWzorceSelekcji(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, bool obaZbiory, XOkresy okres)
            : base(cntrl, upr, daneOperatora, obaZbiory, okres, "Wzorce selekcji")
        {
        }

        /// <summary>Symbol funkcji raportu, której wzorce są pokazywane.</summary>
        public string Funkcja { get; set; }

        public FKObrotySaldaSelekcjaWyk WybranyWzorzecSelekcji
        {
            get { return Wybrany; }
            set { Wybrany = value; }
        }

        protected override KodOpis[] DajKody(string oper)
        {
            // A null Funkcja is queried as an empty function symbol.
            return FKObrotySaldaSelekcjaWyk.DajWzorceSkrotDlaFunkcji(okres.okresO, oper, Funkcja ?? string.Empty);
        }

        /// <summary>
        /// Funkcja is passed as it stands here, without the empty-string substitution DajKody uses.
        /// </summary>
        protected override FKObrotySaldaSelekcjaWyk DajObiekt(string kod, string oper) { return FKObrotySaldaSelekcjaWyk.DajObiekt(okres.okresO, oper, Funkcja, kod); }
        protected override string DajKod(FKObrotySaldaSelekcjaWyk obiekt) { return obiekt.selekcjaObrSaldaSymb; }
        protected override string DajOperatora(FKObrotySaldaSelekcjaWyk obiekt) { return obiekt.operator_; }
        protected override void UsunObiekt(FKObrotySaldaSelekcjaWyk obiekt) { cntrl.UsunWzorzecSelekcji(obiekt); }
    }

    public class FrmWzorceSelekcjiOper : FrmWzorceSelekcji
    {
        public FrmWzorceSelekcjiOper(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres)
            : base(cntrl, upr, true, true, okres)
        {
        }

        public FKObrotySaldaSelekcjaWyk WybranyWzorzec
        {
            get { return WybranyWzorzecSelekcji; }
            set { WybranyWzorzecSelekcji = value; }
        }
    }

    public class FrmWzorceWydrukowKartotek : FrmDefinicjeRaportu<FKKartotekiWzorce>
    {
        public FrmWzorceWydrukowKartotek(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, XOkresy okres)
            : this(cntrl, upr, daneOperatora, false, okres)
        {
        }

        protected FrmWzorceWydrukowKartotek(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, bool obaZbiory, XOkresy okres)
            : base(cntrl, upr, daneOperatora, obaZbiory, okres, "Wzorce wydruków kartotek")
        {
        }

        public FKKartotekiWzorce WybranyWzorzecWydruku
        {
            get { return Wybrany; }
            set { Wybrany = value; }
        }

        /// <summary>
        /// Keys are the bare template symbol, so no Czesci split is needed.
        /// </summary>
        protected override KodOpis[] DajKody(string oper) { return FKKartotekiWzorce.DajWzorceSkrot(okres.okresO, oper); }
        protected override FKKartotekiWzorce DajObiekt(string kod, string oper) { return FKKartotekiWzorce.DajObiekt(okres.okresO, oper, kod); }
        protected override string DajKod(FKKartotekiWzorce obiekt) { return obiekt.wzrKartSymb; }
        protected override string DajOperatora(FKKartotekiWzorce obiekt) { return obiekt.operator_; }
        protected override void UsunObiekt(FKKartotekiWzorce obiekt) { cntrl.UsunWzorzecWydrukowKartotek(obiekt); }
    }

    public class FrmWzorceWydrukowKartotekOper : FrmWzorceWydrukowKartotek
    {
        public FrmWzorceWydrukowKartotekOper(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres)
            : base(cntrl, upr, true, true, okres)
        {
        }

        public FKKartotekiWzorce WybranyWzorzec
        {
            get { return WybranyWzorzecWydruku; }
            set { WybranyWzorzecWydruku = value; }
        }
    }

    public class FrmWzorceWydrukowDziennikow : FrmDefinicjeRaportu<FKDziennikiWzorce>
    {
        public FrmWzorceWydrukowDziennikow(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, XOkresy okres)
            : this(cntrl, upr, daneOperatora, false, okres)
        {
        }

        protected FrmWzorceWydrukowDziennikow(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, bool obaZbiory, XOkresy okres)
            : base(cntrl, upr, daneOperatora, obaZbiory, okres, "Wzorce wydruków dzienników")
        {
        }

        /// <summary>Rodzaj dziennika, którego wzorce są pokazywane (null: wszystkich).</summary>
        public string FiltrRozdajDziennika { get; set; }

        public FKDziennikiWzorce WybranyWzorzecWydruku
        {
            get { return Wybrany; }
            set { Wybrany = value; }
        }

        /// <summary>
        /// A null filter is passed through unchanged to the listing query.
        /// </summary>
        protected override KodOpis[] DajKody(string oper) { return FKDziennikiWzorce.DajWzorceSkrot(okres.okresO, oper, FiltrRozdajDziennika); }

        protected override FKDziennikiWzorce DajObiekt(string kod, string oper)
        {
            string[] c = Czesci(kod);
            // The key stores the rodzaj first and the symbol second, yet the lookup takes the
            // second part (symbol) before the first (rodzaj). For "R1|S1", "S1" is passed before
            // "R1".
            return FKDziennikiWzorce.DajObiekt(okres.okresO, oper, c[1], c[0]);
        }

        /// <summary>
        /// Builds "rodzaj|symbol", the order DajObiekt splits: rodzaj "R1" with symbol "S1" gives
        /// "R1|S1".
        /// </summary>
        protected override string DajKod(FKDziennikiWzorce obiekt) { return obiekt.wzrDzRodz + "|" + obiekt.wzrDzSymb; }
        protected override string DajOperatora(FKDziennikiWzorce obiekt) { return obiekt.operat; }
        protected override void UsunObiekt(FKDziennikiWzorce obiekt) { cntrl.UsunWzorzecWydrukowDziennikow(obiekt); }
    }

    public class FrmWzorceWydrukowDziennikowOper : FrmWzorceWydrukowDziennikow
    {
        public FrmWzorceWydrukowDziennikowOper(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres)
            : base(cntrl, upr, true, true, okres)
        {
        }

        public FKDziennikiWzorce WybranyWzorzec
        {
            get { return WybranyWzorzecWydruku; }
            set { WybranyWzorzecWydruku = value; }
        }
    }

    public class FrmWzorceWydrukowEwVAT : FrmDefinicjeRaportu<FKVATWzorce>
    {
        public FrmWzorceWydrukowEwVAT(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, XOkresy okres)
            : this(cntrl, upr, daneOperatora, false, okres, "Wzorce wydruków ewidencji VAT")
        {
        }

        protected FrmWzorceWydrukowEwVAT(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, bool obaZbiory, XOkresy okres, string tytul)
            : base(cntrl, upr, daneOperatora, obaZbiory, okres, tytul)
        {
        }

        /// <summary>Rodzaj ewidencji VAT, której wzorce są pokazywane (null: wszystkich).</summary>
        public string FiltrRozdajEwVAT { get; set; }

        public FKVATWzorce WybranyWzorzecWydruku
        {
            get { return Wybrany; }
            set { Wybrany = value; }
        }

        /// <summary>
        /// Row building is delegated to PozycjeWzorcowVAT with the period, owner and optional
        /// rodzaj filter.
        /// </summary>
        protected override KodOpis[] DajKody(string oper) { return PozycjeWzorcowVAT(okres.okresO, oper, FiltrRozdajEwVAT); }

        protected override FKVATWzorce DajObiekt(string kod, string oper)
        {
            string[] c = Czesci(kod);
            // Same rodzaj|symbol layout as the journal templates: the lookup receives the symbol
            // part first.
            return FKVATWzorce.DajObiekt(okres.okresO, oper, c[1], c[0]);
        }

        protected override string DajKod(FKVATWzorce obiekt) { return obiekt.wzrVatRodz + "|" + obiekt.wzrVatSymb; }
        protected override string DajOperatora(FKVATWzorce obiekt) { return obiekt.operat; }
        protected override void UsunObiekt(FKVATWzorce obiekt) { cntrl.UsunWzorzecWydrukowEwVAT(obiekt); }
    }

    public class FrmWzorceWydrukowEwVATOper : FrmWzorceWydrukowEwVAT
    {
        /// <summary>
        /// The title is passed explicitly because the two-set constructor is shared with the
        /// reconciliation form, which gives its own title.
        /// </summary>
        public FrmWzorceWydrukowEwVATOper(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres)
            : base(cntrl, upr, true, true, okres, "Wzorce wydruków ewidencji VAT")
        {
        }

        public FKVATWzorce WybranyWzorzec
        {
            get { return WybranyWzorzecWydruku; }
            set { WybranyWzorzecWydruku = value; }
        }
    }

    /// <summary>Wzorce wydruków uzgadniania ewidencji VAT: te same wzorce VAT, rodzaju uzgadniania.</summary>
    public class FrmWzorceWydrukowEwVATUzgadnianie : FrmWzorceWydrukowEwVAT
    {
        /// <summary>
        /// Lists the same VAT templates through the inherited listing and lookup; only the title
        /// differs here.
        /// </summary>
        public FrmWzorceWydrukowEwVATUzgadnianie(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, XOkresy okres)
            : base(cntrl, upr, daneOperatora, false, okres, "Wzorce wydruków uzgadniania ewidencji VAT")
        {
        }

        /// <summary>
        /// The two-set constructor, reachable only from the "Oper" subclass below.
        /// </summary>
        protected FrmWzorceWydrukowEwVATUzgadnianie(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres)
            : base(cntrl, upr, true, true, okres, "Wzorce wydruków uzgadniania ewidencji VAT")
        {
        }
    }

    public class FrmWzorceWydrukowEwVATUzgadnianieOper : FrmWzorceWydrukowEwVATUzgadnianie
    {
        public FrmWzorceWydrukowEwVATUzgadnianieOper(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres)
            : base(cntrl, upr, okres)
        {
        }

        public FKVATWzorce WybranyWzorzec
        {
            get { return WybranyWzorzecWydruku; }
            set { WybranyWzorzecWydruku = value; }
        }
    }

    /// <summary>
    /// Wzorce wydruków rozrachunków operatora: okno wzorców FrmWzorceWydrukowRozr dla zalogowanego operatora (dopisywanie,
    /// zmiana, kopia, usuwanie i wybór wzorca).
    /// </summary>
    public class FrmWzorceWydrukowRozrOper : FrmWzorceWydrukowRozr
    {
        public FrmWzorceWydrukowRozrOper(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres)
            : base(cntrl, upr, true, okres)
        {
        }

        public FKRozrachunkiWzorce WybranyWzorzec
        {
            get { return WybranyWzorzecWydruku; }
            // The assignment is deferred until the Shown event so the row is selected after the
            // form is displayed. Shown is raised only the first time the form appears, so a value
            // set later is never applied. Several sets before showing all run in order, and the
            // last one wins.
            set { Shown += (s, e) => WybranyWzorzecWydruku = value; }
        }
    }

    public class FrmWyborObEw : FrmDefinicjeRaportu<FKWyborObEwWyk>
    {
        public FrmWyborObEw(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, XOkresy okres)
            : this(cntrl, upr, daneOperatora, false, okres)
        {
        }

        protected FrmWyborObEw(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, bool obaZbiory, XOkresy okres)
            : base(cntrl, upr, daneOperatora, obaZbiory, okres, "Wybór obiektów ewidencyjnych - definicje")
        {
        }

        public FKWyborObEwWyk WybranyWyborObEw
        {
            get { return Wybrany; }
            set { Wybrany = value; }
        }

        /// <summary>
        /// Lookups use the definition symbol and owner; the owner is read from operDef.
        /// </summary>
        protected override KodOpis[] DajKody(string oper) { return FKWyborObEwWyk.DajWszystkoSkrot(okres.okresO, oper); }
        protected override FKWyborObEwWyk DajObiekt(string kod, string oper) { return FKWyborObEwWyk.DajObiekt(okres.okresO, oper, kod); }
        protected override string DajKod(FKWyborObEwWyk obiekt) { return obiekt.wyborObEwSymbDef; }
        protected override string DajOperatora(FKWyborObEwWyk obiekt) { return obiekt.operDef; }
        protected override void UsunObiekt(FKWyborObEwWyk obiekt) { cntrl.UsunWyborObEwWyk(obiekt); }
    }

    public class FrmWyborObEwOper : FrmWyborObEw
    {
        public FrmWyborObEwOper(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres)
            : base(cntrl, upr, true, true, okres)
        {
        }

        public FKWyborObEwWyk WybranaDefinicja
        {
            get { return WybranyWyborObEw; }
            set { WybranyWyborObEw = value; }
        }
    }

    /// <summary>Definicje wyboru dokumentów operatora i wspólne (okno obsługi definicji to FrmWybDok).</summary>
    public class FrmWybDokOper : FrmDefinicjeRaportu<FKWyborDokWyk>
    {
        /// <summary>
        /// Has no single-set constructor, so this list always shows the operator's and the shared
        /// definitions together.
        /// </summary>
        public FrmWybDokOper(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres)
            : base(cntrl, upr, true, true, okres, "Wybór dokumentów - definicje")
        {
        }

        public FKWyborDokWyk WybranaDefinicja
        {
            get { return Wybrany; }
            set { Wybrany = value; }
        }

        protected override KodOpis[] DajKody(string oper) { return FKWyborDokWyk.DajWszystkoSkrot(okres.okresO, oper); }
        protected override FKWyborDokWyk DajObiekt(string kod, string oper) { return FKWyborDokWyk.DajObiekt(okres.okresO, oper, kod); }
        protected override string DajKod(FKWyborDokWyk obiekt) { return obiekt.wyborDokSymbDef; }
        protected override string DajOperatora(FKWyborDokWyk obiekt) { return obiekt.operator_; }
        protected override void UsunObiekt(FKWyborDokWyk obiekt) { cntrl.UsunWybDokWykaz(obiekt); }
    }

    public class FrmUporzadkowanieKartotek : FrmUporzadkowanieRaportu
    {
        public FrmUporzadkowanieKartotek(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, XOkresy okres)
            : base(cntrl, upr, daneOperatora, false, okres, "Uporządkowanie kartotek")
        {
        }

        protected FrmUporzadkowanieKartotek(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres)
            : base(cntrl, upr, true, true, okres, "Uporządkowanie kartotek")
        {
        }

        /// <summary>
        /// Fills a fresh typed DataSet through cntrl for the requested owner and the current
        /// Funkcja, then returns its XRaportySort table for the base class to convert to rows.
        /// </summary>
        protected override DataTable DajSorty(bool operatora)
        {
            DSUporzadkowanieKartotek ds = new DSUporzadkowanieKartotek();
            cntrl.DajUporzadkowanieKartotekGrid(ds, operatora, Funkcja);
            return ds.XRaportySort;
        }

        /// <summary>
        /// Deletion goes through the kartoteki-specific cntrl call even though the object type is
        /// shared with the other sort lists.
        /// </summary>
        protected override void UsunObiekt(XRaportySort obiekt) { cntrl.UsunUporzadkowanieKartotek(obiekt); }
    }

    public class FrmUporzadkowanieKartotekOper : FrmUporzadkowanieKartotek
    {
        /// <summary>
        /// Uses the protected constructor, which fixes both owner sets on.
        /// </summary>
        public FrmUporzadkowanieKartotekOper(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres) : base(cntrl, upr, okres) { }
    }

    public class FrmUporzadkowanieDziennikow : FrmUporzadkowanieRaportu
    {
        public FrmUporzadkowanieDziennikow(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, XOkresy okres)
            : base(cntrl, upr, daneOperatora, false, okres, "Uporządkowanie dzienników")
        {
        }

        protected FrmUporzadkowanieDziennikow(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres)
            : base(cntrl, upr, true, true, okres, "Uporządkowanie dzienników")
        {
        }

        protected override DataTable DajSorty(bool operatora)
        {
            DSUporzadkowanieDziennikow ds = new DSUporzadkowanieDziennikow();
            // Same pattern as the kartoteki sort list, but through the dziennik-specific query and
            // typed DataSet.
            cntrl.DajUporzadkowanieDziennikowGrid(ds, operatora, Funkcja);
            return ds.XRaportySort;
        }

        protected override void UsunObiekt(XRaportySort obiekt) { cntrl.UsunUporzadkowanieDziennikow(obiekt); }
    }

    public class FrmUporzadkowanieDziennikowOper : FrmUporzadkowanieDziennikow
    {
        public FrmUporzadkowanieDziennikowOper(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres) : base(cntrl, upr, okres) { }
    }

    public class FrmUporzadkowanieEwVAT : FrmUporzadkowanieRaportu
    {
        public FrmUporzadkowanieEwVAT(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, XOkresy okres)
            : base(cntrl, upr, daneOperatora, false, okres, "Uporządkowanie ewidencji VAT")
        {
        }

        protected FrmUporzadkowanieEwVAT(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres)
            : base(cntrl, upr, true, true, okres, "Uporządkowanie ewidencji VAT")
        {
        }

        protected override DataTable DajSorty(bool operatora)
        {
            DSUporzadkowanieEwVAT ds = new DSUporzadkowanieEwVAT();
            // Same pattern, filled through the VAT-register query.
            cntrl.DajUporzadkowanieEwVATGrid(ds, operatora, Funkcja);
            return ds.XRaportySort;
        }

        protected override void UsunObiekt(XRaportySort obiekt) { cntrl.UsunUporzadkowanieEwVAT(obiekt); }
    }

    public class FrmUporzadkowanieEwVATOper : FrmUporzadkowanieEwVAT
    {
        public FrmUporzadkowanieEwVATOper(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres) : base(cntrl, upr, okres) { }
    }

    public class FrmUporzadkowanieRozr : FrmUporzadkowanieRaportu
    {
        public FrmUporzadkowanieRozr(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, XOkresy okres)
            : base(cntrl, upr, daneOperatora, false, okres, "Uporządkowanie rozrachunków")
        {
        }

        protected FrmUporzadkowanieRozr(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres)
            : base(cntrl, upr, true, true, okres, "Uporządkowanie rozrachunków")
        {
        }

        protected override DataTable DajSorty(bool operatora)
        {
            DSUporzadkowanieRozr ds = new DSUporzadkowanieRozr();
            // Same pattern, filled through the rozrachunki query.
            cntrl.DajUporzadkowanieRozrGrid(ds, operatora, Funkcja);
            return ds.XRaportySort;
        }

        protected override void UsunObiekt(XRaportySort obiekt) { cntrl.UsunUporzadkowanieRozr(obiekt); }
    }

    public class FrmUporzadkowanieRozrOper : FrmUporzadkowanieRozr
    {
        /// <summary>
        /// Shows the operator's and the shared rozrachunki sort sets together.
        /// </summary>
        public FrmUporzadkowanieRozrOper(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres) : base(cntrl, upr, okres) { }
    }
}
