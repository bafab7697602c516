/*
 * Shows a read-only list of the period's amounts for posting, used to pick one: the add, change
 * and delete buttons are hidden. Without a register type, all amounts of the period are loaded.
 * With one, the filtered loader gets both flags set to false and the given day, or today when no
 * day was given. Szukaj returns the chosen row as a record, or null.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>Kwoty do dekretacji okresu (wszystkie albo rodzaju rejestru obowiązujące w dniu); w trybie szukania wybór kwoty</summary>
    public class FrmFKKwotyDoDekretacji : FrmSlownikNFK
    {
        readonly XOkresy okres;
        readonly string rdRejestru;
        readonly DateTime? naDzien;
        readonly DataSet ds = new DataSet();

        public FrmFKKwotyDoDekretacji(XOkresy okres, string rdRejestru, DateTime? naDzien)
        {
            this.okres = okres;
            this.rdRejestru = rdRejestru;
            this.naDzien = naDzien;
            Text = "Kwoty do dekretacji" + (rdRejestru == null ? "" : " - " + rdRejestru);
            btnDodaj.Visible = btnZmien.Visible = btnUsun.Visible = false;
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        protected override void Wczytaj()
        {
            // Clearing first means that each refresh starts from empty tables.
            ds.Clear();
            if (rdRejestru == null)
                FKKwotyDoDekretacji.DajWszystkoOkresO(ds, okres.okresO);
            else
                FKKwotyDoDekretacji.DajWszystkoOkresORdRejestruBlokadaCzyPozVatDataObowOd(ds, okres.okresO, rdRejestru, false, false, naDzien ?? DateTime.Today);
            grid.DataSource = ds.Tables["FKKwotyDoDekretacji"];
        }

        public FKKwotyDoDekretacji Szukaj(IWin32Window oknoRodzica)
        {
            DataRow r = SzukajWiersza(oknoRodzica);
            return r == null ? null : FKKwotyDoDekretacji.DataRow2FKKwotyDoDekretacji(r);
        }
    }
}
