using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Formy;
namespace Infra.XInfra
{
    /// <summary>
    /// Kontroler klasy Słownik zleceń.
    /// </summary>
    [InfraExecutable("Infra", "Słownik zleceń")]
    [DbVersion(1, 45)]
    public class CntrlXSZlec
    {
        #region Stałe

        /// <summary>
        /// Symbol słownika.
        /// </summary>
        public const string SySlow = "XZL";

        /// <summary>
        /// Klasa encji SLkth
        /// </summary>
        public const string KlasaXSlKth = "Infra.XInfra.XSlKth";

        /// <summary>
        /// Klasa encji StanKosz
        /// </summary>
        public const string KlasaXStanKosz = "Infra.XInfra.XStanKosz";

        /// <summary>
        /// Kategoria: kontrahenci
        /// </summary>
        public const char KategoriaKontrahentow = 'K';
        #endregion

        #region Metody statyczne

        /// <summary>
        /// Zwraca uchwyt do obiektu kontrolera.
        /// </summary>
        /// <param name="upr">Uprawnienia użytkownika.</param>
        /// <param name="okres">Okres w jakim działa aplikacja.</param>
        /// <returns>Uchwyt do obiektu kontrolera.</returns>
        public static CntrlXSZlec DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            // A new controller is built on every call; it keeps only the permissions and period it
            // was given.
            return new CntrlXSZlec(upr, okres);
        }

        #endregion

        #region Pola prywatne

        /// <summary>
        /// Uprawnienia użytkownika do wykonywania operacji programowych.
        /// </summary>
        private Uprawnienia upr;

        /// <summary>
        /// Okres, w którym pracuje aplikacja.
        /// </summary>
        private XOkresy okres;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Konstruktor. Wywoływany przez metodę statyczną DajUchwyt.
        /// </summary>
        /// <param name="upr">Uprawnienia użytkownika.</param>
        /// <param name="okres">Okres w jakim działa aplikacja.</param>
        public CntrlXSZlec(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;

            this.okres = okres;
        }

        #endregion

        #region Metody publiczne

        /// <summary>
        /// Pokazuje okno dialogowe słownika.
        /// </summary>
        [InfraExecutable("Infra", "Słownik zleceń")]
        [InfraPerm("XX", "SLOW", "ZLEC")]
        public void PokazSlownik()
        {
            // The same permission triple guards both viewing and searching. Without it the user
            // only sees the standard no-permission message.
            if (upr.CzyUprawniony("XX", "SLOW", "ZLEC"))
            {
                FrmXSZlec frm = new FrmXSZlec(upr, this, okres);
                frm.ShowDialog();
            }
            else
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }

        /// <summary>
        /// Pokazuje wszystkie zlecenia
        /// </summary>
        /// <param name="oknoRodzica">Okno rodzica.</param>
        /// <returns>zlecenie wybrane przez użytkownika lub null</returns>
        public XSZlec Szukaj(IWin32Window oknoRodzica)
        {
            if (upr.CzyUprawniony("XX", "SLOW", "ZLEC"))
            {
                FrmXSZlecCechyOgolne frm = new FrmXSZlecCechyOgolne(upr, this, okres);
                XSZlec ent = frm.Szukaj(oknoRodzica);
                return ent;
            }
            else
            {
                // Returns null, which callers must treat the same way as a search the user
                // cancelled.
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return null;
            }
        }

        /// <summary>
        /// Sprawdza czy fragment numeru zlecenia istnieje w danym okresie.
        /// </summary>
        /// <param name="syZlec">Symbol zlecenia.</param>
        /// <param name="okresO">Rok okresu.</param>
        /// <param name="odZnaku">Od którego znaku wyszukujemy podobnych zleceń.</param>
        /// <returns>True, jeżeli istnieje.</returns>
        public bool CzyIstniejeFragmentXSZlec(string syZlec, int okresO, int odZnaku)
        {
            return XSZlec.CzyIstniejeFragmentXSZlec(syZlec, okresO, odZnaku);
        }

        /// <summary>
        /// Zwraca ilość wierszy słownika
        /// </summary>
        /// <param name="okresO">okres w którym pracuje aplikacja</param>
        /// <returns>ilość wierszy słownika</returns>
        public int DajIloscWierszy(int okresO)
        {
            return XSZlec.IloscWierszy(okresO);
        }

        /// <summary>
        /// Zwraca zlecenie.
        /// </summary>
        /// <param name="okresO">rok okresu</param>
        /// <param name="syZlec">sy zlecenia</param> 
        /// <returns>zlecenie</returns>
        public XSZlec DajZlecenie(int okresO, string syZlec)
        {
            return XSZlec.DajObiekt(okresO, syZlec);
        }

