using System.Windows.Forms;
using Infra;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.Bazy;
using Infra.Formy;
using Infra.XInfra;

namespace CRM
{
  /// <summary>
  /// Controller of the colour group dictionary. It keeps the current group, whose colours
  /// GetDataKoloryGrupy loads.
  /// </summary>
  [InfraExecutableAttribute("Infra", "CRM")]
  [DbVersion(2,66)]      // wersja bazy oraz planowanej procedury konwersji InitDb
  public class CntrlCRMGrupyKolorow
  {
    /// <summary>
    /// Current group: set to a new empty object by Dodaj and to the saved object by IntDodaj and
    /// IntModyfikuj. Usun leaves it unchanged.
    /// </summary>
    public CRMGrupyKolorow crmGrupaKolorow;

    // referencje do uchwytow wnetrznych
    XOkresy okres;
    FrmCRMGrupyKolorow frmMain;
    Uprawnienia upr;                  // uprawnienia operatora

    public CntrlCRMGrupyKolorow(Uprawnienia pUpr, XOkresy okres)
    {
      upr = pUpr;
      this.okres = okres;
    }

    public static CntrlCRMGrupyKolorow DajUchwyt(Uprawnienia pUpr, XOkresy okres)
    {
      return new CntrlCRMGrupyKolorow(pUpr, okres);
    }

    [InfraExecutableAttribute("Infra", "CRM: Słownik grup kolorów")]
    [InfraPerm("CRM", "SLOWNIKI", "WIDOK")]
    public void PokazSlownik()
    {
      // Checked again at run time: without CRM/SLOWNIKI/WIDOK the form is not opened and the
      // no-permission message is shown.
      if (upr.CzyUprawniony("CRM","SLOWNIKI","WIDOK")) {
      // The form is disposed when the dialog closes, but frmMain still refers to it afterwards.
      using (frmMain = new FrmCRMGrupyKolorow(upr, this, okres))
        frmMain.ShowDialog();
      }
      else
        OknaDialogowe.BrakUprawnieniaDoFunkcji();
    }

    /// <summary>
    /// CRMKolory is always cleared first, so with no current group, or a group with a null code,
    /// the table stays empty.
    /// </summary>
    public DSCRMKolory GetDataKoloryGrupy(DSCRMKolory ds)
    {
      ds.CRMKolory.Clear();
      if (this.crmGrupaKolorow != null && this.crmGrupaKolorow.kod != null)
        CRMKolory.DajWszystkoGrupa(ds, this.crmGrupaKolorow.kod);
      return ds;
    }
    #region Reszta funkcji operujacych na biznes obiektach
/* Warstwa wewnętrzna nie upier. */
    internal void IntModyfikuj(CRMGrupyKolorow ent)
    {
      // The current group is replaced only after the save returns; if the save throws, the
      // previous group stays current.
      ent.Modyfikuj();
      this.crmGrupaKolorow = ent;
    }

    internal void IntDodaj(CRMGrupyKolorow ent)
    {
      ent.Dopisz();
      this.crmGrupaKolorow = ent;
    }

    internal bool CzyIstnieje(string pKodGrupy)
    {
      return CRMGrupyKolorow.CzyIstnieje(pKodGrupy);
    }

    internal CRMGrupyKolorow DajObiekt(string pKodGrupy)
    {
      return CRMGrupyKolorow.DajObiekt(pKodGrupy);
    }

    internal void Usun(CRMGrupyKolorow ent)
    {
      ent.Usun();
    }

/* Warstwa interfejsu -- upier */
    /// <summary>
    /// Funkcja wywołuje okno dodawania nowej grupy kolorów i zwraca nową grupę.
    /// </summary>
    /// <param name="oknoRodzica">Formatka dodująca nową grupę kolorów i wywołująca
    ///  tą funkcję.</param>
    /// <returns>Utworzony obiekt grupy kolorów lub null, jeżeli użytkownik nie
    /// zakończył działania okna dodawania poprzez wybranie odpowiedniego przycisku.</returns>
    public CRMGrupyKolorow Dodaj(IWin32Window oknoRodzica)
    {
      // The current group is reset before the form opens, so the colour view shows nothing for the
      // new group until it is saved.
      this.crmGrupaKolorow = new CRMGrupyKolorow();

      using (FrmCRMGrupyKolorowDM frmDodawanie = new FrmCRMGrupyKolorowDM(upr, this, this.okres))
        return frmDodawanie.Dodaj(oknoRodzica);
    }

    /// <summary>
    /// Funkcja wywołuje okno modyfikowania grupy kolorów i zwraca zmodyfikowaną grupę kolorów.
    /// </summary>
    /// <param name="ent">Grupa kolorów, która ma zostać zmodyfikowana.</param>
    /// <param name="oknoRodzica">Formatka modyfikująca grupę kolorów i wywołująca
    ///  tą funkcję.</param>
    /// <returns>Zmodyfikowany obiekt grupy kolorów lub null, jeżeli użytkownik nie
    /// zakończył działania okna modyfikowania poprzez wybranie odpowiedniego przycisku.</returns>
    public CRMGrupyKolorow Modyfikuj(CRMGrupyKolorow ent, IWin32Window oknoRodzica)
    {
      using (FrmCRMGrupyKolorowDM frmModyfikowanie = new FrmCRMGrupyKolorowDM(upr, this, this.okres))
        return frmModyfikowanie.Modyfikuj(ent, oknoRodzica);
    }

    /// <summary>
    /// Funkcja wywołuje okno zawierające siatkę grup kolorów, służące do wyszukiwania
    /// grupy kolorów.
    /// </summary>
    /// <param name="ent">Nieużywany.</param>
    /// <param name="oknoRodzica">Formatka wyszukiwająca grupy kolorów i wywołująca
    ///  tą funkcję.</param>
    /// <returns>Grupa kolorów, która użytkownik wybrał z listy pokazanych grup kolorów lub
    ///  null, jeżeli lista grup kolorów była pusta lub użytkownik zakończył działanie
    ///  okna przez przyciśnięcie przycisku zamknięcia okna.</returns>
    public CRMGrupyKolorow Szukaj(CRMGrupyKolorow ent, IWin32Window oknoRodzica)
    {
      using (FrmCRMGrupyKolorow frmWyszukanie = new FrmCRMGrupyKolorow(upr, this, this.okres))
        return frmWyszukanie.Szukaj(oknoRodzica);
    }

    public void EdytujKolory(IWin32Window oknoRodzica)
    {
      using (FrmEdytujKoloryGrupyKolorow frmKolory = new FrmEdytujKoloryGrupyKolorow(this.upr, this, this.okres))
      {
        frmKolory.ShowDialog(oknoRodzica);
      }
    }
    #endregion
  }
}
