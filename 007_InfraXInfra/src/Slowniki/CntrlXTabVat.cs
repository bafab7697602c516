/*
 * Opens the VAT rate list for the controller's period, either to browse it or to pick a rate.
 * Every path creates an FrmXTabVat with okres.okresO and two optional flags, shows it modally and
 * disposes it afterwards. Picking returns the chosen XTabVat, or null when the user cancels.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    /// <summary>Kontroler słownika stawek VAT okresu (XTabVat): przegląd i wybór stawki</summary>
    public class CntrlXTabVat
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;

        public CntrlXTabVat(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlXTabVat DajUchwyt(Uprawnienia upr, XOkresy okres) => new CntrlXTabVat(upr, okres);

        /// <summary>Okno stawek okresu; szukanie: z wyborem stawki</summary>
        public void PokazSlownik(bool szukanie, IWin32Window oknoRodzica)
        {
            if (szukanie) { Szukaj(oknoRodzica); return; }
            // Browse mode passes null for both flags and ignores the dialog's result.
            using (FrmXTabVat frm = new FrmXTabVat(okres.okresO, null, null)) frm.ShowDialog(oknoRodzica);
        }

        /// <summary>Wybór stawki okresu; null: rezygnacja</summary>
        public XTabVat Szukaj(IWin32Window oknoRodzica) => Wybierz(null, null, oknoRodzica);

        /// <summary>Wybór stawki okresu czynnej w sprzedaży (sprzedaz) i/lub w zakupach (zakup); null: rezygnacja</summary>
        public XTabVat SzukajSprzedaz(bool sprzedaz, bool zakup, IWin32Window oknoRodzica)
            => Wybierz(sprzedaz ? true : (bool?)null, zakup ? true : (bool?)null, oknoRodzica);

        XTabVat Wybierz(bool? sprzedaz, bool? zakup, IWin32Window oknoRodzica)
        {
            using (FrmXTabVat frm = new FrmXTabVat(okres.okresO, sprzedaz, zakup))
                return frm.Wybierz(oknoRodzica);
        }
    }

    /// <summary>Lista stawek VAT okresu (od najwyższej)</summary>
    public class FrmXTabVat : FrmSlownikBaza
    {
        readonly int okresO;
        readonly bool? sprzedaz, zakup;

        public FrmXTabVat(int okresO, bool? sprzedaz, bool? zakup) : base("Stawki VAT")
        {
            this.okresO = okresO;
            this.sprzedaz = sprzedaz;
            this.zakup = zakup;
            btnDodaj.Visible = btnZmien.Visible = btnUsun.Visible = false;
        }

        /// <summary>
        /// Every load builds a new DataSet and reads the XTabVat table from it by name. The flags
        /// are passed through unchanged, and the third argument is always null.
        /// </summary>
        protected override DataTable Wczytaj() => XTabVat.DajWszystkoOkresO(sprzedaz, zakup, null, new DataSet(), okresO).Tables["XTabVat"];

        protected override object Obiekt(DataRow wiersz) => XTabVat.DataRow2XTabVat(wiersz);

        public XTabVat Wybierz(IWin32Window oknoRodzica) => (XTabVat)SzukajObiektu(oknoRodzica);
    }
}
