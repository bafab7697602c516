using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK
{
	[InfraExecutable("Infra","Opisy do dekretacji")]
  public class CntrlFKOpisyDekrety
  {
    #region Inicjacja 
    /// <summary>
    /// Inicjacja
    /// </summary>
    /// <param name="upr">Uprawnienia dostepu</param>
    /// <param name="okres">Blok okresu obrachunkowego</param>
    public CntrlFKOpisyDekrety(Uprawnienia upr, XOkresy okres)
    {
      this.upr = upr;
      this.okres = okres;
    }
    /// <summary>
    /// Uchwyt do kontrolera
    /// </summary>
    /// <param name="upr">Uprawnienaia</param>
    /// <param name="okres">Okres Obrachunkowy lub null</param>
    /// <returns></returns>
    public static CntrlFKOpisyDekrety DajUchwyt(Uprawnienia upr, XOkresy okres)
    {
      // Each call builds a new controller; nothing is cached between calls.
      CntrlFKOpisyDekrety cnt = new CntrlFKOpisyDekrety(upr, okres);
      return cnt;
    }

    private Uprawnienia upr;
	  private XOkresy okres;
    #endregion

    #region PokazSlownik
    [InfraExecutable("Infra","Opisy do dekretacji")]
    [InfraPerm("FK","SLOW","TRESCIDEKRETY")]
    public void PokazSlownik()
    {
      // Opens the dictionary modally with no owner window.
      PokazSlownik(true, null);
    }
    
    /// <summary>
    /// Pokaz slownika
    /// </summary>
    /// <param name="modal">true-modalny</param>
    /// <param name="oknoRodzica"></param>
    public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
    {
		  // Every public entry point repeats this check, so calling an overload directly cannot
		  // bypass it.
		  if (!upr.CzyUprawniony("FK","SLOW","TRESCIDEKRETY"))
		  {
		    OknaDialogowe.BrakUprawnieniaDoFunkcji();
		    return;
		  }
      FrmFKOpisyDekrety frm = new FrmFKOpisyDekrety(upr, this, okres);
      // ShowDialog does not dispose the form when it closes, hence the explicit Dispose. A form
      // opened with Show disposes itself on close.
      if (modal)
      try
      {
        frm.ShowDialog(oknoRodzica);
      }
      finally
      {
        frm.Dispose();
      }
      else
        frm.Show(oknoRodzica);
    }
    #endregion

    /// <summary>
    /// Szukanie opisu do dekretacji
    /// </summary>
    /// <param name="wybrany">opis przed szukaniem</param>
    /// <param name="oknoRodzica">okno rodzica</param>
    /// <returns>wybrany opis</returns>
    public FKOpisyDekrety Szukaj(FKOpisyDekrety wybrany, IWin32Window oknoRodzica)
    {
		  if (!upr.CzyUprawniony("FK","SLOW","TRESCIDEKRETY"))
		  {
		    OknaDialogowe.BrakUprawnieniaDoFunkcji();
		    return null;
		  }
      // The result of Szukaj is taken before the using block disposes the form.
      using (FrmFKOpisyDekrety frm = new FrmFKOpisyDekrety(upr, this, okres))
      {
        // The earlier choice is handed to the form before searching.
        frm.DaneWprowadzone = wybrany;
        return frm.Szukaj(oknoRodzica);
      }
    }

    /// <summary>
    /// Szukanie opisu dla dowodu
    /// </summary>
    /// <param name="syRejestru">Symbol rejestru</param>
    /// <param name="oknoRodzica"></param>
    /// <returns>wybrany opis</returns>
    public FKOpisyDekrety SzukajDowod(string syRejestru, IWin32Window oknoRodzica)
    {
          if (!upr.CzyUprawniony("FK", "SLOW", "TRESCIDEKRETY"))
          {
            OknaDialogowe.BrakUprawnieniaDoFunkcji();
            return null;
          }
          using (FrmFKOpisyDekrety frm = new FrmFKOpisyDekrety(upr, this, okres))
          {
            // The register filter is passed as given, including null. Exactly one kind flag is set
            // per method, which selects descriptions for a voucher, a posting or a document.
            frm.FiltrRejestr = syRejestru;
            frm.PokazOpisyDlaDowodu = true;
            return frm.Szukaj(oknoRodzica);
          }
        }

    /// <summary>
    /// Szukanie opisu dla dekretu
    /// </summary>
    /// <param name="syRejestru">Symbol rejestru</param>
    /// <param name="oknoRodzica"></param>
    /// <returns>wybrany opis</returns>
    public FKOpisyDekrety SzukajDekret(string syRejestru, IWin32Window oknoRodzica)
    {
          if (!upr.CzyUprawniony("FK", "SLOW", "TRESCIDEKRETY"))
          {
            OknaDialogowe.BrakUprawnieniaDoFunkcji();
            return null;
          }
          using (FrmFKOpisyDekrety frm = new FrmFKOpisyDekrety(upr, this, okres))
          {
            frm.FiltrRejestr = syRejestru;
            frm.PokazOpisyDlaDekretu = true;
            return frm.Szukaj(oknoRodzica);
          }
        }

    /// <summary>
    /// Szukanie opisu dla dokumentu
    /// </summary>
    /// <param name="syRejestru">Symbol rejestru</param>
    /// <param name="oknoRodzica"></param>
    /// <returns>wybrany opis</returns>
    public FKOpisyDekrety SzukajDokument(string syRejestru, IWin32Window oknoRodzica)
    {
          if (!upr.CzyUprawniony("FK", "SLOW", "TRESCIDEKRETY"))
          {
            OknaDialogowe.BrakUprawnieniaDoFunkcji();
            return null;
          }
          using (FrmFKOpisyDekrety frm = new FrmFKOpisyDekrety(upr, this, okres))
          {
            frm.FiltrRejestr = syRejestru;
            frm.PokazOpisyDlaDokumentu = true;
            return frm.Szukaj(oknoRodzica);
          }
        }
    /// <summary>
    /// Dodanie opisu
    /// </summary>
    /// <param name="ent">opis</param>
    internal void DodajInt(FKOpisyDekrety ent)
    {
      ent.Dopisz();
    }

    /// <summary>
    /// Modyfikacja opisu
    /// </summary>
    /// <param name="ent">opis</param>
    /// <param name="stareWartosci">opis przed zmianą</param>
    public void ModyfikujInt(FKOpisyDekrety ent, FKOpisyDekrety stareWartosci)
    {
      // The old register symbol and text are passed so the stored row can be found even after ent
      // carries new values for them. stareWartosci must not be null.
      ent.Modyfikuj(stareWartosci.syRejestru, stareWartosci.opisTresc);
    }

    /// <summary>
    /// Usunięcie opisu
    /// </summary>
    /// <param name="ent">opis</param>
    public void Usun(FKOpisyDekrety ent)
    {
      ent.Usun();
    }

    /// <summary>
    /// Opisy do dekretacji dla rejestru
    /// </summary>
    /// <param name="filtrRejestr"></param>
    /// <param name="musiBycDowod"></param>
    /// <param name="musiBycDekret"></param>
    /// <param name="musiBycDokument"></param>
    /// <param name="ds"></param>
    /// <returns></returns>
    public DSFKOpisyDekrety GetData(string filtrRejestr, bool musiBycDowod, bool musiBycDekret, bool musiBycDokument, DSFKOpisyDekrety ds )
    {
      // The dataset is cleared first so rows from an earlier filter are not mixed with the new
      // result.
      ds.FKOpisyDekrety.Clear();
      FKOpisyDekrety.DajWszystkoFiltry(filtrRejestr, musiBycDowod, musiBycDekret, musiBycDokument, ds);
      return ds;
    }
  }
}
