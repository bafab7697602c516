/*
 * Maps a text code back to a BezZerowychOkresowEnum value by matching it against DajKod for each
 * checked member in order.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
	public static class BezZerowychOkresowEnumParser
	{
		public static BezZerowychOkresowEnum Parse(string kod)
		{
			if (kod == BezZerowychOkresowEnumRozszerzenia.DajKod(BezZerowychOkresowEnum.NiezdefiniowanyWybor))
				return BezZerowychOkresowEnum.NiezdefiniowanyWybor;
			if (kod == BezZerowychOkresowEnumRozszerzenia.DajKod(BezZerowychOkresowEnum.BezOstatnich))
				return BezZerowychOkresowEnum.BezOstatnich;
			if (kod == BezZerowychOkresowEnumRozszerzenia.DajKod(BezZerowychOkresowEnum.BezWszystkichZerowych))
				return BezZerowychOkresowEnum.BezWszystkichZerowych;
			// Unmatched codes raise an ArgumentException instead of falling back to
			// NiezdefiniowanyWybor.
			throw new System.ArgumentException("kod");
		}
		
	}
}
