/*
 * Orders grid rows for a C1FlexGrid sort by DataNormy, then by LpCzynnosci, for rows bound to
 * SRKProceduryCzynnosci data.
 */
#region 1-c8e9fc51-d10e-4c72-8f46-f24b22b4fca8
using System.Collections;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Infra.SRK {
public class SRKProceduryCzynnosciFlexGridRowComparer : IComparer {
    public int Compare(object x, object y) {
        Row row = x as Row;
        Row row2 = y as Row;
        if (row is {
            DataSource: DataRowView dataRowView
        }
                     && (dataRowView.Row is DSSRKProceduryCzynnosci.SRKProceduryCzynnosciRow sRKProceduryCzynnosciRow)
                     && (row2?.DataSource as DataRowView)?.Row is DSSRKProceduryCzynnosci.SRKProceduryCzynnosciRow sRKProceduryCzynnosciRow2) {
            // Negating y's comparison against x gives the same sign as comparing x to y, so
            // smaller DataNormy values sort first.
            int num = -sRKProceduryCzynnosciRow2.DataNormy.CompareTo(sRKProceduryCzynnosciRow.DataNormy);
            if (num == 0) {
                // Rows with equal DataNormy fall back to ascending LpCzynnosci.
                num = sRKProceduryCzynnosciRow.LpCzynnosci.CompareTo(sRKProceduryCzynnosciRow2.LpCzynnosci);
            }

            return num;
        }

        // Rows that are unbound or bound to another row type compare as equal.
        return 0;
    }
}

}
#endregion 1-c8e9fc51-d10e-4c72-8f46-f24b22b4fca8
