using System;
using Infra.Bezpieczenstwo;
using System.Windows.Forms;

namespace Infra.XInfra {
  using Formy;
  [DbVersion(1, 11)]
  [InitDb]
  [InfraExecutable("Infra", "Obsługa słownika województw")]
  public class VoivodeshipDictionaryController {

    private XOkresy okres;
    private Uprawnienia upr;
    /// <summary>
    /// One connection is shared by every controller instance. SetBaza must be called before
    /// UpdateInTransaction.
    /// </summary>
    private static Bazy.DostepBd baza;

    #region Inicjalizacja
    /// <summary>
    /// Tworzy uchwyt do kontrolera s³ownika województw obowi¹zuj¹cych w okresie
    /// </summary>
    /// <param name="upr">Uprawnienia operatora</param>
    /// <param name="okres">Okres s³ownikowy, w którym dostêpny jest s³ownik województw. Null - wszystkie województwa.</param>
    public VoivodeshipDictionaryController(Uprawnienia upr, XOkresy okres) {
      this.upr = upr;
      this.okres = okres;
    }
    public static void SetBaza(Bazy.DostepBd baza1) {
      baza = baza1;
    }

    /// <summary>
    /// Tworzy uchwyt do kontrolera s³ownika województw obowi¹zuj¹cych w okresie
    /// </summary>
    /// <param name="upr">Uprawnienia operatora</param>
    /// <param name="okres">Okres s³ownikowy, w którym dostêpny jest s³ownik województw. Null - wszystkie województwa.</param>
    public static VoivodeshipDictionaryController Create(Uprawnienia upr, XOkresy okres) {
      return new VoivodeshipDictionaryController(upr, okres);
    }

    #endregion

    /// <summary>
    /// Pokazuje dialog wyboru województw obowi¹zuj¹cych w okrsie
    /// </summary>
    [InfraExecutable("Infra", "Saper - Słownik województw")]
    public void PokazSlownik() {
      // Modal, with no owner window.
      PokazSlownik(true, null);
    }

    /// <summary>
    /// Pokazuje dialog wyboru województw obowi¹zuj¹cych w okrsie
    /// </summary>
    public void PokazSlownik(bool modal, IWin32Window oknoRodzica) {
      // The modal form is disposed once it closes; the modeless form stays open after this method
      // returns.
      if(modal)
        using (VoivodeshipForm Frm = new VoivodeshipForm(upr, this, okres)) {
          Frm.ShowDialog(oknoRodzica);
        }
      else
        new VoivodeshipForm(upr, this, okres).Show(oknoRodzica);
    }

    internal VoivodeshipDataSet2 GetData(VoivodeshipDataSet2 ds) {
      // Clearing first means a repeated call refills the table instead of appending duplicate
      // rows.
      ds.XSlWoj.Clear();
      XSlWoj.DajWszystko(ds);
      return ds;
    }

    #region Wewnetrzne wywo³ania

    /// <summary>
    /// Saves the province and rewrites its old statistics code on dependent counties and
    /// municipalities, so all three updates commit or roll back together. staryGus must be the code
    /// from before the edit.
    /// </summary>
    internal void UpdateInTransaction(XSlWoj ent, string staryGus) {
      baza.OtworzPolaczenie();
      baza.OtworzTransakcje();
      try {
        ent.Modyfikuj();
        // The province row is saved first; the dependants are then matched by staryGus and given
        // ent.kodGus.
        XSlPow.ModyfikujGUSWoj(staryGus, ent.kodGus);
        XSlGmin.ModyfikujGUSWoj(staryGus, ent.kodGus);
        baza.ZamknijTransakcje(true);
        baza.ZamknijPolaczenie();
      }
      catch {
        baza.ZamknijTransakcje(false);
        baza.ZamknijPolaczenie();
        throw;
      }
    }

    internal void IntDodaj(XSlWoj ent) {
      ent.Dopisz();
    }

    internal bool CzyIstnieje(string symbol) {
      return XSlWoj.CzyIstnieje(symbol);
    }

    internal XSlWoj FindBySymbol(string syWoj) {
      return XSlWoj.DajObiekt(syWoj);
    }

    internal void Usun(XSlWoj ent) {
      ent.Usun();
    }

    #endregion

    /// <summary>
    /// Tworzy, inicjalizuje i wyœwietla modalny dialog do dodania województwa
    /// </summary>
    /// <param name="oknoRodzica">Okno rodzica, potrzebne do parawid³owego wyœwietlania modalnego dialogu</param>
    /// <returns>Dodane województwo</returns>
    public XSlWoj Dodaj(IWin32Window oknoRodzica) {
      VoivodeshipEditForm frmDm = new VoivodeshipEditForm(upr, this, okres);
      return frmDm.Dodaj(oknoRodzica);
    }

    /// <summary>
    /// Tworzy, inicjalizuje i wyœwietla modalny dialog do modyfokowania województwa
    /// </summary>
    /// <param name="ent">Modyfikowane województwo</param>
    /// <param name="oknoRodzica">Okno rodzica, potrzebne do parawid³owego wyœwietlania modalnego dialogu</param>
    /// <returns>Zmodyfikowane województwo</returns>
    public XSlWoj Edit(XSlWoj ent, IWin32Window oknoRodzica) {
      VoivodeshipEditForm frmDm = new VoivodeshipEditForm(upr, this, okres);
      return frmDm.Modyfikuj(ent, oknoRodzica);
    }

    /// <summary>
    /// Tworzy, inicjalizuje i wyœwietla modalny formularz umo¿liwiaj¹cy wybranie województwa
    /// </summary>
    /// <param name="oknoRodzica">Okno rodzica, potrzebnte do parawid³owe showmodala</param>
    /// <returns>Wybrane województwo</returns>
    public XSlWoj Search(IWin32Window oknoRodzica) {
      VoivodeshipForm form = new VoivodeshipForm(upr, this, okres);
      return form.Szukaj(oknoRodzica);
    }
  }
}
