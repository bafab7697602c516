/*
 * Prints lists of W upomnienia through the shared preview form FrmPodgladWydruku.
 * FrmUpomWWydruk.PokazWydruk loads every W upomnienie with
 * MDTUpomnieniaW.DajWszystkoPlusKolumnaDruk, keeps those issued between the two dates and previews
 * them sorted. FrmMDTUpomnieniaWWydruk previews a print dataset the caller has already filled,
 * under one of two titles. In both cases the preview runs modally over the given parent and is
 * disposed when it closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Automaty;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty
{
  /// <summary>
  /// Zestawienie upomnień W wystawionych w okresie.
  /// </summary>
  public class FrmUpomWWydruk : Form
  {
    private Uprawnienia upr;
    private CntrlMDTUpomnieniaW cntrl;
    private XOkresy okres;

    public FrmUpomWWydruk(Uprawnienia upr, CntrlMDTUpomnieniaW cntrl, XOkresy okres)
    {
      this.upr = upr;
      this.cntrl = cntrl;
      this.okres = okres;
    }

    public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo)
    {
      DSUpomnieniaW ds = new DSUpomnieniaW();
      MDTUpomnieniaW.DajWszystkoPlusKolumnaDruk(ds);
      // The date range is applied in memory, not in SQL. The row filter compares DataWyst against
      // #...# date literals with both ends inclusive. The sort orders rows by issue date and then
      // by number, and ToTable keeps that order in the copy passed on.
      DataView widok = new DataView(ds.MDTUpomnieniaW, "DataWyst >= #" + dataOd.ToString("MM/dd/yyyy") + "# and DataWyst <= #" + dataDo.ToString("MM/dd/yyyy") + "#", "DataWyst, NrUpomnienia", DataViewRowState.CurrentRows);
      // An empty period only raises a notification and opens no preview.
      if (widok.Count == 0)
      {
        InfraToastNotifier.Informacja("Brak danych według zadanych parametrów", "");
        return;
      }
      // A form shown with ShowDialog is not disposed when it closes, so the using block disposes
      // it.
      using (FrmPodgladWydruku frm = new FrmPodgladWydruku("Upomnienia wystawione od " + dataOd.ToShortDateString() + " do " + dataDo.ToShortDateString(),
        widok.ToTable(), "NrUpomnienia", "NrDec", "DluznikNazwa", "DataWyst", "DataOtrz", "DataPlat", "Koszt"))
      {
        frm.ShowDialog(oknoRodzica);
      }
    }
  }

  /// <summary>
  /// Wydruk upomnień W (z odsetkami albo bez) zebranych w zbiorze wydruku.
  /// </summary>
  public class FrmMDTUpomnieniaWWydruk : Form
  {
    private Uprawnienia upr;
    private XOkresy okres;

    public FrmMDTUpomnieniaWWydruk(Uprawnienia upr, XOkresy okres)
    {
      this.upr = upr;
      this.okres = okres;
    }

    public void DrukujUpomnienia(DSMDTUpomnieniaWWydruk ds, IWin32Window oknoRodzica)
    {
      Pokaz("Upomnienia", ds, oknoRodzica);
    }

    public void DrukujUpomnieniaOds(DSMDTUpomnieniaWWydruk ds, IWin32Window oknoRodzica)
    {
      Pokaz("Upomnienia z odsetkami", ds, oknoRodzica);
    }

    private void Pokaz(string tytul, DSMDTUpomnieniaWWydruk ds, IWin32Window oknoRodzica)
    {
      // DrukujUpomnienia and DrukujUpomnieniaOds differ only in the title. Both print the same
      // columns of the MDTUpomnieniaW table of the set, in the order listed.
      using (FrmPodgladWydruku frm = new FrmPodgladWydruku(tytul, ds.MDTUpomnieniaW,
        "NrUpomnienia", "NrDec", "DataWyst", "Nz1", "Ulica", "NrDomu", "Kod", "Poczta", "KwotaDecyzji", "Koszt", "DataPlat"))
      {
        frm.ShowDialog(oknoRodzica);
      }
    }
  }
}
