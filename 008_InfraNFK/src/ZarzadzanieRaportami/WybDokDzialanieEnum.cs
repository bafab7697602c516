/*
 * Converts each of the two actions to its one-character code ("+" or "-") and back. Parse compares
 * the input against DajKod's output, so both directions depend on the single switch.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
  public enum WybDokDzialanieEnum
	{
        Plus = 0
			, Minus = 1
	}

  public static class WybDokDzialanieEnumRozszerzenia
  {
    public static string DajKod(this WybDokDzialanieEnum wybDok)
    {
      switch (wybDok)
      {
        case WybDokDzialanieEnum.Plus:
          return "+";
        case WybDokDzialanieEnum.Minus:
          return "-";
        default:
          // Reached only by integer values cast to the enum outside 0–1, for example
          // (WybDokDzialanieEnum)5.
          throw new System.ArgumentException("Nieznany kod dla działania: " + wybDok);
      }
    }
  }

  public static class WybDokDzialanieEnumParser
  {
    public static WybDokDzialanieEnum Parse(string kod)
    {
      if (kod == WybDokDzialanieEnum.Plus.DajKod())
      {
        return WybDokDzialanieEnum.Plus;
      }
      else if (kod == WybDokDzialanieEnum.Minus.DajKod())
      {
        return WybDokDzialanieEnum.Minus;
      }
      else
      {
        // Any other string throws here, including null, empty or " +" with a space.
        throw new System.ArgumentException("kod");
      }
    }
  }
}
