using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty
{
  /// <summary>
  /// Korespondencja w sprawie decyzji (tabela MDTKorespondencja: data, opis pisma).
  /// </summary>
  [Infra.Formy.InitDb]
  public class MDTKorespondencja
  {
    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    /// <summary>Podsumowanie korespondencji decyzji: liczba pism i data ostatniego.</summary>
    public static string DajPodsumowanie(string nrDec)
    {
      DataTable dt = baza.PolDajDT_DA("select count(*) Ile, max(Data) Ostatnie from MDTKorespondencja where NrDec=@0", nrDec, DbType.AnsiString, nrDec.Length);
      int ile = Convert.ToInt32(dt.Rows[0]["Ile"]);
      return ile == 0 ? "Brak korespondencji" : "Korespondencja: " + ile + (dt.Rows[0].IsNull("Ostatnie") ? "" : ", ostatnia " + Convert.ToDateTime(dt.Rows[0]["Ostatnie"]).ToShortDateString());
    }
  }

  /// <summary>Okno korespondencji decyzji.</summary>
  public class CntrlMDTKorespondencja
  {
    private Uprawnienia upr;
    private XOkresy okres;

    public CntrlMDTKorespondencja(Uprawnienia upr, XOkresy okres)
    {
      this.upr = upr;
      this.okres = okres;
    }

    public void Pokaz(MDTDecyzje decyzja, IWin32Window owner)
    {
      if (decyzja == null)
        return;
      using (FrmEdycjaTabeli f = new FrmEdycjaTabeli(upr.DajDostepBd(), "Korespondencja decyzji " + decyzja.nrDec, "MDTKorespondencja", "NrDec", decyzja.nrDec, DbType.AnsiString,
        upr.CzyUprawniony("MDT", "SLOW", "DECYZJE", "ZMIANA")))
        f.ShowDialog(owner);
    }
  }

  /// <summary>Kolejne tytuły wykonawcze decyzji (tabela MDTKolejneTytuly).</summary>
  public class CntrlMDTKolejneTytuly
  {
    private Uprawnienia upr;
    private XOkresy okres;

    public CntrlMDTKolejneTytuly(Uprawnienia upr, XOkresy okres)
    {
      this.upr = upr;
      this.okres = okres;
    }

    public void Pokaz(MDTDecyzje decyzja, IWin32Window owner)
    {
      using (FrmEdycjaTabeli f = new FrmEdycjaTabeli(upr.DajDostepBd(), "Kolejne tytuły wykonawcze decyzji " + decyzja.nrDec, "MDTKolejneTytuly", "NrDec", decyzja.nrDec, DbType.AnsiString,
        upr.CzyUprawniony("MDT", "SLOW", "DECYZJE", "ZMIANA")))
        f.ShowDialog(owner);
    }
  }

  /// <summary>
  /// Tytuł wykonawczy decyzji (tabela MDTTytuly): usuwany, gdy decyzja przestaje być skierowana do egzekucji.
  /// </summary>
  [Infra.Formy.InitDb]
  public class MDTTytuly
  {
    public string nrDec;

    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    public static bool CzyIstnieje(string nrDec)
    {
      return baza.PolDajInt("select count(*) from MDTTytuly where NrDec=@0", nrDec, DbType.AnsiString, nrDec.Length) > 0;
    }

    public static MDTTytuly DajObiekt(string nrDec)
    {
      return CzyIstnieje(nrDec) ? new MDTTytuly { nrDec = nrDec } : null;
    }

    public bool Usun()
    {
      baza.PolBezW("delete from MDTTytuly where NrDec=@0", nrDec, DbType.AnsiString, nrDec.Length);
      return true;
    }
  }
}
