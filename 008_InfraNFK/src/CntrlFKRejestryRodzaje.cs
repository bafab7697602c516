/*
 * Backs the register-kinds dictionary form: it checks the user's permission, opens
 * FrmFKRejestryRodzaje for browsing or for picking one record, and fills that form's dataset for
 * the current period. State is shared across calls on one instance: the overloads taking a journal
 * kind store it in rdDziennika, and every data-loading method filters on it. The form is stored in
 * f, and a pick made in the form reaches Szukaj through BtnOKClick and znaleziony. Language edits
 * are saved as one translation row per period, language and register kind.
 */
using Infra;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Formy;
using Infra.Narzedzia;

using System.Windows.Forms;

using System;

/*
 * CntrlFKRejestryRodzaje - Rejestry Księgowe NFK
 */ 
namespace Infra.NFK
{
    /// <summary>
    /// Kontroler Rodzaje Rejestrów
    /// </summary>
    [InfraExecutable("Infra", "Rodzaje rejestrów")]
    [DbVersion(1,26)]
    public class CntrlFKRejestryRodzaje
    {
        /// <summary>
        /// BtnOKClick sets this. Szukaj clears it before its modal dialog and reads it once the dialog has closed.
        /// </summary>
        FKRejestryRodzaje znaleziony;
        /// <summary>
        /// The form most recently created by a PokazSlownik or Szukaj call that passed the
        /// permission check; stays null until then.
        /// </summary>
        FrmFKRejestryRodzaje f;
        Uprawnienia upr;
        /// <summary>
        /// '\0' means no journal-kind filter. The overloads without a journal kind leave it
        /// unchanged, so a filter set by an earlier call stays in force on the same instance.
        /// </summary>
        Char rdDziennika = '\0';
        /// <summary>
        /// Its okresO is the period key passed to every query and write below.
        /// </summary>
        XOkresy okres;
        public CntrlFKRejestryRodzaje(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }
        /// <summary>
        /// Returns a new instance on each call, so callers never share a filter, form or pick.
        /// </summary>
        public static CntrlFKRejestryRodzaje DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlFKRejestryRodzaje(upr,okres);
        }
        [InfraExecutable("Infra", "Zapisz wartości instalacyjne")]
        public void InstalujWartosci()
        {
            try
            {
                // The confirmation appears only if the write returns normally; any exception shows
                // the failure dialog instead.
                DaneInstalacyjne.DopiszDaneNFKOkresO(okres.okresO, upr.DajDostepBd());
                MessageBox.Show("Dane instalacyjne zostały zapisane");
            }
            catch (Exception e)
            {
                OknaDialogowe.DodawanieNiePowiodloSie(null, e);
            }
        }
 
        /// <summary>
        /// Pokazuje Słownik Rodzaje Rejestrów
        /// </summary>
        [InfraExecutable("Infra", "Rodzaje rejestrów")]
        [InfraPerm("FK", "SLOW", "REJRODZ")]
        public void PokazSlownik()
        {
             PokazSlownik(true, null);
        }

