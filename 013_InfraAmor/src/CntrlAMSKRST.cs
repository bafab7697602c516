using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;
using System;
using System.Windows.Forms;

namespace Infra.Amor {
    /// <summary>
    /// Klasa kontrolera słownika KŚT.
    /// </summary>
    [InfraExecutable("NAM", "Klasyfikacja Środków Trwałych")]
    public class CntrlAMSKRST {
        /// <summary>
        /// Prywatne pole uchwytu klasy uprawnień.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Prywatne pole uchwytu klasy okresu.
        /// </summary>
        private XOkresy okres;

        /// <summary>
        /// Konstruktor klasy.
        /// </summary>
        /// <param name="upr">Uchwyt klasy uprawnień.</param>
        /// <param name="okres">Uchwyt klasy okresu.</param>
        public CntrlAMSKRST(Uprawnienia upr, XOkresy okres) {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Metoda zwracająca nowy uchwyt klasy kontrolera słownika KŚT.
        /// </summary>
        /// <param name="upr">Uchwyt klasy uprawnień.</param>
        /// <param name="okres">Uchwyt klasy okresu.</param>
        /// <returns>Nowy uchwyt klasy kontrolera słownika KŚT.</returns>
        public static CntrlAMSKRST DajUchwyt(Uprawnienia upr, XOkresy okres) {
            return new CntrlAMSKRST(upr, okres);
        }

        /// <summary>
        /// Metoda wyświetla formularz słownika Klasyfikacji Środków Trwałych (KŚT) jako okno modalne.
        /// </summary>
        [InfraExecutable("NAM", "Klasyfikacja Środków Trwałych")]
        [InfraPerm("NAM", "SLOW", "KRST")]
        public void PokazSlownik() {
            // Modal, with no parent window and no highlighted entry.
            PokazSlownik(true, null, null);
        }

        /// <summary>
        /// Metoda wyświetla formularz słownika Klasyfikacji Środków Trwałych (KŚT) z domyślnymi uprawnieniami.
        /// </summary>
        /// <param name="modal">Pokazuje formę odpowiednio jako okno modalne lub bez modalności.</param>
        /// <param name="oknoRodzica">Obiekt rodzica okna.</param>
        /// <param name="obiekt">Obiekt podświetlony (domyślnie null).</param>
        public void PokazSlownik(bool modal, IWin32Window oknoRodzica, AMSKRST obiekt = null) {
            // The check sits in this overload, so a call through either PokazSlownik overload
            // without the NAM/SLOW/KRST right only shows the dialog and opens nothing.
            if (!upr.CzyUprawniony("NAM", "SLOW", "KRST")) {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
            if (modal) {
                using (FrmAMSKRST frm = new FrmAMSKRST(this, upr, okres, obiekt)) {
                    frm.ShowDialog(oknoRodzica);
                }
            }
            else {
                // Show returns at once, so the form cannot sit in a using block. Disposing it here
                // would close the window. Windows Forms disposes a form opened with Show when it
                // is closed.
                FrmAMSKRST frm = new FrmAMSKRST(this, upr, okres, obiekt);
                frm.Show(oknoRodzica);
            }
        }

        /// <summary>
        /// Metoda uruchamia dialogowe okno wyszukiwania element.
        /// </summary>
        /// <param name="owner">Obiekt rodzica formularza.</param>
        /// <param name="obiekt">Obiekt wstępny wyszukiwania.</param>
        /// <returns>Zwraca znaleziony obiekt lub null dla anulowania.</returns>
        public AMSKRST Szukaj(Form owner, AMSKRST obiekt = null) {
            using (FrmAMSKRST frm = new FrmAMSKRST(this, upr, okres, obiekt)) {
                // Called before ShowDialog, because ShowDialog blocks until the window closes.
                frm.Szukaj();
                // Any result other than OK, including closing the window, returns null.
                if (frm.ShowDialog(owner) == DialogResult.OK) {
                    return frm.DaneWprowadzoneWybranyObiekt;
                }
                else {
                    return null;
                }
            }
        }

        /// <summary>
        /// Metoda importuj listę obiektów słownika do dataset'a.
        /// </summary>
        /// <param name="ds">Zbiór danych dataset wynikowy.</param>
        public void GetData(System.Data.DataSet ds) {
            // The year comes from the global year selection, not from the okres passed to the
            // constructor.
            AMSKRST.DajWszystko(WyborRoku.CntrlWyborRoku.Rok, ds);
        }

        /// <summary>
        /// Metoda usuwa element z bazy danych.
        /// </summary>
        /// <param name="obiekt">Obiekt słownika wskazywany do usunięcia.</param>
        /// <returns>Zwraca true dla powodzenia usunięcia.</returns>
        public bool Usun(AMSKRST obiekt) {
            // The operator login and time are stamped on the object before Usun runs, so the
            // deletion carries who made it and when.
            obiekt.oper = upr.Login;
            obiekt.dataCzas = DateTime.Now;
            return obiekt.Usun();
        }

        /// <summary>
        /// Metoda dodaje element do bazy danych.
        /// </summary>
        /// <param name="owner">Obiekt rodzica wywołania formularza.</param>
        /// <returns>Zwraca element wprowadzony lub null dla anulowania.</returns>
        public AMSKRST Dopisz(Form owner) {
            // A null object opens the form for a new entry. Modyfikuj passes the edited one
            // instead.
            using (FrmAMSKRSTDM frm = new FrmAMSKRSTDM(upr, this, null)) {
                if (frm.ShowDialog(owner) == DialogResult.OK) {
                    return frm.DaneWprowadzoneObiekt;
                }
                else {
                    return null;
                }
            }
        }

        /// <summary>
        /// Metoda modyfikuje element w bazie danych.
        /// </summary>
        /// <param name="owner">Obiekt rodzica wywołania formularza.</param>
        /// <param name="modyfikowany">Obiekt wejściowy do edycji.</param>
        /// <returns>Zwraca element wprowadzony lub null dla anulowania.</returns>
        public AMSKRST Modyfikuj(Form owner, AMSKRST modyfikowany) {
            using (FrmAMSKRSTDM frm = new FrmAMSKRSTDM(upr, this, modyfikowany)) {
                if (frm.ShowDialog(owner) == DialogResult.OK) {
                    return frm.DaneWprowadzoneObiekt;
                }
                else {
                    return null;
                }
            }
        }
    }
}
