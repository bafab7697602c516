/*
 * Two print forms, one for plain reminders and one for WITD reminders, each open a print preview
 * of the reminder table from the given data set as a modal dialog over the parent window.
 */
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty
{
  /// <summary>Wydruk upomnień decyzji zebranych w zbiorze wydruku (zaznaczone na liście decyzji).</summary>
  public class FrmMDTUpomnieniaWydruk : Form
  {
    public FrmMDTUpomnieniaWydruk(Uprawnienia upr, XOkresy okres) { }

    public void DrukujUpomnienia(DSMDTUpomnieniaWydruk ds, IWin32Window oknoRodzica)
    {
      // The preview shows the named columns in this order and is disposed once the modal dialog
      // returns.
      using (FrmPodgladWydruku frm = new FrmPodgladWydruku("Upomnienia", ds.MDTUpomnienia,
        "NrUpomnienia", "NrDec", "DataWyst", "Nz1", "Ulica", "NrDomu", "Kod", "Poczta", "KwotaDecyzji", "Koszt", "DataPlat"))
        frm.ShowDialog(oknoRodzica);
    }
  }

  /// <summary>Wydruk upomnień decyzji WITD zebranych w zbiorze wydruku (zaznaczone na liście decyzji).</summary>
  public class FrmMDTUpomnieniaWITDWydruk : Form
  {
    public FrmMDTUpomnieniaWITDWydruk(Uprawnienia upr, XOkresy okres) { }

    public void DrukujUpomnienia(DSMDTUpomnieniaWITDWydruk ds, IWin32Window oknoRodzica)
    {
      // Same column list as the plain reminder printout, but read from the WITD reminder table.
      using (FrmPodgladWydruku frm = new FrmPodgladWydruku("Upomnienia WITD", ds.MDTUpomnieniaWITD,
        "NrUpomnienia", "NrDec", "DataWyst", "Nz1", "Ulica", "NrDomu", "Kod", "Poczta", "KwotaDecyzji", "Koszt", "DataPlat"))
        frm.ShowDialog(oknoRodzica);
    }
  }
}
