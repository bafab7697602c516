using System;
using Infra.Bezpieczenstwo;
using System.Windows.Forms;
using Infra.Narzedzia;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Obsługa słowników pomocniczych
    /// </summary>
    [InfraExecutable("Infra", "Słowniki pomocnicze"), DbVersion(2, 66)]
    public class CntrlXSlowPom
    {
        /// <summary>
        /// Referencja do obiektu ekranu wykazu słowników pomocniczych
        /// </summary>
		private FrmXSlowPom frmMain;
        public Uprawnienia upr;
        public String modul = "";
        public String slownik = "";
        XOkresy okres;


        /// <summary>
        /// Konstrutor
        /// </summary>
        public CntrlXSlowPom(string pModul, Uprawnienia pUpr, XOkresy okres)
        {
            upr   = pUpr;
            modul = pModul;
            this.okres = okres;            
        }

        public static CntrlXSlowPom DajUchwyt(Uprawnienia pUpr, XOkresy okres)
        {
            // The handle starts with an empty module, and it stays empty until a FAKT method sets
            // it. Until then, lookups, existence checks and saves use that empty module code.
            return (new CntrlXSlowPom("", pUpr, okres));
        }


        #region funkcje do FAKT
        /// <summary>
        /// Wykaz słowników pomocniczych
        /// </summary>
        [InfraExecutable("Infra", "FAKT: Wykaz słowników pomocniczych")]
        public void PokazSlownikFakt()
        {
            modul        = "FAKT";
            frmMain      = new FrmXSlowPom(upr, this, okres);
            frmMain.ShowDialog(null);
        }

        /// <summary>
        /// Pozycje słowników pomocniczych
        /// </summary>
        [InfraExecutable("Infra", "FAKT: Pozycje słowników pomocniczych")]
        public void PokazSlownikFaktPozycje()
        {
            modul = "FAKT";
            FrmXSlowPomPozycje frmXSlowPomPozycje = new FrmXSlowPomPozycje(upr, this, okres);
            frmXSlowPomPozycje.ShowDialog(null);
        }

        public void PokazSlownikFaktPozycje(String pSlownik, IWin32Window oknoRodzica)
        {
            modul   = "FAKT";
            slownik = pSlownik;
            FrmXSlowPomPozycje frmXSlowPomPozycje = new FrmXSlowPomPozycje(upr, this, okres);
            frmXSlowPomPozycje.ShowDialog(oknoRodzica);
        }

        
        
        /// <summary>
        /// Dane słowników pomocniczych dla bieżącego modułu
        /// </summary>
        public DSXSlowPom GetData(DSXSlowPom ds)
        {
            // The data set is cleared first so that repeated refreshes do not pile up rows from
            // earlier loads.
            ds.Clear();
            // Pobranie danych potrzebnych do wypisania na ekranie
            XSlowPom.DajWszystkoDlaModulu(modul, ds);
            return ds;
        }

        public DSXSlowPom GetDataPozycje(DSXSlowPom ds)
        {
            // The dictionaries are loaded before their entries into the same cleared data set, so
            // the entry list has its parent dictionaries available.
            ds.Clear();
            // Pobranie danych potrzebnych do wypisania na ekranie
            XSlowPom.DajWszystkoDlaModulu(modul, ds);
            XSlowPomPozycje.DajWszystkoDlaModulu(modul, ds);
            return ds;
        }
        #endregion


        #region Funkcje modyfikujace tabele
        /// <summary>
        /// Funkcja realizująca zmiany słownika pomocniczego
        /// </summary>
        internal void IntModyfikuj(XSlowPom ent)
        {            
            // The module is always taken from the controller, not from the form, so a dictionary
            // can only be saved under the module that is open. This is "FAKT" once a FAKT screen
            // has been opened and empty after DajUchwyt.
            ent.modul = this.modul;
            ent.Modyfikuj();
        }
        #endregion

        #region Funkcje dodajace do tabel
        /// <summary>
        /// Dodawanie nowego wiersza
        /// </summary>
        internal void IntDodaj(XSlowPom ent)
        {
            ent.modul = this.modul;
            ent.Dopisz();
        }

        #endregion



        #region Metody pomocnicze
        #region CzyIstnieje
        /// <summary>
        /// Cxy istnieje
        /// </summary>
        /// <param name="pKod"></param>
        internal Boolean CzyIstnieje(String pKod)
        {            
            // The check is done only within the current module, so the same code may exist in
            // other modules.
            return (XSlowPom.CzyIstnieje(modul, pKod));
        }
        #endregion

        #region DajObiekt
        /// <summary>
        /// funkcja zwraca obiekt słownika pomocniczego
        /// </summary>
        internal XSlowPom DajObiekt(String pKod)
        {                        
            return (XSlowPom.DajObiekt(modul, pKod));
        }

        #endregion

        #region Usun
        internal void Usun(XSlowPom ent)
        {
            // The module is not reset here. Deleting acts on the entry exactly as it was passed
            // in.
            ent.Usun();
        }
        #endregion

        #endregion

        #region Dodawanie i modyfikacja elementu
        public XSlowPom Dodaj(IWin32Window oknoRodzica)
        {
            // Each call builds a new dialog that shares this controller, so its saves go through
            // IntDodaj or IntModyfikuj with the current module.
            FrmXSlowPomDM okno = new FrmXSlowPomDM(upr, this, okres);            
            return (okno.Dodaj(oknoRodzica));
        }


        public XSlowPom Modyfikuj(XSlowPom ent, IWin32Window oknoRodzica)
        {
            FrmXSlowPomDM okno = new FrmXSlowPomDM(upr, this, okres);
            return (okno.Modyfikuj(ent, oknoRodzica));
        }

        public XSlowPomPozycje DodajPozycje(IWin32Window oknoRodzica)
        {
            FrmXSlowPomPozycjeDM okno = new FrmXSlowPomPozycjeDM(upr, this, okres);
            return (okno.Dodaj(oknoRodzica));
        }


        public XSlowPomPozycje ModyfikujPozycje(XSlowPomPozycje ent, IWin32Window oknoRodzica)
        {
            FrmXSlowPomPozycjeDM okno = new FrmXSlowPomPozycjeDM(upr, this, okres);
            return (okno.Modyfikuj(ent, oknoRodzica));
        }
        #endregion
        /// <summary>
        /// Before saving, the entry's module is overwritten with the controller's current value.
        /// The entry keeps its own dictionary code; only an entry without one gets the dictionary
        /// last chosen through PokazSlownikFaktPozycje(String, ...) or Szukaj. The parameterless
        /// PokazSlownikFaktPozycje leaves that choice unchanged.
        /// </summary>
        internal void IntModyfikujPozycje(XSlowPomPozycje ent)
        {
            ent.modul = this.modul;
            ent.kodSlownika = String.IsNullOrEmpty(ent.kodSlownika) ? this.slownik : ent.kodSlownika;
            ent.Modyfikuj();
        }

        internal void IntDodajPozycje(XSlowPomPozycje ent)
        {
            ent.modul       = this.modul;
            ent.kodSlownika = this.slownik;
            ent.Dopisz();
        }

        #region Szukanie pozycji
        public XSlowPomPozycje Szukaj(String pSlownik, IWin32Window oknoRodzica)
        {
            // The dictionary code has to be stored before the form is built, because the form and
            // any entry saved from it read it back through this controller.
            slownik = pSlownik;
            FrmXSlowPomPozycje okno = new FrmXSlowPomPozycje(upr, this, okres);
            return (okno.Szukaj(oknoRodzica));
        }
        #endregion
    }
}
