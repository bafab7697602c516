/*
 * Maps each of the three RodzajKontSlownikowychEnum values to a one-letter code and a description,
 * and parses a code back to its value. DajKod and Parse are inverses, and any other value or code
 * throws ArgumentException.
 */
using System;

namespace Infra.NFK.GeneratorPK
{
  public static class RodzajKontSlownikowychEnumRozszerzenia
  {
    public static string DajKod(this RodzajKontSlownikowychEnum rodzaj)
    {
      switch (rodzaj)
      {
        case RodzajKontSlownikowychEnum.KontaZeWszystkimiSlownikamiZListy:
          return "W";
        case RodzajKontSlownikowychEnum.KontaZChocJednymSlownikiemZListy:
          return "J";
        case RodzajKontSlownikowychEnum.KontaBezSlownikow:
          return "B";
        default:
          // Reached by an integer cast to the enum that matches none of the three cases.
          throw new ArgumentException();
      }
    }

    public static string DajOpis(this RodzajKontSlownikowychEnum rodzaj)
    {
      switch (rodzaj)
        {
          case RodzajKontSlownikowychEnum.KontaZeWszystkimiSlownikamiZListy:
              return "Konta ze wszystkimi słownikami z listy";
          case RodzajKontSlownikowychEnum.KontaZChocJednymSlownikiemZListy:
              // The returned text keeps its trailing space.
              return "Konta z choć jednym słownikiem z listy ";
          case RodzajKontSlownikowychEnum.KontaBezSlownikow:
              return "Konta bez słowników";
      default:
        throw new ArgumentException();
      }
    }
  }

  public static class RodzajKontSlownikowychEnumParser
  {
    /// <summary>
    /// Codes come from DajKod instead of literals, so each code is defined in one place. The ==
    /// test is ordinal and case-sensitive: "w", an empty string or null matches nothing and falls
    /// through to the exception.
    /// </summary>
    public static RodzajKontSlownikowychEnum Parse(string kod)
    {
      if (kod == RodzajKontSlownikowychEnum.KontaZeWszystkimiSlownikamiZListy.DajKod())
        return RodzajKontSlownikowychEnum.KontaZeWszystkimiSlownikamiZListy;
      if (kod == RodzajKontSlownikowychEnum.KontaZChocJednymSlownikiemZListy.DajKod())
        return RodzajKontSlownikowychEnum.KontaZChocJednymSlownikiemZListy;
      if(kod == RodzajKontSlownikowychEnum.KontaBezSlownikow.DajKod())
        return RodzajKontSlownikowychEnum.KontaBezSlownikow;
      // The message is the parameter name, not the rejected code.
      throw new ArgumentException("kod");
    }
  }
}
