/*
 * Turns a text code back into a BezZerowychKontEnum value by comparing it with the DajKod code of
 * each checked member in turn.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
	public static class BezZerowychKontEnumParser
	{
		public static BezZerowychKontEnum Parse(string kod)
		{
			// The == test is ordinal and case-sensitive, so codes that differ in case or spacing
			// fall through to the exception.
			if (kod == BezZerowychKontEnumRozszerzenia.DajKod(BezZerowychKontEnum.NiezdefiniowanyWybor))
				return BezZerowychKontEnum.NiezdefiniowanyWybor;
			if (kod == BezZerowychKontEnumRozszerzenia.DajKod(BezZerowychKontEnum.BezKontZSaldamiZerowymi))
				return BezZerowychKontEnum.BezKontZSaldamiZerowymi;
			if (kod == BezZerowychKontEnumRozszerzenia.DajKod(BezZerowychKontEnum.BezKontZWszystkimiWartosciamiZerowymi))
				return BezZerowychKontEnum.BezKontZWszystkimiWartosciamiZerowymi;
			throw new System.ArgumentException("kod");
		}
	}
}
