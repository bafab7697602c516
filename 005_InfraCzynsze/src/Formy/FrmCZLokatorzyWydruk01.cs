/*
 * Asks for a year and a month, loads the current rent charge amounts for that month and hands the
 * table to the common printout window.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Zestawienie bieżących wymiarów opłat czynszu: po wyborze roku i miesiąca naliczenia składników każdego lokatora
    /// (ilość, cena, wartości netto, VAT i brutto) w oknie wydruków
    /// </summary>
    public class FrmCZLokatorzyWydruk01 : Form
    {
        private Uprawnienia upr;
        private XOkresy okres;

        public FrmCZLokatorzyWydruk01(Uprawnienia upr, CntrlCZLokatorzy cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public void PokazWydruk(IWin32Window oknoRodzica)
        {
            // The variables start at zero because they are assigned only inside the validation
            // lambda, which the compiler cannot treat as certain to run.
            int rok = 0, mc = 0;
            using (FrmCZWybor w = new FrmCZWybor("Zestawienie bieżących wymiarów opłat czynszu"))
            {
                TextBox txtRok = w.Pole("txtRok", "Rok", DateTime.Today.Year.ToString(), 4);
                TextBox txtMc = w.Pole("txtMc", "Miesiąc", DateTime.Today.Month.ToString(), 2);
                // Both fields must parse as whole numbers in range: the year from 1900 to 2999 and
                // the month from 1 to 12. The && stops at the first failure, so the month is
                // checked only after the year is valid.
                w.Sprawdz = f => f.Calkowita(txtRok, 1900, 2999, "rok", out rok) && f.Calkowita(txtMc, 1, 12, "miesiąc", out mc);
                if (w.ShowDialog(oknoRodzica) != DialogResult.OK)
                    return;
            }
            DataSet ds = CZNaliczeniaMc.DajWymiaryOplat(rok, mc, new DataSet("DSCZWymiaryOplat"));
            CZWydruk.Pokaz(oknoRodzica, upr, okres, "CZ-LOK-001", "Zestawienie bieżących wymiarów opłat czynszu",
                "Miesiąc (mc/rok): " + mc + "/" + rok, ds.Tables["WymiaryOplat"]);
        }
    }
}
