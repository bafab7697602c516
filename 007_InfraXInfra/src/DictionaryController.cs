/*
 * Opens dictionary forms for browsing or searching, handing each form the stored permissions,
 * period and this controller; GetData and GetPeriodModules then serve data scoped to the stored
 * module and period.
 */
using Infra.Bezpieczenstwo;
using System.Windows.Forms;

namespace Infra.XInfra
{
    public class DictionaryController
    {
        Uprawnienia upr;
        XOkresy okres;
         string modul="";

        public DictionaryController(Uprawnienia  upr, string modul, XOkresy okres)
        {
            this.upr = upr;
            this.modul = modul;
            this.okres = okres;
        }

        /// <summary>
        /// uchwyt trzeba wciąż uzyskiwać ponieważ DictionaryController zawiera parametry aplikacji
        /// po 1 - data  po 2- rok i miesiąc zwrócony musi być nowy obiekt
        /// </summary>
        public static DictionaryController Create(Uprawnienia upr, string modul, XOkresy okres)
        { 
            return new DictionaryController(upr, modul, okres);
        }

        /// <summary>
        /// A fresh form is built on each call; Przegladaj runs before display, and modal mode
        /// blocks until the form closes.
        /// </summary>
        public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
        {
            DictionaryForm ev = new DictionaryForm(upr, this, okres);
            ev.Przegladaj();
            if (modal == true)
                ev.ShowDialog(oknoRodzica);
            else
                ev.Show(oknoRodzica);
        }

        public  XPKD Search(IWin32Window  oknoRodzica)
        {
            DictionaryForm ev = new DictionaryForm(upr,this, okres);
           return ev.Szukaj(oknoRodzica);
        }

        internal DictionaryDataSet GetData(DictionaryDataSet ds)
        {
            // Clearing first stops rows from a previous load piling up when the same dataset is
            // passed in again.
            ds.XPKD.Clear();
            XPKD.DajWszystkoRok(ds, modul);
            return ds;
        }

        internal XOkresyModuly GetPeriodModules()
        {
            // Keyed by the stored period's okresO and the module name.
            return XOkresyModuly.DajOkres(okres.okresO,modul);
        }
    }
}
