/*
 * Pairs each of the four document-selection criteria with a short code and a display label, and
 * turns a code back into its criterion. Parse checks the string against DajKod of each value in
 * turn. Codes must therefore stay distinct, and editing a code in DajKod also changes what Parse
 * accepts. Labels have no reverse lookup.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
  public enum WybDokWgEnum
  {
    RodzajuRejestrow = 0
    , WykazuRejestrow = 1
    , RodzajuDokumentow = 2
    , NumerowDowodowKsiegowych = 3
  }

  public static class WybDokWgEnumRozszerzenia
  {
    public static string DajKod(this WybDokWgEnum wybDokWg)
    {
      switch (wybDokWg)
      {
        case WybDokWgEnum.RodzajuRejestrow:
          return "10RR";
        case WybDokWgEnum.WykazuRejestrow:
          return "20SR";
        case WybDokWgEnum.RodzajuDokumentow:
          return "30RD";
        case WybDokWgEnum.NumerowDowodowKsiegowych:
          return "40DK";
        default:
          // Reached only by integer values cast to the enum outside 0–3; the exception carries no
          // message.
          throw new System.ArgumentException();
      }
    }

    /// <summary>
    /// The label for WykazuRejestrow reads "Symboli rejestrów" rather than echoing the member name.
    /// </summary>
    public static string DajOpis(this WybDokWgEnum wybDokWg)
    {
      switch (wybDokWg)
      {
        case WybDokWgEnum.RodzajuRejestrow:
          return "Rodzaju rejestrów";
        case WybDokWgEnum.WykazuRejestrow:
          return "Symboli rejestrów";
        case WybDokWgEnum.RodzajuDokumentow:
          return "Rodzaju dokumentów";
        case WybDokWgEnum.NumerowDowodowKsiegowych:
          return "Numerów dowodów";
        default:
          throw new System.ArgumentException();
      }
    }
  }

  public static class WybDokWgEnumParser
  {
    public static WybDokWgEnum Parse(string kod)
    {
      if (kod == WybDokWgEnum.RodzajuRejestrow.DajKod())
      {
        return WybDokWgEnum.RodzajuRejestrow;
      }
      else if (kod == WybDokWgEnum.WykazuRejestrow.DajKod())
      {
        return WybDokWgEnum.WykazuRejestrow;
      }
      else if (kod == WybDokWgEnum.RodzajuDokumentow.DajKod())
      {
        return WybDokWgEnum.RodzajuDokumentow;
      }
      else if (kod == WybDokWgEnum.NumerowDowodowKsiegowych.DajKod())
      {
        return WybDokWgEnum.NumerowDowodowKsiegowych;
      }
      else
      {
        // Matching is exact and case-sensitive, so "10rr", "10RR " or null all throw here.
        throw new System.ArgumentException("kod");
      }
    }
  }
}
