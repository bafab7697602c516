/*
 * Gives access to the dictionary of translation languages: GetData fills a typed dataset through
 * XJezyki, and Szukaj opens a read-only picker built on the shared dictionary form. The picker
 * loads its rows by calling back into GetData and turns the chosen row into an XJezyki object. The
 * using block disposes the picker once Szukaj returns.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    /// <summary>Słownik języków tłumaczeń (XJezyki): języki do zbioru danych i okno wyboru języka.</summary>
    public class CntrlXJezyki
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        public CntrlXJezyki(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlXJezyki DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlXJezyki(upr, okres);
        }

        /// <summary>Wszystkie języki do tabeli XJezyki.</summary>
        public void GetData(DSXJezyki ds)
        {
            XJezyki.DajWszystko(ds);
        }

        /// <summary>Okno wyboru języka ze słownika; null, gdy operator zrezygnował.</summary>
        public XJezyki Szukaj(IWin32Window oknoRodzica)
        {
            using (FrmWyborJezyka frm = new FrmWyborJezyka(this))
                return frm.Wybierz(oknoRodzica);
        }

        private class FrmWyborJezyka : FrmSlownikBaza
        {
            private readonly CntrlXJezyki cntrl;

            public FrmWyborJezyka(CntrlXJezyki cntrl) : base("Języki")
            {
                this.cntrl = cntrl;
                // The picker only chooses, so the add, change and delete buttons are hidden.
                btnDodaj.Visible = btnZmien.Visible = btnUsun.Visible = false;
            }

            protected override DataTable Wczytaj()
            {
                DSXJezyki ds = new DSXJezyki();
                cntrl.GetData(ds);
                return ds.XJezyki;
            }

            protected override object Obiekt(DataRow wiersz)
            {
                DSXJezyki.XJezykiRow r = (DSXJezyki.XJezykiRow)wiersz;
                // A null name column becomes a null nzJezyka instead of being read through the
                // typed accessor, which would throw on DBNull.
                return new XJezyki { syJezyka = r.SyJezyka, nzJezyka = r.IsNzJezykaNull() ? null : r.NzJezyka };
            }

            /// <summary>
            /// The result of SzukajObiektu is cast, so it must be an object produced by Obiekt or
            /// null.
            /// </summary>
            public XJezyki Wybierz(IWin32Window oknoRodzica) => (XJezyki)SzukajObiektu(oknoRodzica);
        }
    }
}
