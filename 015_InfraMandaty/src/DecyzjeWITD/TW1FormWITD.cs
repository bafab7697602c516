/*
 * Opens the TW-1 enforcement title form for a WITD decision, prefilled from the decision and its
 * stored title. It also registers a save callback that writes the title to MDTTytulyWITD.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty.DecyzjeWITD
{
  /// <summary>Tytuł wykonawczy TW-1 (e-formularz) decyzji WITD, jak TW1Form; tytuł zapisuje się w MDTTytulyWITD.</summary>
  public class TW1FormWITD : Decyzje.TW1Form
  {
    public void FillTW1(MDTDecyzjeWITD decyzja, Uprawnienia upr, IWin32Window owner, XOkresy okres, MDTTytulyWITD tytul)
    {
      // A title passed by the caller wins; otherwise it is looked up by decision number. The title
      // number and date fall back to the decision's own when no title exists.
      tytul = tytul ?? MDTTytulyWITD.DajObiekt(decyzja.nrDec);
      Wypelnij(decyzja.nrDec, decyzja.dataWystawienia, MDTDluznicyWITD.DajObiekt(decyzja.dluznik), decyzja.KwotaDecyzjiPoZmianach(), decyzja.TerminPlatnosciPoZmianach(),
        tytul?.nrTyt ?? decyzja.nrTyt, tytul?.dataTytul ?? decyzja.dataTytul);
      UstawZapis((nr, data, k, dok) =>
      {
        // The title is reloaded at save time, inserted when none exists yet and updated otherwise,
        // and stamped with the login and the local time.
        MDTTytulyWITD t = MDTTytulyWITD.DajObiekt(decyzja.nrDec);
        bool nowy = t == null;
        t = t ?? new MDTTytulyWITD { nrDec = decyzja.nrDec };
        t.nrTyt = nr; t.dataTytul = data; t.kwotaTytul = k; t.dokument = dok; t.oper = upr.Login; t.dataCzas = DateTime.Now;
        if (nowy) t.Dopisz(); else t.Modyfikuj();
      });
      ShowDialog(owner);
    }
  }
}
