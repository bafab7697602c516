/*
 * Reads a StatusRozliczeniaEnum value back from its text code by comparing the input with DajKod
 * of each checked member, and the first match wins.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
	public static class StatusRozliczeniaEnumParser
	{
		public static StatusRozliczeniaEnum Parse(string kod)
		{
			if (kod == StatusRozliczeniaEnumRozszerzenia.DajKod(StatusRozliczeniaEnum.Nierozliczone))
				return StatusRozliczeniaEnum.Nierozliczone;
			if (kod == StatusRozliczeniaEnumRozszerzenia.DajKod(StatusRozliczeniaEnum.Rozliczone))
				return StatusRozliczeniaEnum.Rozliczone;
			if (kod == StatusRozliczeniaEnumRozszerzenia.DajKod(StatusRozliczeniaEnum.RozliczoneCzesciowo))
				return StatusRozliczeniaEnum.RozliczoneCzesciowo;
			// A null or empty kod also ends here, unless DajKod returns that same value for one of
			// the members.
			throw new System.ArgumentException("kod");
		}
	}
}