        /// <summary>
        /// Uzupełnia dataset ze zleceniami danego okresu.
        /// </summary>
        /// <param name="ds">Dataset do uzupełniania</param>
        /// <param name="okresO">Rok okresu</param>
        /// <returns>Dataset ze zleceniami</returns>
        internal DSXSZlecMod GetData(DSXSZlecMod ds, int okresO)
        {
            // The table is cleared before loading, so calling this again on the same dataset
            // replaces rows rather than duplicating them.
            ds.XSZlec.Clear();
            XSZlec.DajWszystkoOkresOMod(ds, okresO);
            return ds;
        }

        /// <summary>
        /// Zwraca nazwę słownika w podanym języku.
        /// </summary>
        /// <param name="syJezyka">Symbol języka.</param>
        /// <returns>Nazwa słownika w podanym języku.</returns>
        internal string NzSlow(string syJezyka)
        {
            XNagObEw slownikXNagObEw = XNagObEw.DajXNagObEw(SySlow);

            string nzSlow = slownikXNagObEw.nzSlow;

            // For PL the base dictionary name is always used, and no per-language row is read.
            if (syJezyka == "PL")
            {
                nzSlow = slownikXNagObEw.nzSlow;
            }
            else
            {
                // For any language other than PL, the per-language entry is looked up by language
                // symbol and dictionary symbol.
                XNagObEwJez nzslowJez = XNagObEwJez.DajObiekt(syJezyka, SySlow);
                // An empty translation falls back to the base name, so the caller always gets some
                // name.
                if (nzslowJez.nzSlowJez != "")
                {
                    nzSlow = nzslowJez.nzSlowJez;
                }
                else
                {
                    nzSlow = slownikXNagObEw.nzSlow;
                }
            }
            return nzSlow;
        }

        /// <summary>
        /// Sprawdza czy zdefiniowana została struktura symbolu Zlecenia.
        /// </summary>
        /// <returns>true jeżeli została zdefiniowana</returns>
        internal bool CzyIstniejeStrukturaSymbolu()
        {
            CntrlXStruSymb cntrlStru = new CntrlXStruSymb(upr, okres);
            return cntrlStru.DajStruktureSymbolu("XSZlec", okres.okresO) != null;
        }

        /// <summary>
        /// Zwraca opcjonalny symbol dla zlecenia.
        /// </summary>
        /// <param name="syZlec">sy zlecenia </param>
        /// <param name="oknoRodzica">Okno rodzica.</param>
        /// <returns>string</returns>
        internal string PobierzSymbol(string syZlec, IWin32Window oknoRodzica)
        {
            CntrlXProcSymb cntrlProc = new CntrlXProcSymb(upr, okres);
            CntrlXStruSymb cntrlStru = new CntrlXStruSymb(upr, okres);

            Refleksja.CntrlRefleksja refl = new Refleksja.CntrlRefleksja(upr, okres);

            // The structure may be null when none is defined for this period;
            // CzyIstniejeStrukturaSymbolu tests exactly this.
            XStruSymb ent = cntrlStru.DajStruktureSymbolu("XSZlec", okres.okresO);
            // The year for the symbol structure comes from the global parameters. When it is
            // missing, the current calendar year is used and the user is told which year was
            // picked, so symbols built in different years can differ.
            int? rokDlaStrSym = refl.EMATEMParGlobDajParametrRokStruSym(okres.okresO);
            if (rokDlaStrSym == null)
            {
                rokDlaStrSym = DateTime.Now.Year;
                OknaDialogowe.AsteriskSzablon("W parametrach globalnych aplikacji nie jest zdefiniowany rok dla struktury symbolu. Zostanie użyty rok = " + rokDlaStrSym);
            }

            // The cast is safe at this point because the null case was replaced above.
            return cntrlProc.ZbudujSymbol(syZlec, ent, (int)rokDlaStrSym, oknoRodzica);
        }

        /// <summary>
        /// Sprawdza czy można zamknąć zlecenie
        /// </summary>
        /// <param name="zlec">zlecenie</param>
        /// <returns>TRUE jeżeli można</returns>
        internal bool CzyMoznaZamknacZlecenie(XSZlec zlec)
        {
            CntrlXSZlecWyk cntrl = new CntrlXSZlecWyk(upr, okres);
            // An order can be closed only if it has at least one contractor and none of its
            // contractors is still open. With zero contractors the first condition fails, so an
            // empty order is never closable.
            return cntrl.DajLiczbeWykonawcow(zlec.okresO.Value, zlec.syZlec) > 0 &&
                    cntrl.DajLiczbeNiezamknietychWykonawcow(zlec.okresO.Value, zlec.syZlec) == 0;
        }

        /// <summary>
        /// Sprawdza czy można usunąć zlecenie
        /// </summary>
        /// <param name="ent">zlecenie</param>
        /// <returns>TRUE jeżeli można</returns>
        internal bool CzyMoznaUsunacZlecenie(XSZlec ent)
        {
            int lw = 0;
            CntrlXSZlecWyk cntrl = new CntrlXSZlecWyk(upr, okres);
            // okresO is a nullable year; .Value throws if the order has no period set.
            lw = cntrl.DajLiczbeWykonawcow(ent.okresO.Value, ent.syZlec);
            // Deletion needs the order to have no closing date and no contractors. Both
            // conditions must hold, so an order with contractors is never deletable here.
            return ent.dzZam == null && lw == 0;
        }

