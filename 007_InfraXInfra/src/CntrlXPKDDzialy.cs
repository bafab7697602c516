/*
 * Keeps the permissions, module name and period it is given and passes them to the XPKDDzialy
 * form, which it opens either to browse or to pick one record; the form calls back here for table
 * data and for this module's period record.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Narzedzia;

namespace Infra.XInfra {
    public class CntrlXPKDDzialy {
        Uprawnienia upr;
        XOkresy okres;
        string modul = "";

        public CntrlXPKDDzialy(Uprawnienia upr, string modul, XOkresy okres) {
            this.upr = upr;
            this.modul = modul;
            this.okres = okres;
        }

        /// <summary>
        /// Builds a new controller on every call, so nothing is cached or shared between callers.
        /// </summary>
        public static CntrlXPKDDzialy DajUchwyt(Uprawnienia upr, string modul, XOkresy okres) {
            return new CntrlXPKDDzialy(upr, modul, okres);
        }

        public void PokazSlownik(Boolean modal, IWin32Window oknoRodzica) {
            FrmXPKDDzialy frm = new FrmXPKDDzialy(upr, this, okres);
            frm.Przegladaj();
            // ShowDialog blocks until the form closes, while Show returns at once.
            if (modal) {
                frm.ShowDialog(oknoRodzica);
            } else
                frm.Show(oknoRodzica);
        }

        public XPKDDzialy Szukaj(IWin32Window oknoRodzica) {
            FrmXPKDDzialy frm = new FrmXPKDDzialy(upr, this, okres);
            return frm.Szukaj(oknoRodzica);
        }

        internal DSXPKDDzialy GetData(DSXPKDDzialy ds) {
            // The table is emptied first so rows from an earlier load are not kept alongside the
            // fresh ones.
            ds.XPKDDzialy.Clear();
            XPKDDzialy.DajWszystkoRok(ds, this.modul);
            return ds;
        }

        internal XOkresyModuly DajXOM() {
            return XOkresyModuly.DajOkres(okres.okresO, modul);
        }

    }
}
