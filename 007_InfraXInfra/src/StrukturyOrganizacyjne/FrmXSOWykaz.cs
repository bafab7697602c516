/*
 * Holds the window listing the organisational-structure models of one period, together with two
 * edit dialogs. FrmXSOWykaz loads its list through CntrlXSOWykaz. Adding is delegated to the
 * controller, while editing and deleting work on XSOWykaz objects built from the selected row.
 * Extra buttons open the segment dialog or the list of using modules for the current row.
 * FrmXSOWykazD collects a name, description and module into a NowyModel and saves a model together
 * with its using module under one shared number. FrmXSOWykazM edits an existing model's name,
 * description and status.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    /// <summary>Wykaz modeli struktur organizacyjnych okresu: dopisanie, zmiana, definicja (segmenty), moduły, usunięcie</summary>
    public class FrmXSOWykaz : FrmSlownikBaza
    {
        readonly CntrlXSOWykaz cntrl;
        readonly XOkresy okres;
        readonly DSXSOWykaz ds = new DSXSOWykaz();

        public FrmXSOWykaz(Uprawnienia upr, CntrlXSOWykaz cntrl, XOkresy okres) : base("Modele struktury organizacyjnej - " + cntrl.DajNazweFirmy())
        {
            this.cntrl = cntrl;
            this.okres = okres;
            // When no row is current, the button does nothing. The segment window opens with
            // showInTaskbar false and this list as its owner.
            DodajPrzycisk("btnDefinicja", "Definicja", () => { DataRow r = Biezacy; if (r != null) CntrlXSODef.DajUchwyt(upr, okres).ModyfikujDefinicje(XSOWykaz.DataRow2XSOWykaz(r), false, this); });
            // The model number comes from the row's NrDef column, but the period comes from this
            // window's okres rather than from the row.
            DodajPrzycisk("btnModuly", "Moduły", () => { DataRow r = Biezacy; if (r != null) cntrl.PokazModulyUzytkujace(Convert.ToInt32(r["NrDef"]), okres.okresO, this); });
        }

        protected override DataTable Wczytaj()
        {
            cntrl.GetData(ds, okres.okresO);
            return ds.XSOWykaz;
        }

        /// <summary>
        /// Adding passes a null module symbol, so the module can be chosen in the dialog.
        /// </summary>
        protected override object Dodaj() => cntrl.DodajModel(null, false, this);
        protected override object Zmien(DataRow wiersz) => new FrmXSOWykazM().Modyfikuj(XSOWykaz.DataRow2XSOWykaz(wiersz), this);
        protected override void Usun(DataRow wiersz) => XSOWykaz.DataRow2XSOWykaz(wiersz).Usun();
        protected override object Obiekt(DataRow wiersz) => XSOWykaz.DataRow2XSOWykaz(wiersz);

        /// <summary>
        /// Casts the object returned by the base search to XSOWykaz.
        /// </summary>
        public XSOWykaz Szukaj(IWin32Window oknoRodzica) => (XSOWykaz)SzukajObiektu(oknoRodzica);
    }

    /// <summary>Dopisanie modelu struktury organizacyjnej z modułem, który go używa</summary>
    public class FrmXSOWykazD : FrmEdycjaBaza
    {
        /// <summary>Dane nowego modelu z okna</summary>
        public class NowyModel
        {
            public string nazwa;
            public string opis;
            public string symbolModulu;
        }

        readonly CntrlXSOWykaz cntrl;
        readonly XOkresy okres;

        public FrmXSOWykazD(Uprawnienia upr, CntrlXSOWykaz cntrl, string symbolModulu, XOkresy okres) : base("Model struktury organizacyjnej")
        {
            this.cntrl = cntrl;
            this.okres = okres;
            DSXOkresy moduly = new DSXOkresy();
            XModuly.DajWszystko(moduly);
            DodajPole("Nazwa", "nazwa");
            DodajPole("Opis", "opis");
            DodajPoleWyboru("Moduł", "symbolModulu", moduly.XModuly, "SymbolModulu", "Nazwa");
            // The form is bound to a NowyModel, not to XSOWykaz, because the model and its user
            // row are built only when saving.
            Przygotuj(new NowyModel { symbolModulu = symbolModulu }, true);
            // When a module symbol is given, its combo box is locked once the form loads and its
            // controls exist, so the model is always tied to that module.
            if (symbolModulu != null) Load += (s, e) => Kontrolka("symbolModulu").Enabled = false;
        }

        /// <summary>Dopisany model (null: rezygnacja)</summary>
        public XSOWykaz DodanyWykaz { get; private set; }
        /// <summary>Moduł, który używa dopisanego modelu</summary>
        public XSOUser DodanyUser { get; private set; }

        protected override string Sprawdz()
        {
            NowyModel m = (NowyModel)obiekt;
            if (string.IsNullOrEmpty(m.nazwa)) return "Podaj nazwę modelu";
            if (string.IsNullOrEmpty(m.symbolModulu)) return "Wybierz moduł";
            return null;
        }

        protected override void Zapisz()
        {
            NowyModel m = (NowyModel)obiekt;
            // The next free number is read first so that the model and its XSOUser row share the
            // same nrDef and period.
            int nrDef = XSOWykaz.DajNastepnyNumer(okres.okresO);
            XSOWykaz wykaz = new XSOWykaz { nrDef = nrDef, okresO = okres.okresO, nazwa = m.nazwa, opis = m.opis };
            XSOUser user = new XSOUser { nrDef = nrDef, okresO = okres.okresO, symbolModulu = m.symbolModulu };
            // A false result from the controller becomes an exception, so the dialog does not
            // treat the save as successful.
            if (!cntrl.DodajWykaz(wykaz, user)) throw new InvalidOperationException("Model nie został zapisany");
            // Both properties are set only after a successful save, which leaves them null when
            // the user cancels or the save fails.
            DodanyWykaz = wykaz;
            DodanyUser = user;
        }
    }

    /// <summary>Zmiana nazwy, opisu i statusu modelu struktury organizacyjnej</summary>
    public class FrmXSOWykazM : FrmEdycjaBaza
    {
        public FrmXSOWykazM() : base("Model struktury organizacyjnej")
        {
            // The number is shown read-only because it is part of the key that XSOWykaz.Modyfikuj
            // uses in its where clause.
            DodajPole("Numer", "nrDef", true);
            DodajPole("Nazwa", "nazwa");
            DodajPole("Opis", "opis");
            // The status is typed as free text. Sprawdz checks only the name and does not check
            // the status letter.
            DodajPole("Status (A aktywny, Z zamknięty)", "status");
        }

        public XSOWykaz Modyfikuj(XSOWykaz ent, IWin32Window oknoRodzica) => (XSOWykaz)Edytuj(ent, false, oknoRodzica);

        protected override string Sprawdz() => string.IsNullOrEmpty(((XSOWykaz)obiekt).nazwa) ? "Podaj nazwę modelu" : null;

        protected override void Zapisz() => ((XSOWykaz)obiekt).Modyfikuj();
    }
}