        /// <summary>
        /// Daje datę zamknięcia zlecenia
        /// </summary>
        /// <param name="zlec">zlecenie</param>
        /// <returns>data zamknięcia</returns>
        internal DateTime DajDateZamkniecia(XSZlec zlec)
        {
            CntrlXSZlecWyk cntrl = new CntrlXSZlecWyk(upr, okres);
            // Throws when no closing date can be proposed, because .Value is read from a nullable
            // result without a check.
            return cntrl.ZaproponujDateZamkniecia(zlec.okresO.Value, zlec.syZlec).Value;
        }

        /// <summary>
        /// Zwraca najstarszą datę otwarcia pośród wykonawców danego zlecenia
        /// </summary>
        /// <param name="okresO">Rok okresu</param>
        /// <param name="syZlec">Symbol zlecenia</param>
        /// <returns>Najstarsza data otwarcia</returns>
        internal DateTime? DajNajstarszaDateOtwWyk(int okresO, string syZlec)
        {
            CntrlXSZlecWyk cntrl = new CntrlXSZlecWyk(upr, okres);
            return cntrl.DajNajstarszaDateOtwarciaWyk(okresO, syZlec);
        }

        #endregion

        #region Metody dostosowane do mechanizmu dostępu do danych z uaktualnianiem (DM)

        /// <summary>
        /// Dodaje zlecenie
        /// </summary>
        /// <param name="oknoRodzica">Okno rodzica</param>
        /// <returns>Dodane zlecenie</returns>
        internal XSZlec Dodaj(IWin32Window oknoRodzica)
        {
            XNagObEw xnagObEw = CntrlXNagObEw.DajUchwyt(upr, okres).DajXNagObEw(SySlow);
            FrmXSZlecDM form = new FrmXSZlecDM(upr, this, okres, xnagObEw);
            // Returns whatever the form returns; the wizard treats null as "nothing was added" and
            // then skips contractors and materials.
            return form.Dodaj(oknoRodzica);
        }

        /// <summary>
        /// Dodaje zlecenie przez kreator, a gdy zlecenie zostanie dodane, dodaje do niego wykonawców i materiały.
        /// </summary>
        /// <param name="oknoRodzica">Okno rodzica.</param>
        /// <returns>Zlecenie dodane lub null</returns>
        internal XSZlec DodajPrzezKreator(IWin32Window oknoRodzica)
        {
            // Contractors and materials are added only after the order exists, because both are
            // attached to the returned order; if the user cancels and null comes back, the wizard
            // stops here.
            XSZlec zlec = Dodaj(oknoRodzica);
            if (zlec != null)
            {
                CntrlXSZlecWyk cntrl = new CntrlXSZlecWyk(upr, okres);
                // Contractors are added before materials. Closing and deleting both depend on the
                // contractor count, so an order left without contractors cannot be closed.
                cntrl.Dodaj(zlec, oknoRodzica);
                
                CntrlXSZlecMat cntrlMat = new CntrlXSZlecMat(upr, okres);
                cntrlMat.Dodaj(zlec, oknoRodzica);
            }
            return zlec;
        }

        /// <summary>
        /// Modyfikuje zlecenie.
        /// </summary>
        /// <param name="ent">Do modyfikacji</param>
        /// <param name="oknoRodzica">Okno rodzica</param>
        /// <returns>Zlecenie zmodyfikowane lub null.</returns>
        internal XSZlec Modyfikuj(XSZlec ent, IWin32Window oknoRodzica)
        {
            // The dictionary header is loaded fresh for each edit and passed to the form along
            // with this controller.
            XNagObEw xnagObEw = CntrlXNagObEw.DajUchwyt(upr, okres).DajXNagObEw(SySlow);
            FrmXSZlecDM form = new FrmXSZlecDM(upr, this, okres, xnagObEw);
            return form.Modyfikuj(ent, oknoRodzica);
        }

        /// <summary>
        /// Dodaje zlecenie.
        /// </summary>
        /// <param name="ent">Zlecenie do dodania</param>
        internal void DodajInt(XSZlec ent)
        {   
            // Adding only sets the opening date; the form does the rest of the save.
            ent.DopiszDataOtw();
        }

        /// <summary>
        /// Modyfikuje zlecenie
        /// </summary>
        /// <param name="ent">Zlecenie do modyfikacji</param>
        internal void ModyfikujInt(XSZlec ent)
        {
            ent.Modyfikuj(okres);
        }

        /// <summary>
        /// Usuwa zlecenie
        /// </summary>
        /// <param name="ent">Zlecenie do usunięcia</param>
        internal void Usun(XSZlec ent)
        {
            ent.Usun(okres);
        }
        #endregion

    }
}
