/*
 * Guards and opens the operator-parameter form for document entry, and serves as the data layer
 * that form calls back into. The constructor or DajUchwyt stores the permission set and accounting
 * period; PokazSlownik checks the FK/OBS/OBSLUGADOWODOW permission and shows the form, passing
 * this controller so the form can later call GetData to reload its dataset for that period and
 * ZapiszParametry or ZapiszTresc to persist changes.
 */
using Infra.Formy;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;
using System;

namespace Infra.NFK
{
    [InfraExecutable("Infra", "FK - Parametry operatora (wprowadzanie dokumentów)")]
    public class CntrlFKDowUstawieniaOperatora
    {
        Uprawnienia upr;
        XOkresy okres;

        public CntrlFKDowUstawieniaOperatora(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlFKDowUstawieniaOperatora DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlFKDowUstawieniaOperatora(upr, okres);
        }

        [InfraExecutable("NFK", "FK - Parametry operatora (wprowadzanie dokumentów)")]
        [InfraPerm("FK", "OBS", "OBSLUGADOWODOW")]
        public void PokazSlownik()
        {
            if (!upr.CzyUprawniony("FK", "OBS", "OBSLUGADOWODOW"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
            // Entry point with no arguments: it opens the form modally with no owner window. The
            // overload repeats the permission check, so callers that use it directly are checked
            // too.
            PokazSlownik(true, null);
        }

        public void PokazSlownik(bool modal, System.Windows.Forms.IWin32Window? oknoRodzica)
        {
            if (!upr.CzyUprawniony("FK", "OBS", "OBSLUGADOWODOW"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
            FrmFKDowUstawieniaOperatora frm = new FrmFKDowUstawieniaOperatora(upr, this, okres);
            if (modal) frm.ShowDialog(oknoRodzica);
            else frm.Show(oknoRodzica);
        }

        internal void GetData(Infra.NFK.DSFKDowUstawieniaOperatora ds)
        {
            // Clearing first makes a reload replace the rows instead of adding to them.
            ds.FKDowUstawieniaOperator.Clear();
            Infra.NFK.FKDowUstawieniaOperator.DajWszystkoOkresOOperator(ds, okres);
            ds.RefreshFKDowUstawieniaOperatoraPrezentacja();
        }

        internal void ZapiszTresc(FKTresciDekrety tresc)
        {
            tresc.Dopisz();
        }

        internal bool ZapiszParametry(FKDowUstawieniaOperator ent)
        {
            // Any exception from the insert leads to an update attempt. Only when that also throws
            // is an error dialog shown and false returned.
            try
            {
                ent.Dopisz();
                return true;
            }
            catch
            {
                try
                {
                    ent.Modyfikuj();
                    return true;
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(null, ex);
                    return false;
                }
            }
        }
    }
}
