/*
 * Implements a module's auxiliary dictionaries in two levels, each with its own list form and edit
 * form. The first level lists the dictionaries and can open the entries of the current one. The
 * second lists entries filtered by a dictionary chosen in a combo box. Both levels share one
 * controller, whose slownik field holds the currently chosen dictionary code; the entry list, the
 * entry add call and the entry edit form's title all read it.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    /// <summary>Wykaz słowników pomocniczych modułu: dopisanie, zmiana, usunięcie słownika, jego pozycje</summary>
    public class FrmXSlowPom : FrmSlownikBaza
    {
        readonly CntrlXSlowPom cntrl;
        readonly DSXSlowPom ds = new DSXSlowPom();

        public FrmXSlowPom(Uprawnienia upr, CntrlXSlowPom cntrl, XOkresy okres) : base(cntrl.modul + ": Wykaz słowników pomocniczych")
        {
            this.cntrl = cntrl;
            // The extra button passes the current row's Kod to the controller to show that
            // dictionary's entries; with no current row it does nothing.
            DodajPrzycisk("btnPozycje", "Pozycje", () => { DataRow r = Biezacy; if (r != null) cntrl.PokazSlownikFaktPozycje(r["Kod"].ToString(), this); });
        }

        protected override DataTable Wczytaj() => cntrl.GetData(ds).XSlowPom;
        protected override object Dodaj() => cntrl.Dodaj(this);
        protected override object Zmien(DataRow wiersz) => cntrl.Modyfikuj(XSlowPom.DataRow2XSlowPom(wiersz), this);
        protected override void Usun(DataRow wiersz) => cntrl.Usun(XSlowPom.DataRow2XSlowPom(wiersz));
    }

    /// <summary>Dopisanie i zmiana słownika pomocniczego</summary>
    public class FrmXSlowPomDM : FrmEdycjaBaza
    {
        readonly CntrlXSlowPom cntrl;

        public FrmXSlowPomDM(Uprawnienia upr, CntrlXSlowPom cntrl, XOkresy okres) : base("Słownik pomocniczy")
        {
            this.cntrl = cntrl;
            DodajPole("Kod", "kod", true);
            DodajPole("Nazwa", "nazwa");
        }

        /// <summary>
        /// A new dictionary is tied to the controller's module before editing starts.
        /// </summary>
        public XSlowPom Dodaj(IWin32Window oknoRodzica) => (XSlowPom)Edytuj(new XSlowPom { modul = cntrl.modul }, true, oknoRodzica);
        public XSlowPom Modyfikuj(XSlowPom ent, IWin32Window oknoRodzica) => (XSlowPom)Edytuj(ent, false, oknoRodzica);

        protected override string Sprawdz()
        {
            XSlowPom s = (XSlowPom)obiekt;
            if (string.IsNullOrEmpty(s.kod)) return "Podaj kod słownika";
            if (nowy && cntrl.CzyIstnieje(s.kod)) return "Słownik o kodzie " + s.kod + " już istnieje";
            return null;
        }

        protected override void Zapisz()
        {
            if (nowy) cntrl.IntDodaj((XSlowPom)obiekt); else cntrl.IntModyfikuj((XSlowPom)obiekt);
        }
    }

    /// <summary>Pozycje słownika pomocniczego wybranego na liście słowników modułu; wybór pozycji</summary>
    public class FrmXSlowPomPozycje : FrmSlownikBaza
    {
        readonly CntrlXSlowPom cntrl;
        readonly DSXSlowPom ds = new DSXSlowPom();
        /// <summary>
        /// Docked at the top above the grid; it selects which dictionary's entries the grid shows.
        /// </summary>
        internal readonly ComboBox cbSlownik = new ComboBox { Name = "cbSlownik", DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };

        public FrmXSlowPomPozycje(Uprawnienia upr, CntrlXSlowPom cntrl, XOkresy okres) : base(cntrl.modul + ": Pozycje słowników pomocniczych")
        {
            this.cntrl = cntrl;
            Controls.Add(cbSlownik);
            // Docking runs from the back of the z-order, so bringing the grid to the front makes
            // it fill the space left below the combo.
            grid.BringToFront();
            cbSlownik.DisplayMember = "Nazwa";
            cbSlownik.ValueMember = "Kod";
            cbSlownik.SelectedIndexChanged += (s, e) =>
            {
                // Only a string value is stored in the controller. While binding is still in
                // progress SelectedValue can be another type, and then only the filter is
                // reapplied.
                if (cbSlownik.SelectedValue is string kod) cntrl.slownik = kod;
                Filtr();
            };
        }

        void Filtr()
        {
            // Quotes are doubled for the RowFilter expression; e.g. the code O'K gives KodSlownika
            // = 'O''K'. With no dictionary chosen, the filter compares with an empty string.
            ds.XSlowPomPozycje.DefaultView.RowFilter = "KodSlownika = '" + (cntrl.slownik ?? "").Replace("'", "''") + "'";
        }

        protected override DataTable Wczytaj()
        {
            // Saved before binding, because binding the combo can select its first row and raise
            // SelectedIndexChanged, which overwrites cntrl.slownik.
            string slownik = cntrl.slownik;
            cntrl.GetDataPozycje(ds);
            // The combo is bound only on the first load; later refreshes reload the same data set
            // and only reapply the filter.
            if (cbSlownik.DataSource == null)
            {
                cbSlownik.DataSource = ds.XSlowPom;
                // The saved choice is restored in the combo. With none, the first dictionary
                // becomes the current one, and an empty list leaves it unset.
                if (!string.IsNullOrEmpty(slownik)) cbSlownik.SelectedValue = slownik;
                else if (ds.XSlowPom.Count > 0) cntrl.slownik = ds.XSlowPom[0].Kod;
            }
            Filtr();
            return ds.XSlowPomPozycje;
        }

        /// <summary>
        /// Adding is skipped when no dictionary is chosen, because the new entry would have nothing
        /// to belong to.
        /// </summary>
        protected override object Dodaj() => string.IsNullOrEmpty(cntrl.slownik) ? null : cntrl.DodajPozycje(this);
        protected override object Zmien(DataRow wiersz) => cntrl.ModyfikujPozycje(XSlowPomPozycje.DataRow2XSlowPomPozycje(wiersz), this);
        /// <summary>
        /// Entries are deleted by the entity itself, not through the controller.
        /// </summary>
        protected override void Usun(DataRow wiersz) => XSlowPomPozycje.DataRow2XSlowPomPozycje(wiersz).Usun();
        protected override object Obiekt(DataRow wiersz) => XSlowPomPozycje.DataRow2XSlowPomPozycje(wiersz);

        public XSlowPomPozycje Szukaj(IWin32Window oknoRodzica) => (XSlowPomPozycje)SzukajObiektu(oknoRodzica);
    }

    /// <summary>Dopisanie i zmiana pozycji słownika pomocniczego</summary>
    public class FrmXSlowPomPozycjeDM : FrmEdycjaBaza
    {
        readonly CntrlXSlowPom cntrl;

        /// <summary>
        /// The title takes the dictionary code current when the form is constructed.
        /// </summary>
        public FrmXSlowPomPozycjeDM(Uprawnienia upr, CntrlXSlowPom cntrl, XOkresy okres) : base("Pozycja słownika " + cntrl.slownik)
        {
            this.cntrl = cntrl;
            DodajPole("Kod", "kod", true);
            DodajPole("Nazwa", "nazwa");
        }

        public XSlowPomPozycje Dodaj(IWin32Window oknoRodzica) => (XSlowPomPozycje)Edytuj(new XSlowPomPozycje(), true, oknoRodzica);
        public XSlowPomPozycje Modyfikuj(XSlowPomPozycje ent, IWin32Window oknoRodzica) => (XSlowPomPozycje)Edytuj(ent, false, oknoRodzica);

        protected override string Sprawdz() => string.IsNullOrEmpty(((XSlowPomPozycje)obiekt).kod) ? "Podaj kod pozycji" : null;

        protected override void Zapisz()
        {
            if (nowy) cntrl.IntDodajPozycje((XSlowPomPozycje)obiekt); else cntrl.IntModyfikujPozycje((XSlowPomPozycje)obiekt);
        }
    }
}
