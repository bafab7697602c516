/*
 * Maps a text code to one of the two WyborObEwMetodaEnum members checked here by comparing it with
 * each member's DajKod result, and throws ArgumentException otherwise.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
	public static class WyborObEwMetodaEnumParser
	{
		public static WyborObEwMetodaEnum Parse(string kod)
		{
			if (kod == WyborObEwMetodaEnumRozszerzenia.DajKod(WyborObEwMetodaEnum.Wprowadzany))
				return WyborObEwMetodaEnum.Wprowadzany;
			if (kod == WyborObEwMetodaEnumRozszerzenia.DajKod(WyborObEwMetodaEnum.WgDefinicji))
				return WyborObEwMetodaEnum.WgDefinicji;
			throw new System.ArgumentException("kod");
		}
	}
}
