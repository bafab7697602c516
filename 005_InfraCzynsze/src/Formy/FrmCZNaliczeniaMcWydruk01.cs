/*
 * Asks for a year and a month, fills a typed data set with that month's rent charges and shows its
 * table in the printout window.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Zestawienie naliczeń czynszów za miesiąc: po wyborze roku i miesiąca naliczenia (bieżące i korekty) każdego
    /// lokalu z najemcą, netto, VAT i brutto, w oknie wydruków
    /// </summary>
    public class FrmCZNaliczeniaMcWydruk01 : Form
    {
        private Uprawnienia upr;
        private XOkresy okres;

        public FrmCZNaliczeniaMcWydruk01(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public void PokazWydruk(IWin32Window oknoRodzica)
        {
            int rok = 0, mc = 0;
            using (FrmCZWybor w = new FrmCZWybor("Zestawienie naliczeń czynszów za mc"))
            {
                TextBox txtRok = w.Pole("txtRok", "Rok", DateTime.Today.Year.ToString(), 4);
                TextBox txtMc = w.Pole("txtMc", "Miesiąc", DateTime.Today.Month.ToString(), 2);
                // The year must be a whole number from 1900 to 2999 and the month one from 1 to
                // 12. rok and mc are written through out parameters, and the month is checked only
                // when the year passes.
                w.Sprawdz = f => f.Calkowita(txtRok, 1900, 2999, "rok", out rok) && f.Calkowita(txtMc, 1, 12, "miesiąc", out mc);
                if (w.ShowDialog(oknoRodzica) != DialogResult.OK)
                    return;
            }
            DSCZNaliczeniaMcWydruk01 ds = new DSCZNaliczeniaMcWydruk01();
            // The data set is filled in place, so the table passed on below is the one just
            // loaded.
            CZNaliczeniaMc.DajNaliczeniaMiesiaca(rok, mc, ds);
            CZWydruk.Pokaz(oknoRodzica, upr, okres, "CZ-OL-001", "Zestawienie naliczeń czynszów za mc", "Miesiąc (mc/rok): " + mc + "/" + rok, ds.NaliczeniaMc);
        }
    }
}
