using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Wydruk dopłat za okres: po wyborze dat od - do dopłaty lokatorów przysługujące w tym okresie (lokal, najemca, okres
    /// dopłaty, kwota miesięczna, decyzja) w oknie wydruków
    /// </summary>
    public class FrmWydrukDoplat : FrmCZWybor
    {
        internal FrmWydrukDoplat(Uprawnienia upr, CtrlCZDoplaty cntrl, XOkresy okres)
            : base("Wydruk dopłat za okres")
        {
            DateTime dzis = DateTime.Today;
            DateTimePicker dtpDataOd = Data("dtpDataOd", "Od dnia", new DateTime(dzis.Year, dzis.Month, 1), false);
            DateTimePicker dtpDataDo = Data("dtpDataDo", "Do dnia", new DateTime(dzis.Year, dzis.Month, 1).AddMonths(1).AddDays(-1), false);
            Sprawdz = f =>
            {
                DateTime od = dtpDataOd.Value.Date, dataDo = dtpDataDo.Value.Date;
                if (dataDo < od)
                    return Blad("Koniec okresu przed jego początkiem", dtpDataDo);
                DSCZDoplaty ds = cntrl.DajDaneWydrukDoplat(od, dataDo, new DSCZDoplaty());
                CZWydruk.Pokaz(this, upr, okres, "CZ-DP-001", "Wydruk dopłat za okres", "Okres: " + od.ToString("yyyy-MM-dd") + " - " + dataDo.ToString("yyyy-MM-dd"), ds.CZDoplaty);
                return true;
            };
        }
    }
}
