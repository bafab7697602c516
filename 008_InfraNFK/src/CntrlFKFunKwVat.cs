/*
 * Opens the dictionary of VAT qualification functions, either for browsing (PokazSlownik) or as a
 * modal picker (Szukaj), and refuses with a dialog when the FK/SLOW/FUNKWVAT permission is
 * missing. Each entry point first stores its optional filters (jakiVat, dataObOd) on the instance
 * and then builds FrmFKFunKwVat with this controller. The form calls back into the Get… methods to
 * fill its dataset, into BtnOKClick to report a choice, and into AktualizacjaJezyk to save names
 * in other languages. The filters must therefore be set before the form is created.
 */
using System;
using System.Windows.Forms;
using Infra.Formy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.NFK;
using Infra.Standardy;

namespace Infra.NFK {
    [InfraExecutable("Infra", "Funkcje kwalifikacji podatku VAT")]
    public class CntrlFKFunKwVat {

        /// <summary>
        /// Picker result. BtnOKClick writes it and Szukaj reads it after the modal form closes.
        /// </summary>
        private FKFunKwVat znaleziony;
        /// <summary>
        /// The most recently created form. SupressKeyEvents forwards to it, so a form must already
        /// have been created.
        /// </summary>
        private FrmFKFunKwVat f;
        private Uprawnienia upr;
        /// <summary>
        /// '\0' means no filter on VAT kind. Only the overloads that take a kind set it, and it
        /// keeps its value for later calls on the same instance.
        /// </summary>
        private char jakiVat;
        private XOkresy okres;
        internal DateTime dataObOd = DateTime.Today;

