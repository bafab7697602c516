/*
 * Lets the user build a multi-column sort on a C1FlexGrid by clicking column headers while the box
 * is checked. Setting Grid moves the BeforeSort handler from the old grid to the new one. Each
 * header click it intercepts cancels the grid's own sort, then either adds the column as ascending
 * or flips its direction. It then writes a sort string, built by SortZlozonyNarzedzia from the
 * whole list, into the grid's BindingSource or DataView. Unchecking the box resets that sort and
 * empties the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Infra.Formy.SortZlozonyCtrl
{
    /// <summary>
    /// Pole "Sortowanie złożone" siatki: gdy zaznaczone, kliknięcie nagłówka kolumny dokłada ją do sortowania
    /// po kilku kolumnach (kolejne kliknięcie tej samej zmienia kierunek), zamiast sortować tylko po niej;
    /// odznaczenie zdejmuje sortowanie złożone.
    /// </summary>
    public class SortZlozonyCtrl : CheckBox
    {
        /// <summary>
        /// Sort columns in click order, so the first clicked is the primary key. Entries are
        /// matched by column Name, so a column appears at most once.
        /// </summary>
        readonly List<KolumnaSortowania> kolumny = new List<KolumnaSortowania>();
        C1FlexGrid siatka;

        public SortZlozonyCtrl()
        {
            Text = "Sortowanie złożone";
            AutoSize = true;
        }

        /// <summary>Siatka, której sortowanie pole zmienia</summary>
        [DefaultValue(null)]
        public C1FlexGrid Grid
        {
            get { return siatka; }
            set
            {
                // Unsubscribing first keeps an old grid from still being steered by this box, and
                // keeps a repeated assignment from adding the handler twice.
                if (siatka != null) siatka.BeforeSort -= SiatkaBeforeSort;
                siatka = value;
                if (siatka != null) siatka.BeforeSort += SiatkaBeforeSort;
            }
        }

        void SiatkaBeforeSort(object sender, SortColEventArgs e)
        {
            if (!Checked || siatka == null || e.Col < 0 || e.Col >= siatka.Cols.Count) return;
            // The cancel comes before the name check, so while the box is checked a click on an
            // unnamed column changes nothing at all.
            e.Cancel = true;
            string nazwa = siatka.Cols[e.Col].Name;
            if (string.IsNullOrEmpty(nazwa)) return;
            KolumnaSortowania k = kolumny.FirstOrDefault(x => x.Nazwa == nazwa);
            if (k == null) kolumny.Add(new KolumnaSortowania { Nazwa = nazwa, WyswietlanaNazwa = siatka.Cols[e.Col].Caption, KierunekSortowania = SortOrder.Ascending });
            else k.KierunekSortowania = k.KierunekSortowania == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            // The whole list is re-applied on every click. For example, clicking A, then B, then A
            // again gives A descending, then B ascending.
            Zastosuj(SortZlozonyNarzedzia.DajSortStringBindingSource(kolumny));
        }

        void Zastosuj(string sort)
        {
            // Only a BindingSource or DataView source is sorted; with any other source the list
            // still changes but the row order does not.
            if (siatka?.DataSource is BindingSource bs) bs.Sort = sort;
            else if (siatka?.DataSource is System.Data.DataView dv) dv.Sort = sort;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            // Checking the box does nothing by itself. Unchecking resets the source sort to ""
            // only if some column had been added, and the next check starts from an empty list.
            if (Checked) return;
            if (kolumny.Count > 0) Zastosuj("");
            kolumny.Clear();
        }
    }
}
