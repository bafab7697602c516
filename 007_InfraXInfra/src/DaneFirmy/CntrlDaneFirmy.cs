/*
 * Manages a per-period dictionary of company records (code "XFC") and their correspondence
 * addresses and logos, scoped to the period in `okres`. Public entry points check the
 * "XX/SLOW/FIRMACECHY" permission and then open `FrmDaneFirmy` modally. The forms call back into
 * the internal methods to load data, open edit forms and save changes. Record and address writes
 * run inside a transaction taken from `upr.DajDostepBd()`: it commits on success and rolls back
 * and rethrows on error. `znaleziony` carries the record picked in selection mode from the form
 * back to `Szukaj`.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Formy;
using Infra.Narzedzia;



namespace Infra.XInfra.DaneFirmy
{
    [InfraExecutable("Infra", "Dane firmy")]
    public class CntrlDaneFirmy
    {
        /// <summary>
        /// Static, so the instance methods and the static `DajDomyslneXFirmaCechy` use the same
        /// code, and every lookup filters by it together with `okres.okresO`.
        /// </summary>
        static string sySlow = "XFC";
        Uprawnienia upr;
        /// <summary>
        /// Result slot for `Szukaj`: it is reset on each call and stays null unless the form calls
        /// `UstawZnaleziony` before the dialog closes.
        /// </summary>
        XFirmaCechy znaleziony = null;
        XOkresy okres;

        public CntrlDaneFirmy(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public string SySlow
        {
            get { return sySlow; }
        }

        /// <summary>
        /// For "PL" the base name is returned directly. For any other language the translated name
        /// is used unless it is an empty string; for example, "EN" with `nzSlowJez` equal to ""
        /// falls back to `no.nzSlow`.
        /// </summary>
        public string NzSlow(string syJezyka)
        {
            XNagObEw no = XNagObEw.DajXNagObEw(sySlow);
            if (syJezyka == "PL") return no.nzSlow;
            XNagObEwJez nzJez = XNagObEwJez.DajObiekt(syJezyka, sySlow);
            if (nzJez.nzSlowJez != "") return nzJez.nzSlowJez;
            else return no.nzSlow;
        }

        /// <summary>
        /// Static, so callers can get the record for a period without building a controller.
        /// </summary>
        public static XFirmaCechy DajDomyslneXFirmaCechy(XOkresy okres)
        {
            return XFirmaCechy.DajObiektAktywny(okres.okresO, sySlow);
        }

        public static CntrlDaneFirmy DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlDaneFirmy(upr, okres);
        }

        [InfraExecutable("Infra", "Dane firmy")]
        [InfraPerm("XX", "SLOW", "FIRMACECHY")]
        public void PokazSlownik()
        {
            // Checked before any form is built, so a user without the permission only sees the
            // refusal dialog.
            if (!upr.CzyUprawniony("XX", "SLOW", "FIRMACECHY"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
            // Passes false for the flag that `Szukaj` sets to true.
            FrmDaneFirmy frm = new FrmDaneFirmy(this, upr, false, okres);
            frm.ShowDialog();
        }

        public XFirmaCechy Szukaj(IWin32Window oknoRodzica)
        {
            znaleziony = null;
            if (!upr.CzyUprawniony("XX", "SLOW", "FIRMACECHY"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return null;
            }
            FrmDaneFirmy frm = new FrmDaneFirmy(this, upr, true, okres);
            // `ShowDialog` blocks until the form closes, so `znaleziony` read next holds whatever
            // the form stored through `UstawZnaleziony`.
            frm.ShowDialog(oknoRodzica);
            return znaleziony;
        }

        internal void UstawZnaleziony(XFirmaCechy ent)
        {
            znaleziony = ent;
        }

        internal void GetData(DSDaneFirmy ds)
        {
            // Both tables are emptied before refilling, so repeated calls replace the rows instead
            // of appending to them.
            ds.XFirmaCechyKoresp.Clear();
            ds.XFirmaCechy.Clear();
            XFirmaCechy.DajWszystkoDlaCechOgolnych(ds, okres.okresO);
            XFirmaCechyKoresp.DajWszystkoDlaDFAdresyKoresp(ds, okres.okresO);
        }

        internal void Metryczka(string syPodm, int nrKol, IWin32Window oknoRodzica)
        {
            FrmDaneFirmyMetryczkaFirmy frmMetrFirmy = new FrmDaneFirmyMetryczkaFirmy(upr, this, syPodm, nrKol, okres);
            frmMetrFirmy.ShowDialog(oknoRodzica);
        }

        internal bool SprawdzSyPodm(string syPodm)
        {
            // The result is inverted: true means `syPodm` is not yet used in this dictionary and
            // period.
            if (XFirmaCechy.CzyIstnieje(okres.okresO, sySlow, syPodm)) return false;
            else return true;
        }

        internal bool CzyPierwszyPodmiotWKluczu()
        {
            // True only when the count for this dictionary and period is zero.
            if (XFirmaCechy.IlePodmiotówWSySlowOkresO(sySlow, okres.okresO) == 0) return true;
            else return false;
        }

        internal XFirmaCechy Dopisz(DSDaneFirmy ds, IWin32Window oknoRodzica)
        {
            FrmDaneFirmyCechyOgolneDM frmDM = new FrmDaneFirmyCechyOgolneDM(upr, this, ds, okres);
            return frmDM.Dopisz(sySlow, oknoRodzica);
        }

        internal XFirmaCechy Modyfikuj(DSDaneFirmy ds, XFirmaCechy ent, IWin32Window oknoRodzica)
        {
            FrmDaneFirmyCechyOgolneDM frmDM = new FrmDaneFirmyCechyOgolneDM(upr, this, ds, okres);
            return frmDM.Modyfikuj(ent, oknoRodzica);
        }

        internal void DopiszInt(XFirmaCechy ent)
        {

            Infra.Bazy.DostepBd bd = upr.DajDostepBd();
            bd.OtworzPolaczenie();
            bd.OtworzTransakcje();
            // The clearing of active flags and the insert share one transaction. On any exception
            // both are rolled back, the connection is closed and the exception is rethrown to the
            // calling form.
            try
            {
                // A new record saved as active first marks every existing record of this
                // dictionary and period inactive.
                if ((bool)ent.aktywny) XFirmaCechy.UstawWszystkieNieaktywne(sySlow, okres.okresO);
                ent.Dopisz();
                bd.ZamknijTransakcje(true);
                bd.ZamknijPolaczenie();
            }
            catch (Exception e)
            {
                bd.ZamknijTransakcje(false);
                bd.ZamknijPolaczenie();
                throw e;
            }
        }

        internal void ModyfikujInt(XFirmaCechy ent, XFirmaCechy modyfikowany, XFirmaCechy nowy)
        {
            Infra.Bazy.DostepBd bd = upr.DajDostepBd();
            bd.OtworzPolaczenie();
            bd.OtworzTransakcje();
            try
            {
                // When `ent` is not active but `modyfikowany` is, `ent` is saved and then `nowy`
                // is marked active. Otherwise `ent` is saved and, if active, marked active again
                // through `UstawAktywny`, all inside the same transaction.
                if (!(bool)ent.aktywny && (bool)modyfikowany.aktywny)
                {
                    ent.Modyfikuj(okres);
                    XFirmaCechy.UstawAktywny(nowy.sySlow, (int)nowy.okresO, nowy.syPodm);
                }
                else
                {
                    ent.Modyfikuj(okres);
                    if ((bool)ent.aktywny) XFirmaCechy.UstawAktywny(ent.sySlow, (int)ent.okresO, ent.syPodm);
                }
                bd.ZamknijTransakcje(true);
                bd.ZamknijPolaczenie();
            }
            catch (Exception e)
            {
                bd.ZamknijTransakcje(false);
                bd.ZamknijPolaczenie();
                throw e;
            }
        }

        internal void Usun(XFirmaCechy ent, XFirmaCechy nowy)
        {
            Infra.Bazy.DostepBd bd = upr.DajDostepBd();
            bd.OtworzPolaczenie();
            bd.OtworzTransakcje();
            try
            {
                // When the deleted record is active, `nowy` is marked active in the same
                // transaction. A rollback then also undoes the delete.
                if ((bool)ent.aktywny)
                {
                    ent.Usun(okres);
                    XFirmaCechy.UstawAktywny(nowy.sySlow, (int)nowy.okresO, nowy.syPodm);
                }
                else
                {
                    ent.Usun(okres);
                }
                bd.ZamknijTransakcje(true);
                bd.ZamknijPolaczenie();
            }
            catch (Exception e)
            {
                bd.ZamknijTransakcje(false);
                bd.ZamknijPolaczenie();
                throw e;
            }
        }

        internal XFirmaCechy DajObiekt(string syPodm)
        {
            return XFirmaCechy.DajObiekt(okres.okresO, sySlow, syPodm);
        }

        internal int IlePodmiotow()
        {
            return XFirmaCechy.IlePodmiotówWSySlowOkresO(sySlow, okres.okresO);
        }

        internal XFirmaCechyKoresp DopiszAdres(XFirmaCechy firma, IWin32Window oknoRodzica)
        {
            FrmDaneFirmyAdresyKorespDM frmDM = new FrmDaneFirmyAdresyKorespDM(upr, this, firma, okres);
            return frmDM.Dopisz(oknoRodzica);
        }

        internal void DopiszAdresInt(XFirmaCechyKoresp ent)
        {
            Infra.Bazy.DostepBd bd = upr.DajDostepBd();
            bd.OtworzPolaczenie();
            bd.OtworzTransakcje();
            try
            {
                // An `nrKol` of 0 means no number is assigned yet, so the next one for this
                // period, dictionary and company is taken inside the transaction before the
                // insert.
                if (ent.nrKol == 0) ent.nrKol = XFirmaCechyKoresp.DajNrKol(ent.okresO, ent.sySlow, ent.syPodm);
                // Only when the new address is flagged default are the existing default flags for
                // that company cleared, before the insert.
                if ((bool)ent.domyslny) XFirmaCechyKoresp.OdznaczDomyslne(ent.okresO, ent.sySlow, ent.syPodm);
                ent.Dopisz();
                bd.ZamknijTransakcje(true);
                bd.ZamknijPolaczenie();
            }
            catch (Exception e)
            {
                bd.ZamknijTransakcje(false);
                bd.ZamknijPolaczenie();
                throw e;
            }
        }

        internal XFirmaCechyKoresp ModyfikujAdres(XFirmaCechyKoresp koresp, XFirmaCechy firma, IWin32Window oknoRodzica)
        {
            FrmDaneFirmyAdresyKorespDM frmDM = new FrmDaneFirmyAdresyKorespDM(upr, this, firma, okres);
            return frmDM.Modyfikuj(koresp, oknoRodzica);
        }

        internal void ModyfikujAdresInt(XFirmaCechyKoresp ent)
        {
            Infra.Bazy.DostepBd bd = upr.DajDostepBd();
            bd.OtworzPolaczenie();
            bd.OtworzTransakcje();
            try
            {
                // Same clearing as on insert, so a modified address flagged default replaces the
                // previous default.
                if ((bool)ent.domyslny) XFirmaCechyKoresp.OdznaczDomyslne(ent.okresO, ent.sySlow, ent.syPodm);
                ent.Modyfikuj();
                bd.ZamknijTransakcje(true);
                bd.ZamknijPolaczenie();
            }
            catch (Exception e)
            {
                bd.ZamknijTransakcje(false);
                bd.ZamknijPolaczenie();
                throw e;
            }
        }

        /// <summary>
        /// Unlike the other write methods, this and `UsunAdres` open no connection or transaction
        /// here.
        /// </summary>
        internal void UstawDomyslny(XFirmaCechyKoresp ent)
        {
            ent.UstawDomyslny();
        }

        internal void UsunAdres(XFirmaCechyKoresp ent)
        {
            ent.Usun();
        }

        internal XFirmaCechyLogo DajLogo(string syPodm)
        {
            return XFirmaCechyLogo.DajObiekt(okres.okresO, sySlow, syPodm);
        }

        internal void ZapiszLogo(string fileName, string syPodm)
        {
            // The whole file is read into memory. A length above `int.MaxValue` makes `int.Parse`
            // throw `OverflowException`.
            System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open);
            byte[] bLogo = new byte[fs.Length];
            fs.Read(bLogo, 0, int.Parse(fs.Length.ToString()));

            XFirmaCechyLogo ent = XFirmaCechyLogo.DajObiekt(okres.okresO, sySlow, syPodm);
            // An existing logo for this company and period is updated in place; otherwise a new
            // one is inserted. Both paths stamp the current login and time.
            if (ent != null)
            {
                ent.logo = bLogo;
                ent.oper = upr.Login;
                ent.dataCzas = DateTime.Now;
                try
                {
                    ent.Modyfikuj();
                }
                catch (Exception e)
                {
                    // Save failures are shown in a dialog instead of being thrown, unlike the
                    // transactional methods above.
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(null, e);
                }
            }
            else
            {
                ent = new XFirmaCechyLogo(okres.okresO, sySlow, syPodm, bLogo, upr.Login, DateTime.Now);
                try
                {
                    ent.Dopisz();
                }
                catch (Exception e)
                {
                    OknaDialogowe.DodawanieNiePowiodloSie(null, e);
                }
            }
            // Closed only after the save attempt.
            fs.Close();
        }

    }
}
