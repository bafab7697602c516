/*
 * Shows a rent summary in the shared print window. An empty table produces only a notification.
 * Otherwise two reports share one BindingSource over the given table: a selection report that
 * prints the condition text, and a detail report named by the caller. Both reports and the window
 * are disposed when the dialog closes.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1Report;
using Infra.Automaty;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Wydruki.Prezentacja;

namespace Infra.Czynsze
{
    /// <summary>
    /// Wydruk zestawienia czynszów w oknie wydruków: raport wyboru z tekstem warunków (pole RaportWyboru) i raport
    /// szczegółów z wierszami tabeli; pusta tabela daje tylko powiadomienie
    /// </summary>
    internal static class CZWydruk
    {
        public static void Pokaz(IWin32Window oknoRodzica, Uprawnienia upr, XOkresy okres, string idOperatu, string nazwa, string raportWyboru, DataTable dane)
        {
            // No rows means no reports and no window are built, only the notice.
            if (dane.Rows.Count == 0)
            {
                InfraToastNotifier.Informacja("Brak danych według zadanych parametrów", "");
                return;
            }
            // The BindingSource is built from the table's DataSet and table name, so dane must
            // belong to a DataSet; both reports then walk the same rows.
            BindingSource bs = new BindingSource(dane.DataSet, dane.TableName);
            using (C1Report rptRapWyboru = new C1Report { ReportName = "RapWyboru Report" })
            using (C1Report rptDetale = new C1Report { ReportName = nazwa })
            {
                // The selection report needs a field named RaportWyboru to hold the condition
                // text.
                rptRapWyboru.Fields["RaportWyboru"].Text = raportWyboru;
                rptRapWyboru.DataSource.Recordset = bs;
                rptDetale.DataSource.Recordset = bs;
                using (FrmWydruk f = new FrmWydruk(oknoRodzica, upr, "CZM", idOperatu, rptRapWyboru, null, null, null, rptDetale,
                    null, null, false, null, bs, new Dictionary<string, string>(), okres))
                {
                    // The print window can set Anuluj while it is being built; in that case it is
                    // disposed without being shown.
                    if (!f.Anuluj)
                        f.ShowDialog(oknoRodzica);
                }
            }
        }
    }
}
