/*
 * Provides two voivodeship windows built on shared base forms. The list form loads rows into one
 * reused data set, turns each chosen row into an XSlWoj, and hands add, edit and delete to the
 * controller. The edit form declares three fields, checks the symbol and saves through the same
 * controller. Modyfikuj keeps the GUS code from before the edit, and Zapisz passes it on when
 * saving an existing record.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    /// <summary>Słownik województw: przegląd, dopisanie, zmiana, usunięcie, wybór województwa</summary>
    public class VoivodeshipForm : FrmSlownikBaza
    {
        readonly VoivodeshipDictionaryController cntrl;
        /// <summary>
        /// The same data set is handed to the controller on every reload, and only its XSlWoj table
        /// is shown.
        /// </summary>
        readonly VoivodeshipDataSet2 ds = new VoivodeshipDataSet2();

        public VoivodeshipForm(Uprawnienia upr, VoivodeshipDictionaryController cntrl, XOkresy okres) : base("Słownik województw")
        {
            this.cntrl = cntrl;
        }

        protected override DataTable Wczytaj() => cntrl.GetData(ds).XSlWoj;
        protected override object Dodaj() => cntrl.Dodaj(this);
        protected override object Zmien(DataRow wiersz) => cntrl.Edit(XSlWoj.DataRow2XSlWoj(wiersz), this);
        protected override void Usun(DataRow wiersz) => cntrl.Usun(XSlWoj.DataRow2XSlWoj(wiersz));
        protected override object Obiekt(DataRow wiersz) => XSlWoj.DataRow2XSlWoj(wiersz);

        public XSlWoj Szukaj(IWin32Window oknoRodzica) => (XSlWoj)SzukajObiektu(oknoRodzica);
    }

    /// <summary>Dopisanie i modyfikacja województwa; zmiana kodu GUS przechodzi na powiaty i gminy</summary>
    public class VoivodeshipEditForm : FrmEdycjaBaza
    {
        readonly VoivodeshipDictionaryController cntrl;
        /// <summary>
        /// Set only in Modyfikuj and read only when an existing record is saved, so adding never
        /// depends on it.
        /// </summary>
        string staryGus;

        public VoivodeshipEditForm(Uprawnienia upr, VoivodeshipDictionaryController cntrl, XOkresy okres) : base("Województwo")
        {
            this.cntrl = cntrl;
            DodajPole("Symbol", "syWoj", true);
            DodajPole("Nazwa", "nWojew");
            DodajPole("Kod GUS", "kodGus");
        }

        public XSlWoj Dodaj(IWin32Window oknoRodzica) => (XSlWoj)Edytuj(new XSlWoj(), true, oknoRodzica);

        public XSlWoj Modyfikuj(XSlWoj ent, IWin32Window oknoRodzica)
        {
            staryGus = ent.kodGus;
            return (XSlWoj)Edytuj(ent, false, oknoRodzica);
        }

        protected override string Sprawdz()
        {
            XSlWoj w = (XSlWoj)obiekt;
            if (string.IsNullOrEmpty(w.syWoj)) return "Podaj symbol województwa";
            // Uniqueness is checked only when adding. A null return means the data passes and
            // Zapisz may run.
            if (nowy && cntrl.CzyIstnieje(w.syWoj)) return "Województwo o symbolu " + w.syWoj + " już istnieje";
            return null;
        }

        protected override void Zapisz()
        {
            // New records go through IntDodaj. Changes go through UpdateInTransaction with the GUS
            // code captured before the user could edit it.
            if (nowy) cntrl.IntDodaj((XSlWoj)obiekt); else cntrl.UpdateInTransaction((XSlWoj)obiekt, staryGus);
        }
    }
}
