/*
 * Implements the country dictionary on top of the generic list and edit forms. The list delegates
 * loading, adding, modifying and deleting to the country controller, and can return the country
 * from a picked row. The edit form maps ten labelled inputs onto the country object's public
 * fields. It rejects an empty or, when adding, already existing symbol, then saves through the
 * controller.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    /// <summary>Słownik państw: przegląd, dopisanie, zmiana, usunięcie, wybór państwa</summary>
    public class FrmXPanstwa : FrmSlownikBaza
    {
        readonly CntrlXPanstwa cntrl;
        readonly DSXPanstwa ds = new DSXPanstwa();

        public FrmXPanstwa(Uprawnienia upr, CntrlXPanstwa cntrl, XOkresy okres) : base("Słownik państw")
        {
            this.cntrl = cntrl;
        }

        /// <summary>
        /// The same typed data set is passed to the controller on every refresh.
        /// </summary>
        protected override DataTable Wczytaj() => cntrl.GetData(ds).XPanstwa;
        protected override object Dodaj() => cntrl.Dodaj(this);
        /// <summary>
        /// The row is converted into a country object before it is handed to the controller for
        /// editing.
        /// </summary>
        protected override object Zmien(DataRow wiersz) => cntrl.Modify(XPanstwa.DataRow2XPanstwa(wiersz), this);
        protected override void Usun(DataRow wiersz) => cntrl.Usun(XPanstwa.DataRow2XPanstwa(wiersz));
        protected override object Obiekt(DataRow wiersz) => XPanstwa.DataRow2XPanstwa(wiersz);

        public XPanstwa Szukaj(IWin32Window oknoRodzica) => (XPanstwa)SzukajObiektu(oknoRodzica);
    }

    /// <summary>Dopisanie i modyfikacja państwa</summary>
    public class FrmXPanstwaDM : FrmEdycjaBaza
    {
        readonly CntrlXPanstwa cntrl;

        public FrmXPanstwaDM(Uprawnienia upr, CntrlXPanstwa cntrl, XOkresy okres) : base("Państwo")
        {
            this.cntrl = cntrl;
            // Only the symbol is a key, so it is locked when an existing country is modified.
            DodajPole("Symbol", "syKraj", true);
            DodajPole("Nazwa", "naPL");
            DodajPole("Kod ISO", "iSO");
            DodajPole("Waluta", "syWaluty");
            DodajPole("Kontynent", "kontynent");
            DodajPole("Unia Europejska", "czyUE");
            DodajPole("WTO", "wTO");
            DodajPole("EFTA", "eFTA");
            DodajPole("Kraj najsłabiej rozwinięty", "lDC");
            DodajPole("Kraj rozwinięty", "dEV");
        }

        /// <summary>
        /// Adding starts from a new, empty country object; the returned object is null if the user
        /// cancels.
        /// </summary>
        public XPanstwa Dodaj(IWin32Window oknoRodzica) => (XPanstwa)Edytuj(new XPanstwa(), true, oknoRodzica);
        public XPanstwa Modyfikuj(XPanstwa ent, IWin32Window oknoRodzica) => (XPanstwa)Edytuj(ent, false, oknoRodzica);

        protected override string Sprawdz()
        {
            XPanstwa p = (XPanstwa)obiekt;
            if (string.IsNullOrEmpty(p.syKraj)) return "Podaj symbol państwa";
            // The duplicate check applies only to new records, because the locked symbol of an
            // existing country cannot change.
            if (nowy && cntrl.CzyIstnieje(p.syKraj)) return "Państwo o symbolu " + p.syKraj + " już istnieje";
            return null;
        }

        protected override void Zapisz()
        {
            // The form chooses the insert or update call of the controller from the nowy flag.
            if (nowy) cntrl.IntDodaj((XPanstwa)obiekt); else cntrl.ModifyEntity((XPanstwa)obiekt);
        }
    }
}