        /// <summary>
        /// Pokazuje Słownik Rodzaje Rejestrów
        /// </summary>
        /// <param name="modal">modalny</param>
        /// <param name="oknoRodzica">okno rodzica</param>
        public void PokazSlownik(Boolean modal, IWin32Window oknoRodzica)
        {
            // The same permission triple as the InfraPerm attribute on the parameterless overload.
            // If it is denied, a dialog is shown and no form is created.
            if (!upr.CzyUprawniony("FK", "SLOW", "REJRODZ"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
            // The third argument is false here and true in Szukaj, the only path that reads a pick
            // back.
            f = new FrmFKRejestryRodzaje(this,upr,false,okres);
            // ShowDialog blocks until the form closes, while Show returns at once and leaves the
            // form open.
            if (modal)
                f.ShowDialog(oknoRodzica);
            else
                f.Show(oknoRodzica);
        }
         /// <summary>
        /// Pokazuje Słownik Rodzaje Rejestrów
        /// </summary>
        /// <param name="rdDziennika">rodzaj dziennika</param>
        /// <param name="oknoRodzica">okno rodzica</param>
        public void PokazSlownik(Char rdDziennika, IWin32Window oknoRodzica)
        {
            PokazSlownik(rdDziennika, true, oknoRodzica);
        }
         /// <summary>
        /// Pokazuje Słownik Rodzaje Rejestrów
        /// </summary>
        /// <param name="rdDziennika">rodzaj dziennika</param>
        /// <param name="modal">modalny</param>
        /// <param name="oknoRodzica">okno rodzica</param>
        public void PokazSlownik(Char rdDziennika, Boolean modal, IWin32Window oknoRodzica)
        {
            if (!upr.CzyUprawniony("FK", "SLOW", "REJRODZ"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
            // Stored before the form is built, so the data the form loads is already filtered.
            this.rdDziennika = rdDziennika;
            f = new FrmFKRejestryRodzaje(this,upr,false,okres);
            if (modal)
                f.ShowDialog(oknoRodzica);
            else
                f.Show(oknoRodzica);
        }

        /// <summary>
        /// Pokazuje Słownik Rodzaje Rejestrów w trybie wyboru
        /// </summary>
        /// <param name="oknoRodzica">okno rodzica</param>
        /// <returns>znaleziony rekord</returns>
        public FKRejestryRodzaje Szukaj(IWin32Window oknoRodzica)
        {
            if (!upr.CzyUprawniony("FK", "SLOW", "REJRODZ"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return null;
            }
            // Cleared first so that closing the dialog without OK returns null rather than a
            // record picked in an earlier call.
            znaleziony = null;
            f = new FrmFKRejestryRodzaje(this, upr, true, okres);
            // Blocks while the form runs; BtnOKClick, if reached, sets znaleziony before this
            // returns.
            f.ShowDialog(oknoRodzica);
            return znaleziony;
        }

        /// <summary>
        /// Pokazuje Słownik Rodzaje Rejestrów w trybie wyboru
        /// </summary>
        /// <param name="rdDziennika">rodzaj dziennika</param>
        /// <param name="oknoRodzica">okno rodzica</param>
        /// <returns>znaleziony rekord</returns>
        public FKRejestryRodzaje Szukaj(Char rdDziennika,IWin32Window oknoRodzica)
        {
            if (!upr.CzyUprawniony("FK", "SLOW", "REJRODZ"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return null;
            }
            this.rdDziennika = rdDziennika;
            znaleziony = null;
            f = new FrmFKRejestryRodzaje(this, upr, true, okres);
            f.ShowDialog(oknoRodzica);
            return znaleziony;
        }
        /// <summary>
        /// Pobiera dane rodzaje rejestrów
        /// </summary>
        /// <param name="ds">ds</param>
        internal void GetDataWyk(DSFKRejestryRodzaje ds)
        {
            // Clearing first stops rows from an earlier load from accumulating. For example, after
            // Szukaj('K', w) only kind 'K' loads, while a fresh instance loads every kind for the
            // period.
            ds.FKRejestryRodzaje.Clear();
            if (rdDziennika != '\0')
            {
                FKRejestryRodzaje.DajWszystkoFrmFKRejestryRodzajeWykRdDziennika(ds, okres.okresO, rdDziennika);
            }
            else
            {
                FKRejestryRodzaje.DajWszystkoFrmFKRejestryRodzajeWyk(ds, okres.okresO);
            }
        }


        /// <summary>
        /// Kliknięcie OK
        /// </summary>
        /// <param name="ent">Aktualna encja</param>
        internal void BtnOKClick(FKRejestryRodzaje ent)
        {
            this.znaleziony = ent;
        }

        internal void GetDataWykWydruk(DSFKRejestryRodzaje ds, string syJezyka)
        {
            ds.FKRejestryRodzaje.Clear();
            // The same filter as GetDataWyk with the branches swapped; the language code is passed
            // through to the print query.
            if(rdDziennika=='\0')
            {
                FKRejestryRodzaje.DajWszystkoFrmFKRejestryRodzajeWykWydruk(ds, okres.okresO, syJezyka);
            }
            else
            {
                FKRejestryRodzaje.DajWszystkoFrmFKRejestryRodzajeWykRdDziennikaWydruk(ds, okres.okresO,rdDziennika, syJezyka);
            }
        }
 
        internal void GetDataJez(DSFKRejestryRodzaje ds, string syJezyka)
        {
            // Both tables are emptied; the translations are filtered like the rows, but the
            // language list is always loaded in full.
            ds.FKRejestryRodzajeJez.Clear();
            ds.XJezyki.Clear();
            if(rdDziennika!='\0')
                FKRejestryRodzajeJez.GetTranslationsByJournal(ds, okres.okresO,rdDziennika, syJezyka);
            else
                FKRejestryRodzajeJez.GetTranslationsForRegisters(ds, okres.okresO, syJezyka);
            XJezyki.DajWszystko(ds);
        }

        internal void SupressKeyEvents(bool value)
        {
            // Requires f to be set, that is, a form must already have been opened through this
            // instance.
            f.SupressKeyEvents(value);
        }

        internal void AktualizacjaJezyk(string syJezyka, string rdRejestru, string tlumaczenie)
        {
            // Insert or update by period, language and register kind. A new row gets the current
            // login and time as both of its user/time pairs, while an existing row updates only
            // oper, dataCzas and LanguageName.
            FKRejestryRodzajeJez rec = FKRejestryRodzajeJez.GetByKey(okres.okresO, syJezyka, rdRejestru);
            if (rec == null)
            {
                rec = new FKRejestryRodzajeJez(okres.okresO, syJezyka, rdRejestru, tlumaczenie,
                   upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                rec.Dopisz();
            }
            else
            {
                rec.oper = upr.Login;
                rec.dataCzas = DateTime.Now;
                rec.LanguageName = tlumaczenie;
                rec.Update();
            }
        }
    }
}
