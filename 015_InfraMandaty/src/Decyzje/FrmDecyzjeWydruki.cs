/*
 * Each class here shows one printed list of decisions for a date range, passing a title and a data
 * table to the inherited Pokaz. PokazWydruk builds the title from a fixed prefix plus
 * Okres(dataOd, dataDo). It fetches the rows with one MDTDecyzje query per report, each filling a
 * fresh DataSet. It then takes that set's "MDTDecyzje" table. The classes differ only in the
 * prefix and the query used. Only the foreign-debtor report takes a third date, naDzien, which
 * goes to its query with the range. The constructors keep none of their arguments, so a caller
 * creates the form and then calls PokazWydruk.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty.Decyzje
{
  /// <summary>Zestawienie miesięczne decyzji.</summary>
  public class FrmDecyzjeWydruk : FrmZestawienieDecyzji
  {
    public FrmDecyzjeWydruk(Uprawnienia upr, CntrlDecyzje cntrl, XOkresy okres) { }

    public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo)
    {
      // A new empty DataSet is passed on every call. The table is then looked up by the name
      // "MDTDecyzje", so the query must return its rows under exactly that name, or the lookup
      // gives null.
      Pokaz(oknoRodzica, "Decyzje" + Okres(dataOd, dataDo), MDTDecyzje.DajWszystkoFrmMDTDecyzjeWydruk(new DataSet(), dataOd, dataDo).Tables["MDTDecyzje"]);
    }
  }

  /// <summary>Decyzje wystawione w okresie, ze stanem i terminem płatności.</summary>
  public class FrmDecyzjeOkresWydruk : FrmZestawienieDecyzji
  {
    public FrmDecyzjeOkresWydruk(Uprawnienia upr, CntrlDecyzje cntrl, XOkresy okres) { }

    public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo)
    {
      Pokaz(oknoRodzica, "Decyzje wystawione" + Okres(dataOd, dataDo), MDTDecyzje.DajWszystkoFrmMDTDecyzjeOkresWydruk(new DataSet(), dataOd, dataDo).Tables["MDTDecyzje"]);
    }
  }

  /// <summary>Decyzje wystawione w okresie, niezapłacone na jego koniec.</summary>
  public class FrmDecyzjeNiezapOkresWydruk : FrmZestawienieDecyzji
  {
    public FrmDecyzjeNiezapOkresWydruk(Uprawnienia upr, CntrlDecyzje cntrl, XOkresy okres) { }

    public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo)
    {
      Pokaz(oknoRodzica, "Decyzje niezapłacone" + Okres(dataOd, dataDo), MDTDecyzje.DajWszystkoFrmMDTDecyzjeNiezapOkresWydruk(new DataSet(), dataOd, dataDo).Tables["MDTDecyzje"]);
    }
  }

  /// <summary>Decyzje niedostarczone (bez daty doręczenia) wystawione w okresie.</summary>
  public class FrmDecyzjeNiedostarczoneWydruk : FrmZestawienieDecyzji
  {
    public FrmDecyzjeNiedostarczoneWydruk(Uprawnienia upr, CntrlDecyzje cntrl, XOkresy okres) { }

    public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo)
    {
      Pokaz(oknoRodzica, "Decyzje niedostarczone" + Okres(dataOd, dataDo), MDTDecyzje.DajWszystkoFrmMDTDecyzjeNiedostarczoneWydruk(new DataSet(), dataOd, dataDo).Tables["MDTDecyzje"]);
    }
  }

  /// <summary>Decyzje wymagalne dłużników zagranicznych (przekaz kaucji).</summary>
  public class FrmDecyzjeWymagalneZagrWydruk : FrmZestawienieDecyzji
  {
    public FrmDecyzjeWymagalneZagrWydruk(Uprawnienia upr, CntrlDecyzje cntrl, XOkresy okres) { }

    public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo, DateTime naDzien)
    {
      // naDzien goes to the query together with the range but not into the title. The title prefix
      // ends in " -" before the period text.
      Pokaz(oknoRodzica, "Decyzje wymagalne zagraniczne – przekaz kaucji -" + Okres(dataOd, dataDo),
        MDTDecyzje.DajPrzeterminowaneZagrWydruk(new DataSet(), dataOd, dataDo, naDzien).Tables["MDTDecyzje"]);
    }
  }

  /// <summary>Decyzje niewymagalne: odwołania do GITD bez rozstrzygnięcia.</summary>
  public class FrmDecyzjeOdwOkresWydruk : FrmZestawienieDecyzji
  {
    public FrmDecyzjeOdwOkresWydruk(Uprawnienia upr, CntrlDecyzje cntrl, XOkresy okres) { }

    public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo)
    {
      Pokaz(oknoRodzica, "Decyzje niewymagalne (odwołania GITD)" + Okres(dataOd, dataDo), MDTDecyzje.DajWszystkoFrmMDTDecyzjeOdwOkresWydruk(new DataSet(), dataOd, dataDo).Tables["MDTDecyzje"]);
    }
  }

  /// <summary>Decyzje niewymagalne: skargi do sądu bez wyroku.</summary>
  public class FrmDecyzjeSkargiOkresWydruk : FrmZestawienieDecyzji
  {
    public FrmDecyzjeSkargiOkresWydruk(Uprawnienia upr, CntrlDecyzje cntrl, XOkresy okres) { }

    public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo)
    {
      Pokaz(oknoRodzica, "Decyzje niewymagalne (skargi do sądu)" + Okres(dataOd, dataDo), MDTDecyzje.DajWszystkoFrmMDTDecyzjeSkargiOkresWydruk(new DataSet(), dataOd, dataDo).Tables["MDTDecyzje"]);
    }
  }

  /// <summary>Decyzje niewymagalne: wnioski o raty bez rozstrzygnięcia.</summary>
  public class FrmDecyzjeRatyOkresWydruk : FrmZestawienieDecyzji
  {
    public FrmDecyzjeRatyOkresWydruk(Uprawnienia upr, CntrlDecyzje cntrl, XOkresy okres) { }

    public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo)
    {
      Pokaz(oknoRodzica, "Decyzje niewymagalne (wnioski o raty)" + Okres(dataOd, dataDo), MDTDecyzje.DajWszystkoFrmMDTDecyzjeRatyOkresWydruk(new DataSet(), dataOd, dataDo).Tables["MDTDecyzje"]);
    }
  }

  /// <summary>Tytuły wykonawcze decyzji wystawionych w okresie.</summary>
  public class FrmTytulyWydruk : FrmZestawienieDecyzji
  {
    public FrmTytulyWydruk(Uprawnienia upr, CntrlDecyzje cntrl, XOkresy okres) { }

    public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo)
    {
      // This report uses DajTytulyWydruk and not a DajWszystko… query, yet it still reads the
      // table named "MDTDecyzje", so that query must fill a table under that name.
      Pokaz(oknoRodzica, "Tytuły wykonawcze" + Okres(dataOd, dataDo), MDTDecyzje.DajTytulyWydruk(new DataSet(), dataOd, dataDo).Tables["MDTDecyzje"]);
    }
  }
}
