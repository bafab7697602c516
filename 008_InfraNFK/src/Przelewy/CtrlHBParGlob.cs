/*
 * Supplies the HB module's global parameters to the CntrlXParGlob base. GetData fills the
 * DSXParGlob table for the period's year, and Zapis writes back only the rows the user changed.
 * DajUchwyt builds an instance with an empty group code, and PokazSlownik opens the dictionary
 * through the base overload.
 */
#pragma warning disable 1591
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DSListyPlac = System.Data.DataSet;
using TSListyPlac = System.Data.DataTable;
using System.Linq.Expressions;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.Przelewy
{
    /// <summary>
    /// kontroler parametrów globalnych
    /// </summary>
    public class CtrlHBParGlob : CntrlXParGlob
    {
        public CtrlHBParGlob(Uprawnienia upr, string sygrupy, XOkresy okres)
            : base(upr, sygrupy, okres)
        {
            this.upr = upr;
            this.syGrupy = sygrupy;
        }

        public static CtrlHBParGlob DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CtrlHBParGlob(upr, "", okres);
        }

        public override void GetData(DSXParGlob ds)
        {
            // Clearing first stops rows from an earlier load from mixing with the freshly read
            // ones.
            ds.XParGlob.Clear();
            var rok = okres.okresO;
            HBParGlob.DajWszystkoJakoXParGlob(ds, rok);
        }

        public override void Zapis(DSXParGlob ds)
        {
            try
            {
                // Only rows in the Modified state are written; added or deleted rows are skipped.
                // An exception on one row ends the loop, so later rows are not written, and the
                // error box is shown instead of rethrowing.
                ds.XParGlob.AsEnumerable()
                    .Where(rw => rw.RowState == DataRowState.Modified)
                    .ToList()
                    .ForEach(rw => { HBParGlob.DataRow2HBParGlob(rw).Modyfikuj();});
            }
            catch (Exception ex)
            {
                Standardy.ErrorMessageBox.Show("HBParGlob", "Wystąpił błąd", "Parametry nie zostaną zapisane, wystąpił błąd podczas zapisu do bazy danych.", ex, null);
            }
        }


        [InfraExecutable("HB", "Parametry modułu INFRA HOMEBANK")]
        [InfraPerm("XX", "PAR", "WYKAZ")]
        public override void PokazSlownik()
        {
            PokazSlownik(true, null, false);
        }

    }
}
#pragma warning restore 1591
