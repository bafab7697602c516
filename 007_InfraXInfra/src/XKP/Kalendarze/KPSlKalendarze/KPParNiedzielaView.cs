/*
 * A user control that lists Sunday-parameter periods in a grid bound through bindingSource to the
 * KPParNiedziela table of the ds dataset. The grid is sorted newest-first by start date. The add,
 * edit and delete buttons each change one record through a KPParNiedziela object, then call
 * OdswiezDane. OdswiezDane reloads the whole table and fills the display-only columns, so every
 * change shows up the same way.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra.XKPSlowniki;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.XInfra.XKP.Kalendarze.KPSlKalendarze
{
    public partial class KPParNiedzielaView : UserControl
    {
        public KPParNiedzielaView()
        {
            InitializeComponent();
            // Sorting needs the grid columns that InitializeComponent creates, so it must run
            // after that call; the column is found by the dataset's OdDnia column name.
            gridOkresy.Sort(C1.Win.C1FlexGrid.SortFlags.Descending, gridOkresy.Cols[ds.KPParNiedziela.OdDniaColumn.ColumnName].Index);
        }
        public void OdswiezDane()
        {
            try
            {
                // The grid position is captured before the table is cleared, because the reload
                // rebuilds every row; the position is restored at the end of the method.
                PozycjaSiatki pozycjaSiatki = gridOkresy._DajPozycjeSiatki(true, true, ds.KPParNiedziela.OdDniaColumn.ColumnName);
                ds.KPParNiedziela.Clear();
                KPParNiedziela.DajWszystko(ds);
                foreach (KPKALENDDataSet.KPParNiedzielaRow row in ds.KPParNiedziela)
                {
                    // The stored start-day code is converted through its string form into the
                    // weekday enum; the enum's description becomes the displayed start day.
                    DzienTygodniaNiedzieliEnum dzienTydnRozp = KPEnumParser.DajDzienTygodniaNiedzieli(row.DtPoczN.ToString());
                    row.CustDzienTygRozp = dzienTydnRozp.DajOpis();
                    // The end day is derived from the start day: a Saturday start is shown as
                    // ending on Sunday, and any other start as ending on Monday.
                    if (dzienTydnRozp == DzienTygodniaNiedzieliEnum.Sobota)
                    {
                        row.CustDzienTygZak = "Niedziela";
                    }
                    else
                    {
                        row.CustDzienTygZak = "Poniedziałek";
                    }
                    // The displayed end hour is always the start hour, e.g. a start at 22:00 shows
                    // an end at 22:00.
                    row.CustGodzZak = row.GodzPoczN;
                }
                gridOkresy._PrzywrocPozycjeSiatki(pozycjaSiatki);
            }
            catch (Exception ex)
            {
                // Load errors are reported in a dialog and not rethrown, so the grid may be left
                // partly filled.
                OknaDialogowe.ErrorSzablon(FindForm(), ex);
            }
        }
        /// <summary>
        /// Returns null when there is no current item or it is not a DataRowView; the edit and
        /// delete handlers then do nothing.
        /// </summary>
        public KPKALENDDataSet.KPParNiedzielaRow WybranyWiersz
        {
            get
            {
                KPKALENDDataSet.KPParNiedzielaRow result = null;
                if (bindingSource.Current != null)
                {
                    DataRowView dataRowView = bindingSource.Current as DataRowView;
                    if (dataRowView != null)
                    {
                        result = (KPKALENDDataSet.KPParNiedzielaRow)dataRowView.Row;
                    }
                }
                return result;
            }
        }
        private void toolStripButtonDopisz_Click(object sender, EventArgs e)
        {
            try
            {
                using (FrmKPParNiedzielaDM form = new FrmKPParNiedzielaDM(CntrlXOkresy.DajOkresFirmy()))
                {
                    DialogResult drLocal = form.ShowDialog(FindForm());
                    if (drLocal == DialogResult.OK)
                    {
                        // The record is saved before the refresh, so the reloaded table already
                        // holds it; the grid then jumps to the row whose start date matches the
                        // new record.
                        form.DaneWprowadzone.Dopisz();
                        OdswiezDane();
                        gridOkresy._UstawNaWierszu(ds.KPParNiedziela.OdDniaColumn.ColumnName,
                            form.DaneWprowadzone.odDnia.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                OknaDialogowe.DodawanieNiePowiodloSie(FindForm(), ex);
            }
        }
        private void toolStripButtonZmien_Click(object sender, EventArgs e)
        {
            KPKALENDDataSet.KPParNiedzielaRow wiersz = WybranyWiersz;
            if (wiersz != null)
            {
                try
                {
                    using (FrmKPParNiedzielaDM form = new FrmKPParNiedzielaDM(CntrlXOkresy.DajOkresFirmy()))
                    {
                        // The dialog is prefilled from the selected row, and the edited values are
                        // saved only on OK.
                        form.DaneWprowadzone = KPParNiedziela.DataRow2KPParNiedziela(wiersz);
                        DialogResult drLocal = form.ShowDialog(FindForm());
                        if (drLocal == DialogResult.OK)
                        {
                            form.DaneWprowadzone.Modyfikuj();
                            OdswiezDane();
                        }
                    }
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(FindForm(), ex);
                }
            }
        }
        private void toolStripButtonUsun_Click(object sender, EventArgs e)
        {
            KPKALENDDataSet.KPParNiedzielaRow wiersz = WybranyWiersz;
            if (wiersz != null)
            {
                try
                {
                    DialogResult drLocal = OknaDialogowe.Usunac(FindForm());
                    // Either OK or Yes counts as confirmation, covering both button layouts of the
                    // question dialog.
                    if (drLocal == DialogResult.OK || drLocal == DialogResult.Yes)
                    {
                        KPParNiedziela kpParNied = KPParNiedziela.DataRow2KPParNiedziela(wiersz);
                        kpParNied.Usun();
                        OdswiezDane();
                    }
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(FindForm(), ex);
                }
            }
        }
    }
}
