/*
 * Implements the county dictionary on top of the generic list and edit forms, with the controller
 * doing data access. The edit form offers the voivodeship as a drop-down list loaded from the
 * controller. It also remembers the county's GUS code from before editing, so the update can be
 * given both the old and the new value.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    /// <summary>Słownik powiatów: przegląd, dopisanie, zmiana, usunięcie, wybór powiatu</summary>
    public class FrmXSlPow : FrmSlownikBaza
    {
        readonly CntrlXSlPow cntrl;
        readonly CountyDataSet ds = new CountyDataSet();

        public FrmXSlPow(Uprawnienia upr, CntrlXSlPow cntrl, XOkresy okres) : base("Słownik powiatów")
        {
            this.cntrl = cntrl;
        }

        protected override DataTable Wczytaj() => cntrl.GetData(ds).XSlPow;
        protected override object Dodaj() => cntrl.Dodaj(this);
        protected override object Zmien(DataRow wiersz) => cntrl.Modyfikuj(XSlPow.DataRow2XSlPow(wiersz), this);
        protected override void Usun(DataRow wiersz) => cntrl.Usun(XSlPow.DataRow2XSlPow(wiersz));
        protected override object Obiekt(DataRow wiersz) => XSlPow.DataRow2XSlPow(wiersz);

        public XSlPow Szukaj(IWin32Window oknoRodzica) => (XSlPow)SzukajObiektu(oknoRodzica);
    }

    /// <summary>Dopisanie i modyfikacja powiatu (numer 0: następny wolny)</summary>
    public class CountyEditForm : FrmEdycjaBaza
    {
        readonly CntrlXSlPow cntrl;
        /// <summary>
        /// Set only by Modyfikuj, before editing starts, so it still holds the previous code after
        /// Zatwierdz has overwritten kodGus in the object.
        /// </summary>
        string staryGus;

        public CountyEditForm(Uprawnienia upr, CntrlXSlPow cntrl, XOkresy okres) : base("Powiat")
        {
            this.cntrl = cntrl;
            DodajPole("Numer", "lpPow", true);
            DodajPole("Nazwa", "nPowiat");
            // The voivodeship list is loaded once, when the form is constructed. SyWoj is stored
            // in the field and NWojew is shown to the user.
            DodajPoleWyboru("Województwo", "syWoj", cntrl.GetDataModyfikacja(new VoivodeshipDataSet()).XSlWoj, "SyWoj", "NWojew");
            DodajPole("Kod GUS", "kodGus");
        }

        public XSlPow Dodaj(IWin32Window oknoRodzica) => (XSlPow)Edytuj(new XSlPow(), true, oknoRodzica);

        public XSlPow Modyfikuj(XSlPow ent, IWin32Window oknoRodzica)
        {
            // Edytuj writes into this same instance, so the old code has to be copied out before
            // the dialog opens.
            staryGus = ent.kodGus;
            return (XSlPow)Edytuj(ent, false, oknoRodzica);
        }

        protected override string Sprawdz()
        {
            XSlPow p = (XSlPow)obiekt;
            if (string.IsNullOrEmpty(p.nPowiat)) return "Podaj nazwę powiatu";
            // Number 0 skips the duplicate check, because it asks for the next free number; e.g. a
            // new county with lpPow 12 is rejected if 12 already exists.
            if (nowy && p.lpPow != 0 && cntrl.CzyIstnieje(p.lpPow)) return "Powiat o numerze " + p.lpPow + " już istnieje";
            return null;
        }

        protected override void Zapisz()
        {
            // When modifying, the code read before editing is passed alongside the edited county.
            if (nowy) cntrl.IntDodaj((XSlPow)obiekt); else cntrl.IntModyfikuj((XSlPow)obiekt, staryGus);
        }
    }
}
