/*
 * Converts a text code to a RodzajDatRozrEnum value by checking DajKod of each member in turn, and
 * throws ArgumentException when none matches.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
	public static class RodzajDatRozrEnumParser
	{
		public static RodzajDatRozrEnum Parse(string kod)
		{
			// If two members shared a code, the earlier check would win.
			if (kod == RodzajDatRozrEnumRozszerzenia.DajKod(RodzajDatRozrEnum.WgDatyKsiegowej))
				return RodzajDatRozrEnum.WgDatyKsiegowej;
			if (kod == RodzajDatRozrEnumRozszerzenia.DajKod(RodzajDatRozrEnum.WgDatyOperacji))
				return RodzajDatRozrEnum.WgDatyOperacji;
			if (kod == RodzajDatRozrEnumRozszerzenia.DajKod(RodzajDatRozrEnum.RokMiesiac))
				return RodzajDatRozrEnum.RokMiesiac;
			throw new System.ArgumentException("kod");
		}
	}
}
