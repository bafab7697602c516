/*
 * Windows for a period's order dictionary and for order performers, built on the shared list and
 * edit base forms. The list forms load rows through the controller's GetData for the period's
 * okresO. They turn a selected DataRow into XSZlec or XSZlecWyk before handing it to the
 * controller. The edit forms fill a new or existing object, validate it in Sprawdz and save it in
 * Zapisz through the controller's internal add and modify methods. FrmXSZlecWykDM also loads the
 * period's orders and cost centres as pick lists, and its save fetches the parent order and passes
 * it along with the performer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

namespace Infra.XInfra
{
    /// <summary>
    /// Słownik zleceń okresu: dopisanie (też kreatorem z wykonawcą i materiałem), zmiana, zamknięcie, usunięcie zlecenia,
    /// dopisanie wykonawcy
    /// </summary>
    public class FrmXSZlec : FrmSlownikBaza
    {
        readonly CntrlXSZlec cntrl;
        readonly XOkresy okres;
        readonly DSXSZlecMod ds = new DSXSZlecMod();

        public FrmXSZlec(Uprawnienia upr, CntrlXSZlec cntrl, XOkresy okres) : base(cntrl.NzSlow("PL"))
        {
            this.cntrl = cntrl;
            this.okres = okres;
            // Each extra button calls the controller and then Odswiez, so the list reloads after
            // the kreator, closing or adding a performer. The performer button does nothing when
            // no row is current.
            DodajPrzycisk("btnKreator", "Kreator", () => { cntrl.DodajPrzezKreator(this); Odswiez(); });
            DodajPrzycisk("btnZamknijZlecenie", "Zamknij zlecenie", ZamknijZlecenie);
            DodajPrzycisk("btnWykonawca", "Dodaj wykonawcę", () => { DataRow r = Biezacy; if (r != null) { new CntrlXSZlecWyk(upr, okres).Dodaj(XSZlec.DataRow2XSZlec(r), this); Odswiez(); } });
        }

        void ZamknijZlecenie()
        {
            DataRow r = Biezacy;
            if (r == null) return;
            XSZlec z = XSZlec.DataRow2XSZlec(r);
            // An order that is already closed, or one the controller refuses, gets the warning and
            // is left unchanged. Otherwise the controller supplies the closing date, which
            // ModyfikujInt writes before the list reloads.
            if (z.dzZam != null || !cntrl.CzyMoznaZamknacZlecenie(z))
            {
                OknaDialogowe.WarningSzablon("Zlecenie można zamknąć, gdy ma wykonawców i wszyscy są już zamknięci", "Uwaga", this);
                return;
            }
            z.dzZam = cntrl.DajDateZamkniecia(z);
            cntrl.ModyfikujInt(z);
            Odswiez();
        }

        /// <summary>
        /// Rows always come from the period this form was opened for, and the same typed data set
        /// instance is passed on every reload.
        /// </summary>
        protected override DataTable Wczytaj() => cntrl.GetData(ds, okres.okresO).XSZlec;
        protected override object Dodaj() => cntrl.Dodaj(this);
        protected override object Zmien(DataRow wiersz) => cntrl.Modyfikuj(XSZlec.DataRow2XSZlec(wiersz), this);

        protected override void Usun(DataRow wiersz)
        {
            XSZlec z = XSZlec.DataRow2XSZlec(wiersz);
            // A refusal leaves this method as an InvalidOperationException before cntrl.Usun runs,
            // so nothing is deleted.
            if (!cntrl.CzyMoznaUsunacZlecenie(z)) throw new InvalidOperationException("Usunąć można zlecenie niezamknięte, które nie ma wykonawców");
            cntrl.Usun(z);
        }
    }

    /// <summary>Wybór zlecenia okresu</summary>
    public class FrmXSZlecCechyOgolne : FrmSlownikBaza
    {
        readonly CntrlXSZlec cntrl;
        readonly XOkresy okres;
        readonly DSXSZlecMod ds = new DSXSZlecMod();

        public FrmXSZlecCechyOgolne(Uprawnienia upr, CntrlXSZlec cntrl, XOkresy okres) : base(cntrl.NzSlow("PL"))
        {
            this.cntrl = cntrl;
            this.okres = okres;
            // With add, change and delete hidden, the form serves only for picking; Obiekt turns
            // the chosen row into an XSZlec, which Szukaj casts back.
            btnDodaj.Visible = btnZmien.Visible = btnUsun.Visible = false;
        }

        protected override DataTable Wczytaj() => cntrl.GetData(ds, okres.okresO).XSZlec;
        protected override object Obiekt(DataRow wiersz) => XSZlec.DataRow2XSZlec(wiersz);

        public XSZlec Szukaj(IWin32Window oknoRodzica) => (XSZlec)SzukajObiektu(oknoRodzica);
    }

    /// <summary>Dopisanie i zmiana zlecenia; symbol można zbudować wg struktury symbolu zleceń</summary>
    public class FrmXSZlecDM : FrmEdycjaBaza
    {
        readonly CntrlXSZlec cntrl;
        readonly XOkresy okres;
        readonly XNagObEw xnagObEw;

        public FrmXSZlecDM(Uprawnienia upr, CntrlXSZlec cntrl, XOkresy okres, XNagObEw xnagObEw) : base(xnagObEw?.nzSlow ?? "Zlecenie")
        {
            this.cntrl = cntrl;
            this.okres = okres;
            this.xnagObEw = xnagObEw;
            DodajPole("Symbol zlecenia", "syZlec", true);
            DodajPole("Nazwa", "nzZlec");
            DodajPole("Opis", "opis");
            DodajPole("Data otwarcia", "dzOtw");
            Button symbol = new Button { Name = "btnSymbol", Text = "Zbuduj symbol", AutoSize = true };
            // The button asks the controller to build a symbol from the current text only when a
            // symbol structure exists; a null answer leaves the field as typed.
            symbol.Click += (s, e) =>
            {
                if (!cntrl.CzyIstniejeStrukturaSymbolu())
                {
                    OknaDialogowe.AsteriskSzablon("Nie zdefiniowano struktury symbolu zleceń", "Symbol", this);
                    return;
                }
                string sy = cntrl.PobierzSymbol(Kontrolka("syZlec").Text.Trim(), this);
                if (sy != null) Kontrolka("syZlec").Text = sy;
            };
            btnOK.Parent.Controls.Add(symbol);
            // Enabled follows nowy at Load time, so the symbol of an existing order, which
            // XSZlec.Modyfikuj uses as its key, cannot be rebuilt.
            Load += (s, e) => symbol.Enabled = nowy;
        }

        public XSZlec Dodaj(IWin32Window oknoRodzica) => (XSZlec)Edytuj(new XSZlec { okresO = okres.okresO }, true, oknoRodzica);
        public XSZlec Modyfikuj(XSZlec ent, IWin32Window oknoRodzica) => (XSZlec)Edytuj(ent, false, oknoRodzica);

        protected override string Sprawdz()
        {
            XSZlec z = (XSZlec)obiekt;
            if (string.IsNullOrEmpty(z.syZlec)) return "Podaj symbol zlecenia";
            // The length limit applies only when a header with dlSymbUzyt above zero is given.
            // With a limit of 6, "ZL0001A" (7 characters) is rejected; with no header, the check
            // is skipped.
            if (xnagObEw?.dlSymbUzyt > 0 && z.syZlec.Length > xnagObEw.dlSymbUzyt) return "Symbol zlecenia może mieć najwyżej " + xnagObEw.dlSymbUzyt + " znaków";
            // Duplicates are checked only for new orders, by looking up the same period and symbol
            // through the controller.
            if (nowy && cntrl.DajZlecenie(okres.okresO, z.syZlec) != null) return "Zlecenie " + z.syZlec + " już istnieje";
            return null;
        }

        protected override void Zapisz()
        {
            if (nowy) cntrl.DodajInt((XSZlec)obiekt); else cntrl.ModyfikujInt((XSZlec)obiekt);
        }
    }

    /// <summary>Wykonawcy zleceń okresu: dopisanie, zmiana (zamknięcie), usunięcie wykonawcy</summary>
    public class FrmXSZlecWyk : FrmSlownikBaza
    {
        readonly CntrlXSZlecWyk cntrl;
        readonly XOkresy okres;
        readonly DSXSZlecWykMod ds = new DSXSZlecWykMod();

        public FrmXSZlecWyk(Uprawnienia upr, CntrlXSZlecWyk cntrl, XOkresy okres) : base("Wykonawcy zleceń produkcyjnych")
        {
            this.cntrl = cntrl;
            this.okres = okres;
        }

        protected override DataTable Wczytaj() => cntrl.GetData(ds, okres.okresO).XSZlecWyk;
        protected override object Dodaj() => cntrl.Dodaj(this);
        protected override object Zmien(DataRow wiersz) => cntrl.Modyfikuj(XSZlecWyk.DataRow2XSZlecWyk(wiersz), this);
        protected override void Usun(DataRow wiersz) => cntrl.Usun(XSZlecWyk.DataRow2XSZlecWyk(wiersz));

        /// <summary>Pokazuje słownik w osobnym oknie (modalnie)</summary>
        public void PokazSlownikNieWZakladce(IWin32Window oknoRodzica)
        {
            ShowDialog(oknoRodzica);
        }
    }

    /// <summary>
    /// Dopisanie i zmiana wykonawcy zlecenia; zapis poprawia datę zamknięcia zlecenia wg dat zamknięcia wykonawców
    /// </summary>
    public class FrmXSZlecWykDM : FrmEdycjaBaza
    {
        readonly Uprawnienia upr;
        readonly CntrlXSZlecWyk cntrl;
        readonly XOkresy okres;
        bool zlecenieUstalone;

        public FrmXSZlecWykDM(Uprawnienia upr, CntrlXSZlecWyk cntrl, XOkresy okres) : base("Wykonawca zlecenia")
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            // Both pick lists are loaded once, in the constructor, for the form's period, so rows
            // added after construction do not appear.
            DataTable zlecenia = XSZlec.DajWszystkoOkresOMod(new DSXSZlecMod(), okres.okresO).Tables["XSZlec"];
            DataTable stanowiska = XStanKosz.DajWszystkoOkresO(new DSXStanKosz(), okres.okresO).Tables["XStanKosz"];
            DodajPoleWyboru("Zlecenie", "syZlec", zlecenia, "SyZlec", "SyZlec", true);
            DodajPoleWyboru("Stanowisko kosztów", "syStan", stanowiska, "SyStan", "NzStan", true);
            DodajPole("Data otwarcia", "dzOtw");
            DodajPole("Data zamknięcia", "dzZam");
            // The order field is disabled on Load only when Dodaj(zlec, ...) has set
            // zlecenieUstalone before calling Edytuj.
            Load += (s, e) => { if (zlecenieUstalone) Kontrolka("syZlec").Enabled = false; };
        }

        /// <summary>Dopisanie wykonawcy do podanego zlecenia</summary>
        public XSZlecWyk Dodaj(XSZlec zlec, IWin32Window oknoRodzica)
        {
            zlecenieUstalone = true;
            // The performer inherits the order's period, symbol and opening date, so by default it
            // opens together with the order.
            return (XSZlecWyk)Edytuj(new XSZlecWyk { okresO = zlec.okresO, syZlec = zlec.syZlec, dzOtw = zlec.dzOtw }, true, oknoRodzica);
        }

        public XSZlecWyk Dodaj(IWin32Window oknoRodzica) => (XSZlecWyk)Edytuj(new XSZlecWyk { okresO = okres.okresO }, true, oknoRodzica);
        public XSZlecWyk Modyfikuj(XSZlecWyk ent, IWin32Window oknoRodzica) => (XSZlecWyk)Edytuj(ent, false, oknoRodzica);

        protected override string Sprawdz()
        {
            XSZlecWyk w = (XSZlecWyk)obiekt;
            if (string.IsNullOrEmpty(w.syZlec)) return "Wybierz zlecenie";
            if (string.IsNullOrEmpty(w.syStan)) return "Wybierz stanowisko kosztów";
            // Both Dodaj overloads set okresO, and an edited row brings its own. The duplicate
            // check covers new rows only, so a cost centre can appear once per order.
            if (nowy && XSZlecWyk.CzyIstnieje(w.okresO.Value, w.syZlec, w.syStan)) return "Stanowisko " + w.syStan + " jest już wykonawcą zlecenia";
            // Dates are compared only when both are filled. A closing day one day before the
            // opening day is rejected, the same day is accepted, and an open end is allowed.
            if (w.dzOtw != null && w.dzZam != null && w.dzZam < w.dzOtw) return "Data zamknięcia jest wcześniejsza niż data otwarcia";
            return null;
        }

        protected override void Zapisz()
        {
            XSZlecWyk w = (XSZlecWyk)obiekt;
            // The parent order is reread from the database before saving, so the controller
            // receives its current state rather than what the pick list showed.
            XSZlec zlec = new CntrlXSZlec(upr, okres).DajZlecenie(w.okresO.Value, w.syZlec);
            if (nowy) cntrl.DodajInt(w, zlec); else cntrl.ModyfikujInt(w, zlec);
        }
    }
}
