/*
 * Controller for the XSZlecWyk records that belong to a production order (XSZlec) in an accounting
 * period. It opens their dictionary form after a permission check and gives the edit forms data
 * loading, counts and proposed dates. It wraps each insert, update and delete in one database
 * transaction. Inside that transaction it first keeps the parent order's closing date (dzZam) in
 * line with its executors' closing dates, saving the order through CntrlXSZlec.ModyfikujInt only
 * when that date changed, and then writes the executor row. Any failure rolls both back and
 * rethrows.
 */
using System;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.XInfra {
    [InfraExecutable("Infra", "Wykonawcy zleceń produkcyjnych")]
    [DbVersion(1, 45)]
    public class CntrlXSZlecWyk {
        private Uprawnienia upr;
        private XOkresy okres;


        public CntrlXSZlecWyk(Uprawnienia upr, XOkresy okres) {
            this.upr = upr;
            this.okres = okres;
        }


        /// <summary>
        /// Builds a new controller on every call; no instance is cached or shared.
        /// </summary>
        public static CntrlXSZlecWyk DajUchwyt(Uprawnienia upr, XOkresy okres) {
            return new CntrlXSZlecWyk(upr, okres);
        }

        [InfraExecutable("Infra", "Wykonawcy zleceń produkcyjnych")]
        [InfraPerm("XX", "SLOW", "ZLEC")]
        public void PokazSlownik() {
            // Checks the same permission triple as the InfraPerm attribute; without it a dialog is
            // shown instead of the form.
            if (upr.CzyUprawniony("XX", "SLOW", "ZLEC")) {
                var frmXSZlecWyk = new FrmXSZlecWyk(upr, this, okres);
                frmXSZlecWyk.PokazSlownikNieWZakladce(null);
            } else {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
            }
        }

        /// <summary>
        /// Proposes a date only when no executor of the order in this period still has an empty
        /// closing date; otherwise returns null. Any exception from the lookup also yields null, so
        /// null means either "not all closed" or "lookup failed".
        /// </summary>
        internal DateTime? ZaproponujDateZamkniecia(int okresO, string syZlec) {
            int iPustych = XSZlecWyk.IlePustychDatZamkniecia(okresO, syZlec);
            DateTime? proponowana = null;
            if (iPustych == 0) {
                try {
                    proponowana = XSZlecWyk.DajNajmlodszaDateZamkniecia(okresO, syZlec);
                } catch {
                }
            }
            return proponowana;
        }

        /// <summary>
        /// Same as ZaproponujDateZamkniecia, but leaves out the executor identified by syStan, so
        /// it describes the order as if that executor's row were not counted.
        /// </summary>
        internal DateTime? ZaproponujDateZamknieciaBezWyk(int okresO, string syZlec, string syStan) {
            int iPustych = XSZlecWyk.IlePustychDatZamknieciaBezStan(okresO, syZlec, syStan);
            DateTime? proponowana = null;
            if (iPustych == 0) {
                try {
                    proponowana = XSZlecWyk.DajNajmlodszaDateZamknieciaBezStan(okresO, syZlec, syStan);
                } catch {
                }
            }
            return proponowana;
        }

        internal int DajLiczbeNiezamknietychWykonawcow(int okresO, string syZlec) {
            return XSZlecWyk.IlePustychDatZamkniecia(okresO, syZlec);
        }

        internal int DajLiczbeNiezamknietychInnychWyk(int okresO, string syZlec, string syStan) {
            return XSZlecWyk.IlePustychDatZamknieciaBezStan(okresO, syZlec, syStan);
        }

        internal int DajLiczbeWykonawcow(int okresO, string syZlec) {
            return XSZlecWyk.DajLiczbeWykonawcow(okresO, syZlec);
        }

        /// <summary>
        /// Exceptions are swallowed and turned into null, so callers cannot tell an error from the
        /// absence of a date.
        /// </summary>
        internal DateTime? DajNajstarszaDateOtwarciaWyk(int okresO, string syZlec) {
            DateTime? proponowana = null;
            try {
                proponowana = XSZlecWyk.DajNajstarszaDateOtwarcia(okresO, syZlec);
            } catch {
            }
            return proponowana;
        }

        internal XSZlecWyk Dodaj(XSZlec zlec, IWin32Window oknoRodzica) {
            var frmXSZlecWyk = new FrmXSZlecWykDM(this.upr, this, okres);
            return frmXSZlecWyk.Dodaj(zlec, oknoRodzica);
        }

        /// <summary>
        /// The table is cleared first so repeated loads replace rows instead of adding to them; the
        /// "as" cast returns null if the filled set is of another type.
        /// </summary>
        internal DSXSZlecWykMod GetData(DSXSZlecWykMod ds, int okresO) {
            ds.XSZlecWyk.Clear();
            return XSZlecWyk.DajWszystkoOkresOMod(ds, okresO) as DSXSZlecWykMod;
        }

        internal DSXSZlecWykMod GetDataWydruk(DSXSZlecWykMod ds, int okresO) {
            ds.XSZlecWyk.Clear();
            return XSZlecWyk.DajWszystkoOkresODruk(ds, okresO) as DSXSZlecWykMod;
        }

        /// <summary>
        /// Returns true only when it changed zlec.dzZam, telling the caller to save the order. If
        /// the order is open and this executor is now closed, the order closes only when every
        /// other executor is closed too. If the order is closed and this executor is reopened, the
        /// order reopens. Otherwise the order date is recalculated and set only when it differs.
        /// </summary>
        internal bool PoprawDefinicjeXSZlecModyfikacja(XSZlec zlec, XSZlecWyk wykonawca) {
            if (!zlec.dzZam.HasValue && wykonawca.dzZam != null) {
                if (DajLiczbeNiezamknietychInnychWyk(zlec.okresO.Value, zlec.syZlec, wykonawca.syStan) == 0) {
                    DateTime? dat = ZaproponujDateZamknieciaBezWyk(zlec.okresO.Value, zlec.syZlec, wykonawca.syStan);
                    // The later of the others' proposal and this executor's date wins, for example
                    // others give day 10 and this executor day 12, so the order gets day 12; with
                    // no proposal the executor's own date is used.
                    if (dat == null) {                      
                        dat = wykonawca.dzZam;
                    } else if (dat < wykonawca.dzZam) {
                        dat = wykonawca.dzZam;
                    }
                    zlec.dzZam = dat;
                    return true;
                }
            } else if (zlec.dzZam.HasValue) {
                if (wykonawca.dzZam == null) {
                    zlec.dzZam = null;
                    return true;
                }
                else {
                    DateTime? dat = ZaproponujDateZamknieciaBezWyk(zlec.okresO.Value, zlec.syZlec, wykonawca.syStan);
                    if (dat == null) {
                        dat = wykonawca.dzZam;
                    }
                    else if (dat < wykonawca.dzZam) {
                        dat = wykonawca.dzZam;
                    }
                    // Comparing before assigning avoids an order save when the recalculated date
                    // is unchanged.
                    if (dat.Value != zlec.dzZam.Value) {
                        zlec.dzZam = dat;
                        return true;
                    }                    
                }
            }
            return false;
        }

        /// <summary>
        /// Called for a deletion, so this executor's date must no longer count. A null proposal
        /// from the remaining executors clears the order's date. An earlier proposal moves the
        /// order's date back to it. Otherwise the order is left alone and false is returned.
        /// </summary>
        internal bool PoprawDefinicjeXSZlecUsuwanie(XSZlec zlec, XSZlecWyk wykonawca) {
            if (zlec.dzZam != null && wykonawca.dzZam != null) {
                DateTime? dat = ZaproponujDateZamknieciaBezWyk(zlec.okresO.Value, zlec.syZlec, wykonawca.syStan);
                if (dat == null) {
                    zlec.dzZam = null;
                    return true;
                } else {
                    if (dat.Value < wykonawca.dzZam) {
                        zlec.dzZam = dat;
                        return true;
                    }
                }
            }
            return false;
        }

        internal XSZlecWyk Dodaj(IWin32Window oknoRodzica) {
            var frmXSZlecWyk = new FrmXSZlecWykDM(this.upr, this, okres);
            return frmXSZlecWyk.Dodaj(oknoRodzica);
        }

        internal XSZlecWyk Modyfikuj(XSZlecWyk ent, IWin32Window oknoRodzica) {
            var frmXSZlecWyk = new FrmXSZlecWykDM(this.upr, this, okres);
            return frmXSZlecWyk.Modyfikuj(ent, oknoRodzica);
        }

        /// <summary>
        /// The order correction runs before the executor row is written. The proposal queries leave
        /// out this executor by syStan, so they do not depend on its row already being stored.
        /// </summary>
        internal void DodajInt(XSZlecWyk ent, XSZlec zlec) {
            CntrlXSZlec cntrlZlec = new CntrlXSZlec(upr, okres);
            var dostep = upr.DajDostepBd();
            dostep.OtworzPolaczenie();
            try {
                dostep.OtworzTransakcje();
                if (PoprawDefinicjeXSZlecModyfikacja(zlec, ent)) {
                    cntrlZlec.ModyfikujInt(zlec);
                }
                ent.DopiszDataOtw();
                dostep.ZamknijTransakcje(true);
            } catch {
                dostep.ZamknijTransakcje(false);
                // The bare throw keeps the original exception and stack trace after the rollback.
                throw;
            } finally {
                dostep.ZamknijPolaczenie();
            }
        }

        /// <summary>
        /// Same transaction pattern as DodajInt, but it updates the existing executor row instead
        /// of inserting it.
        /// </summary>
        internal void ModyfikujInt(XSZlecWyk ent, XSZlec zlec) {
             CntrlXSZlec cntrlZlec = new CntrlXSZlec(upr, okres);
            var dostep = upr.DajDostepBd();
            dostep.OtworzPolaczenie();
            try {
                dostep.OtworzTransakcje();
                if (PoprawDefinicjeXSZlecModyfikacja(zlec, ent)) {
                    cntrlZlec.ModyfikujInt(zlec);
                }
                ent.Modyfikuj();
                dostep.ZamknijTransakcje(true);
            } catch {
                dostep.ZamknijTransakcje(false);
                throw;
            } finally {
                dostep.ZamknijPolaczenie();
            }
        }

        internal void Usun(XSZlecWyk ent) {
             CntrlXSZlec cntrlZlec = new CntrlXSZlec(upr, okres);
            // The order is read before the connection and transaction are opened, so this read is
            // not part of the transaction.
            XSZlec zlec = cntrlZlec.DajZlecenie(ent.okresO.Value,ent.syZlec);
            var dostep = upr.DajDostepBd();
            dostep.OtworzPolaczenie();
            try {
                dostep.OtworzTransakcje();
                if (PoprawDefinicjeXSZlecUsuwanie(zlec, ent)) {
                    cntrlZlec.ModyfikujInt(zlec);
                }
                ent.Usun();
                dostep.ZamknijTransakcje(true);
            } catch {
                dostep.ZamknijTransakcje(false);
                throw;
            } finally {
                dostep.ZamknijPolaczenie();
            }
        }
    }
}
