/*
 * Opens the WinForms screens for the conversion tables of a period: a list of tables, an editor
 * for one table, a list of one table's positions and an editor for one position.
 * CntrlTabKonwObKonto is the entry point and builds the list form either as a viewer or as a
 * picker; the list's Pozycje button opens the positions of the current row. All reads and writes
 * go through XTabKonwWyk and XTabKonwSymbole, and the editors stamp the current login and local
 * time before saving. The period passed in decides which tables are listed and which period new
 * tables get.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra.TabKonwObKonto
{
    /// <summary>
    /// Tablice konwersji obiekt - konto analityczne okresu: wykaz tablic (dopisanie, zmiana, usunięcie, wybór) i ich
    /// pozycji (symbol obiektu - analityka albo konto)
    /// </summary>
    public class CntrlTabKonwObKonto
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;

        public CntrlTabKonwObKonto(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlTabKonwObKonto DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            // Builds a new controller on every call; nothing is cached between calls.
            return new CntrlTabKonwObKonto(upr, okres);
        }

        public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
        {
            FrmTabKonwObKonto f = new FrmTabKonwObKonto(upr, okres);
            // ShowDialog does not dispose the form on close, so the modal branch disposes it here.
            // A form opened with Show is disposed by WinForms when it closes, so the modeless
            // branch must not dispose it.
            if (modal)
                using (f) f.ShowDialog(oknoRodzica);
            else
                f.Show(oknoRodzica);
        }

        /// <summary>Wybór tablicy konwersji okresu; null, gdy nie wybrano</summary>
        public XTabKonwWyk Szukaj(IWin32Window oknoRodzica)
        {
            // The form is disposed as soon as the selection returns. The result is the XTabKonwWyk
            // built from the chosen row, or null when nothing is chosen.
            using (FrmTabKonwObKonto f = new FrmTabKonwObKonto(upr, okres))
                return f.Szukaj(oknoRodzica);
        }
    }

    /// <summary>Wykaz tablic konwersji okresu; "Pozycje" - symbole obiektów wskazanej tablicy z ich analitykami/kontami</summary>
    public class FrmTabKonwObKonto : FrmSlownikBaza
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;
        readonly DataSet ds = new DataSet();

        public FrmTabKonwObKonto(Uprawnienia upr, XOkresy okres) : base("Tablice konwersji obiekt - konto analityczne")
        {
            this.upr = upr;
            this.okres = okres;
            DodajPrzycisk("btnPozycje", "Pozycje", () =>
            {
                DataRow r = Biezacy;
                // With no current row the button does nothing.
                if (r != null)
                    using (FrmTabKonwObKontoSymbole f = new FrmTabKonwObKontoSymbole(upr, XTabKonwWyk.DataRow2XTabKonwWyk(r)))
                        f.ShowDialog(this);
            });
        }

        protected override DataTable Wczytaj()
        {
            // Drops the rows of the previous load so the same DataSet can be refilled on every
            // refresh.
            ds.Clear();
            return XTabKonwWyk.DajWszystkoOkresO(ds, okres.okresO).Tables["XTabKonwWyk"];
        }

        /// <summary>
        /// A new table starts in the shown period, and its target period defaults to that same
        /// period until the user changes it in the editor.
        /// </summary>
        protected override object Dodaj() => new FrmTabKonwObKontoDM(upr).Edytuj(new XTabKonwWyk { okresO = okres.okresO, okresODocelowy = okres.okresO }, true, this);
        protected override object Zmien(DataRow wiersz) => new FrmTabKonwObKontoDM(upr).Edytuj(XTabKonwWyk.DataRow2XTabKonwWyk(wiersz), false, this);
        /// <summary>
        /// Deletes the table together with all its positions inside one transaction (see
        /// XTabKonwWyk.Usun).
        /// </summary>
        protected override void Usun(DataRow wiersz) => XTabKonwWyk.DataRow2XTabKonwWyk(wiersz).Usun();
        protected override object Obiekt(DataRow wiersz) => XTabKonwWyk.DataRow2XTabKonwWyk(wiersz);

        public XTabKonwWyk Szukaj(IWin32Window oknoRodzica) => (XTabKonwWyk)SzukajObiektu(oknoRodzica);
    }

    /// <summary>Dopisanie i zmiana tablicy konwersji: symbol, nazwa, słownik obiektów, słownik analityk, okres docelowy</summary>
    public class FrmTabKonwObKontoDM : FrmEdycjaBaza
    {
        readonly Uprawnienia upr;

        public FrmTabKonwObKontoDM(Uprawnienia upr) : base("Tablica konwersji")
        {
            this.upr = upr;
            DodajPole("Symbol tablicy", "syTabKonw", true);
            DodajPole("Nazwa", "nzTabKonw");
            DodajPole("Słownik obiektów", "sySlow");
            DodajPole("Słownik analityk", "sySlowAnal");
            DodajPole("Okres docelowy", "okresODocelowy");
        }

        public new object Edytuj(object obiekt, bool nowy, IWin32Window oknoRodzica) => base.Edytuj(obiekt, nowy, oknoRodzica);

        /// <summary>
        /// Only the symbol is required. Null lets the save go ahead; any other string is the
        /// validation message.
        /// </summary>
        protected override string Sprawdz() => string.IsNullOrEmpty(((XTabKonwWyk)obiekt).syTabKonw) ? "Podaj symbol tablicy" : null;

        protected override void Zapisz()
        {
            XTabKonwWyk t = (XTabKonwWyk)obiekt;
            t.oper = upr.Login;
            t.dataCzas = DateTime.Now;
            // Creation stamps are set only for a new table. Modyfikuj never writes OperZaloz or
            // DataCzasZaloz, so they keep their first values.
            if (nowy)
            {
                t.operZaloz = upr.Login;
                t.dataCzasZaloz = DateTime.Now;
                t.Dopisz();
            }
            else t.Modyfikuj();
        }
    }

    /// <summary>Pozycje tablicy konwersji: symbol obiektu, analityka, konto</summary>
    public class FrmTabKonwObKontoSymbole : FrmSlownikBaza
    {
        readonly Uprawnienia upr;
        readonly XTabKonwWyk tablica;
        readonly DataSet ds = new DataSet();

        public FrmTabKonwObKontoSymbole(Uprawnienia upr, XTabKonwWyk tablica) : base("Pozycje tablicy konwersji " + tablica.syTabKonw)
        {
            this.upr = upr;
            this.tablica = tablica;
        }

        protected override DataTable Wczytaj()
        {
            ds.Clear();
            // okresO.Value throws when the table has no period, so tablica must come from a stored
            // row or otherwise carry a period.
            return XTabKonwSymbole.DajWszystkoDlaTablicy(ds, tablica.okresO.Value, tablica.syTabKonw).Tables["XTabKonwSymbole"];
        }

        /// <summary>
        /// A new position takes its period, table symbol and target period from the owning table.
        /// </summary>
        protected override object Dodaj() => new FrmTabKonwObKontoSymboleDM(upr).Edytuj(new XTabKonwSymbole
            { okresO = tablica.okresO, syTabKonw = tablica.syTabKonw, okresODocelowy = tablica.okresODocelowy }, true, this);
        protected override object Zmien(DataRow wiersz) => new FrmTabKonwObKontoSymboleDM(upr).Edytuj(XTabKonwSymbole.DataRow2XTabKonwSymbole(wiersz), false, this);
        protected override void Usun(DataRow wiersz) => XTabKonwSymbole.DataRow2XTabKonwSymbole(wiersz).Usun();
    }

    /// <summary>Dopisanie i zmiana pozycji tablicy konwersji</summary>
    public class FrmTabKonwObKontoSymboleDM : FrmEdycjaBaza
    {
        readonly Uprawnienia upr;

        public FrmTabKonwObKontoSymboleDM(Uprawnienia upr) : base("Pozycja tablicy konwersji")
        {
            this.upr = upr;
            DodajPole("Symbol obiektu", "symbol", true);
            DodajPole("Analityka", "analityka");
            DodajPole("Konto", "konto");
        }

        public new object Edytuj(object obiekt, bool nowy, IWin32Window oknoRodzica) => base.Edytuj(obiekt, nowy, oknoRodzica);

        protected override string Sprawdz() => string.IsNullOrEmpty(((XTabKonwSymbole)obiekt).symbol) ? "Podaj symbol obiektu" : null;

        protected override void Zapisz()
        {
            XTabKonwSymbole s = (XTabKonwSymbole)obiekt;
            s.oper = upr.Login;
            s.dataCzas = DateTime.Now;
            // Follows the same stamping rule as the table editor: oper and dataCzas on every save,
            // creation stamps only on insert.
            if (nowy)
            {
                s.operZaloz = upr.Login;
                s.dataCzasZaloz = DateTime.Now;
                s.Dopisz();
            }
            else s.Modyfikuj();
        }
    }
}
