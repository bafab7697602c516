/*
 * Lets a caller pick one active currency. The controller opens a read-only currency list in search
 * mode and returns the chosen currency object, or null when the user closes the list without
 * choosing.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    /// <summary>Kontroler wykazu walut (XWykazWalut): wybór waluty</summary>
    public class CntrlXWykazWalut
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;

        public CntrlXWykazWalut(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Every call builds a new controller; it keeps no state beyond the two references passed
        /// in.
        /// </summary>
        public static CntrlXWykazWalut DajUchwyt(Uprawnienia upr, XOkresy okres) => new CntrlXWykazWalut(upr, okres);

        /// <summary>Wybór aktywnej waluty z wykazu; null: rezygnacja</summary>
        public XWykazWalut Szukaj(IWin32Window oknoRodzica)
        {
            // The list form is created for each search and disposed as soon as the dialog returns.
            // The currency object has already been built from the row by then.
            using (FrmXWykazWalut frm = new FrmXWykazWalut())
                return frm.Wybierz(oknoRodzica);
        }
    }

    /// <summary>Lista aktywnych walut (symbol, nazwa, przelicznik)</summary>
    public class FrmXWykazWalut : FrmSlownikBaza
    {
        public FrmXWykazWalut() : base("Waluty")
        {
            // Add, modify and delete are hidden, so a double-click or Enter can only pick a row.
            btnDodaj.Visible = btnZmien.Visible = btnUsun.Visible = false;
        }

        /// <summary>
        /// A new DataSet on each load yields a new table, so every refresh rebinds the grid.
        /// </summary>
        protected override DataTable Wczytaj() => XWykazWalut.DajWszystkoAktywne(new DataSet()).Tables["XWykazWalut"];

        protected override object Obiekt(DataRow wiersz) => XWykazWalut.DataRow2XWykazWalut(wiersz);

        public XWykazWalut Wybierz(IWin32Window oknoRodzica) => (XWykazWalut)SzukajObiektu(oknoRodzica);
    }
}
