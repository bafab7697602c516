/*
 * Controls the TPK project list dictionary. It checks the FK/SLOW/PROJEKTYTPK permission, then
 * opens FrmFKWykazProjektyTPK so the user can browse the list or pick an entry, and it opens
 * FrmFKWykazProjektyTPKDM for add and edit dialogs. Every form gets the same permissions, the same
 * period and this controller, so the forms call back here to add, modify, delete or reload data.
 * Writes go through FKWykazProjektyTPK methods. Deletion also removes the project's account
 * definitions and accounts, all inside one transaction.
 */
using System;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.Narzedzia;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// kontroler Wykazu projektów TPK
    /// </summary>
    [InfraExecutable("Infra", "Wykaz projektów TPK")]
    public class CntrlFKWykazProjektyTPK
    {
        /// <summary>
        /// Permissions are used for access checks and database access, and the period is kept
        /// alongside them; both are passed unchanged to every form this controller creates.
        /// </summary>
        Uprawnienia upr;
        XOkresy okres;

        /// <summary>
        /// konstruktor kontrolera słownika "Wykaz projektów TPK"
        /// </summary>
        public CntrlFKWykazProjektyTPK(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Factory that returns a new controller on each call; no instance is cached.
        /// </summary>
        public static CntrlFKWykazProjektyTPK DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlFKWykazProjektyTPK(upr, okres);
        }

        /// <summary>
        /// pokaż słownik "Wykaz projektów TPK" w trybie modalnym
        /// </summary>
        [InfraExecutable("NFK", "Wykaz projektów TPK")]
        [InfraPerm("FK", "SLOW", "PROJEKTYTPK")]
        public void PokazSlownik()
        {
            // The overload below repeats this check, so a denied user sees the message from here
            // and the overload is never reached.
            if(!upr.CzyUprawniony("FK", "SLOW", "PROJEKTYTPK"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }

            PokazSlownik(true, null);
        }

        public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
        {
            if (!upr.CzyUprawniony("FK", "SLOW", "PROJEKTYTPK"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }

            FrmFKWykazProjektyTPK ofrmFKWykazProjektyTPK = new FrmFKWykazProjektyTPK(upr, this, okres);

            // Modal display blocks until the form closes; non-modal display returns at once and
            // leaves the form owned by oknoRodzica, which may be null.
            if (modal)
                ofrmFKWykazProjektyTPK.ShowDialog(oknoRodzica);
            else
                ofrmFKWykazProjektyTPK.Show(oknoRodzica);
        }

        /// <summary>
        /// Funkcja modalna wyszukiwania pozycji w słowniku
        /// </summary>
        /// <returns>FKWykazProjektyTPK - pozycja słownika</returns>
        public FKWykazProjektyTPK Szukaj(IWin32Window oknoRodzica)
        {
            if (!upr.CzyUprawniony("FK", "SLOW", "PROJEKTYTPK"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                // Callers must treat null as no selection, since a denied search also ends here.
                return null;
            }

            FrmFKWykazProjektyTPK ofrmFKWykazProjektyTPK = new FrmFKWykazProjektyTPK(upr, this, okres);
            FKWykazProjektyTPK ent = ofrmFKWykazProjektyTPK.Szukaj(oknoRodzica);

            return ent;
        }

        /// <summary>
        /// funkcja modalna dodania pozycji do słownika
        /// </summary>
        /// <remarks>Powinna być wywoływana tylko przez frmFKWykazProjektyTPK</remarks>
        internal FKWykazProjektyTPK Dodaj(IWin32Window oknoRodzica)
        {
            // There is no permission check here; it relies on being reached from the list form,
            // whose opening was already guarded.
            FrmFKWykazProjektyTPKDM ofrmFKWykazProjektyTPKDM = new FrmFKWykazProjektyTPKDM(upr, this, okres);
            return ofrmFKWykazProjektyTPKDM.Dodaj(oknoRodzica);
        }

        /// <summary>
        /// funkcja modalna modyfikacji danych pozycji słownika
        /// </summary>
        /// <remarks>FKWykazProjektyTPK - pozycja modyfikowana
        /// Powinna być wywoływana tylko przez frmFKWykazProjektyTPK</remarks>
        internal FKWykazProjektyTPK Modyfikuj(FKWykazProjektyTPK ent, IWin32Window oknoRodzica)
        {
            FrmFKWykazProjektyTPKDM ofrmFKWykazProjektyTPKDM = new FrmFKWykazProjektyTPKDM(upr, this, okres);
            return ofrmFKWykazProjektyTPKDM.Modyfikuj(ent, oknoRodzica);
        }

        /// <summary>
        /// funkcja wprowadzenia pozycji do SQL
        /// </summary>
        internal void DodajInt(FKWykazProjektyTPK ent)
        {
            // Thin wrapper so the forms write through the controller; the insert runs on the
            // entity's shared static database access.
            ent.Dopisz();
        }

        /// <summary>
        /// funkcja modyfikacji danych pozycji słownika
        /// </summary>
        /// <remarks>FKWykazProjektyTPK - pozycja modyfikowana</remarks>
        internal void ModyfikujInt(FKWykazProjektyTPK ent)
        {
            ent.Modyfikuj();
        }

        /// <summary>
        /// proceduara usuwania danych pozycji słownika FKWykazProjektyTPK
        /// </summary>
        /// <remarks>FKWykazProjektyTPK - pozycja usuwana</remarks>
        internal void Usun(FKWykazProjektyTPK ent)
        {
            // The transaction is opened before any delete, so definitions, accounts and the entry
            // are removed together or not at all.
            DostepBd baza = upr.DajDostepBd();
            baza.OtworzPolaczenie();
            baza.OtworzTransakcje();
            try
            {
                if (XTPKProjekty.IleKontWProjekcie(ent.symbolProjektu) > 0)
                {
                    // If the user answers anything other than Yes, nothing is deleted, and the
                    // still empty transaction is committed below.
                    if (OknaDialogowe.QuestionSzablon("W projekcie planu kont " + ent.symbolProjektu.ToString() + " - '" + ent.nzProjektu + "' są wprowadzone konta. Usunąć konta dotyczące tego projektu?", "Uwaga!") == DialogResult.Yes)
                    {
                        // Definitions and accounts are removed before the entry itself, so nothing
                        // for this project remains when its row goes.
                        FKTPKDefinicjaKontaProjekty.UsunDefinicjeProjektu(ent.symbolProjektu);
                        XTPKProjekty.UsunKontaProjektu(ent.symbolProjektu);
                        ent.Usun();
                    }
                }
                else
                {
                    ent.Usun();
                }

                baza.ZamknijTransakcje(true);
                baza.ZamknijPolaczenie();
            }
            catch (Exception ex)
            {
                // Any failure rolls back every deletion made so far and rethrows to the caller.
                baza.ZamknijTransakcje(false);
                baza.ZamknijPolaczenie();
                throw ex;
            }
        }
        
        /// <summary>
        /// pobranie pełnego zbioru dannych typu DSFKWykazProjektyTPK
        /// </summary>
        internal DSFKWykazProjektyTPK GetData(DSFKWykazProjektyTPK ds)
        {
            // Clearing first makes a reload replace the rows instead of merging into old ones;
            // DajWszystko fills this same DataSet and returns it.
            ds.FKWykazProjektyTPK.Clear();
            return FKWykazProjektyTPK.DajWszystko(ds) as DSFKWykazProjektyTPK;
        }
    }
}