        public CntrlFKFunKwVat(Uprawnienia upr, XOkresy okres) {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Each call creates a fresh instance, so filters and results are not shared between
        /// handles.
        /// </summary>
        public static CntrlFKFunKwVat DajUchwyt(Uprawnienia upr, XOkresy okres) {
            return new CntrlFKFunKwVat(upr, okres);
        }

        [InfraExecutable("Infra", "Funkcje kwalifikacji podatku VAT")]
        [InfraPerm("FK", "SLOW", "FUNKWVAT")]
        public void PokazSlownik() {
            PokazSlownik(true, null);
        }

        /// <summary>
        /// modal picks ShowDialog, which blocks until the form closes, over Show, which returns at
        /// once. The form's third argument is false here and true in Szukaj, which separates
        /// browsing from picking.
        /// </summary>
        public void PokazSlownik(bool modal,
        IWin32Window oknoRodzica) {
            if (!upr.CzyUprawniony("FK", "SLOW", "FUNKWVAT")) {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
            // Resets the date so that a date from an earlier call on this instance does not carry
            // over.
            dataObOd = DateTime.Today;
            f = new FrmFKFunKwVat(this, upr, false, okres);
            if (modal) f.ShowDialog(oknoRodzica);
            else f.Show(oknoRodzica);
        }

        public void PokazSlownik(DateTime dataObOd,
        IWin32Window oknoRodzica) {
            PokazSlownik(dataObOd, true, oknoRodzica);
        }

        public void PokazSlownik(DateTime dataObOd, bool modal,
        IWin32Window oknoRodzica) {
            if (!upr.CzyUprawniony("FK", "SLOW", "FUNKWVAT")) {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
            this.dataObOd = dataObOd;
            f = new FrmFKFunKwVat(this, upr, false, okres);
            if (modal) f.ShowDialog(oknoRodzica);
            else f.Show(oknoRodzica);
        }

        public void PokazSlownik(char jakiVat, DateTime dataObOd,
        IWin32Window oknoRodzica) {
            PokazSlownik(jakiVat, dataObOd, true, oknoRodzica);
        }

        public void PokazSlownik(char jakiVat, DateTime dataObOd, bool modal,
        IWin32Window oknoRodzica) {
            if (!upr.CzyUprawniony("FK", "SLOW", "FUNKWVAT")) {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
            this.jakiVat = jakiVat;
            this.dataObOd = dataObOd;
            f = new FrmFKFunKwVat(this, upr, false, okres);
            if (modal) f.ShowDialog(oknoRodzica);
            else f.Show(oknoRodzica);
        }

        /// <summary>
        /// Picker mode: the form is always modal, and this returns whatever BtnOKClick stored in
        /// znaleziony. That field is cleared before the form is shown, so a call that the user
        /// cancels returns null.
        /// </summary>
        public FKFunKwVat Szukaj(IWin32Window oknoRodzica) {
            if (!upr.CzyUprawniony("FK", "SLOW", "FUNKWVAT")) {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return(null);
            }
            znaleziony = null;
            f = new FrmFKFunKwVat(this, upr, true, okres);
            f.ShowDialog(oknoRodzica);
            return znaleziony;
        }

        public FKFunKwVat Szukaj(DateTime dataObOd,
        IWin32Window oknoRodzica) {
            if (!upr.CzyUprawniony("FK", "SLOW", "FUNKWVAT")) {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return(null);
            }
            this.dataObOd = dataObOd;
            znaleziony = null;
            f = new FrmFKFunKwVat(this, upr, true, okres);
            f.ShowDialog(oknoRodzica);
            return znaleziony;
        }

        public FKFunKwVat Szukaj(char jakiVat, DateTime dataObOd,
        IWin32Window oknoRodzica) {
            if (!upr.CzyUprawniony("FK", "SLOW", "FUNKWVAT")) {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return(null);
            }
            this.jakiVat = jakiVat;
            this.dataObOd = dataObOd;
            znaleziony = null;
            f = new FrmFKFunKwVat(this, upr, true, okres);
            f.ShowDialog(oknoRodzica);
            return znaleziony;
        }

        /// <summary>
        /// Clearing the table first makes a repeated load replace rows rather than append them. The
        /// period okres.okresO is always passed, and the VAT kind is added only when jakiVat is
        /// set.
        /// </summary>
        internal void GetDataWyk(DSFKFunKwVat ds) {
            ds.FKFunKwVat.Clear();
            if (jakiVat != 0) {
                FKFunKwVat.DajWszystkoFrmFKFunKwVatWykJakiVat(ds,
                okres.okresO, jakiVat);
                return;
            }
            FKFunKwVat.DajWszystkoFrmFKFunKwVatWyk(ds, okres.okresO);
        }

        internal void BtnOKClick(FKFunKwVat ent) {
            znaleziony = ent;
        }

        /// <summary>
        /// Same choice as GetDataWyk, with the test inverted, plus the language symbol for the
        /// printout.
        /// </summary>
        internal void GetDataWykWydruk(DSFKFunKwVat ds, string syJezyka) {
            ds.FKFunKwVat.Clear();
            if (jakiVat == 0) {
                FKFunKwVat.DajWszystkoFrmFKFunKwVatWykWydruk(ds,
                okres.okresO, syJezyka);
                return;
            }
            FKFunKwVat.DajWszystkoFrmFKFunKwVatWykJakiVatWydruk(ds,
            okres.okresO, syJezyka, jakiVat);
        }

        /// <summary>
        /// Both tables are cleared, and the language list is loaded after the names whichever
        /// filter applies.
        /// </summary>
        internal void GetDataJez(DSFKFunKwVat ds, string syJezyka) {
            ds.FKFunKwVatJez.Clear();
            ds.XJezyki.Clear();
            if (jakiVat != 0) {
                FKFunKwVat.DajWszystkoFrmFKFunKwVatJezJakiVat(ds,
                okres.okresO, jakiVat, syJezyka);
            } else {
                FKFunKwVat.DajWszystkoFrmFKFunKwVatJez(ds,
                okres.okresO, syJezyka);
            }
            XJezyki.DajWszystko(ds);
        }

        internal void SupressKeyEvents(bool value) {
            f.SupressKeyEvents(value);
        }

        internal void AktualizacjaJezyk(string syJezyka, int rokObOd, int mcObOd,
        string syFunKwVat, string jakiVat,
        string nzFunkcji1Jez, string nzFunkcji2Jez) {
            // Only the exact text "Należny" maps to 'A'; any other string, for example
            // "Naliczony", maps to 'B'.
            char kodJakiVat = '\0';
            if (jakiVat == "Należny") {
                kodJakiVat = 'A';
            } else {
                kodJakiVat = 'B';
            }
            // The lookup uses only the language and function symbols, not the year, month or VAT
            // kind.
            FKFunKwVatJez entJez = FKFunKwVatJez.DajObiekt(syJezyka,
            syFunKwVat);
            if (entJez == null) {
                // A new record gets the current login and time as both its creating and its
                // modifying operator and time.
                entJez = new FKFunKwVatJez(rokObOd, mcObOd, syJezyka, kodJakiVat,
                syFunKwVat, nzFunkcji1Jez, nzFunkcji2Jez,
                upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                entJez.Dopisz();
                // Without this return the new record would fall through and be modified as well.
                return;
            }
            // An existing record keeps its year, month and VAT kind; only the operator, time and
            // the two names change.
            entJez.oper = upr.Login;
            entJez.dataCzas = DateTime.Now;
            entJez.nzFunkcjiJez1 = nzFunkcji1Jez;
            entJez.nzFunkcjiJez2 = nzFunkcji2Jez;
            entJez.Modyfikuj();
        }

    } //CntrlFKFunKwVat

} //Infra.NFK
