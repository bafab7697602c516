/*
 * Converts a text code into a WzorzecSelekcjiRozrEnum value by comparing it with DajKod of each
 * checked member in turn.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
	public static class WzorzecSelekcjiRozrEnumParser
	{
		public static WzorzecSelekcjiRozrEnum Parse(string kod)
		{
			// DajKod is called again on every Parse, so the accepted codes stay in step with what
			// it returns, without a separate lookup table.
			if (kod == WzorzecSelekcjiRozrEnumRozszerzenia.DajKod(WzorzecSelekcjiRozrEnum.RozrachunkiZOkresu))
				return WzorzecSelekcjiRozrEnum.RozrachunkiZOkresu;
			if (kod == WzorzecSelekcjiRozrEnumRozszerzenia.DajKod(WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemWOkresie))
				return WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemWOkresie;
			if (kod == WzorzecSelekcjiRozrEnumRozszerzenia.DajKod(WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemNaKoniec))
				return WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemNaKoniec;
			throw new System.ArgumentException("kod");
		}
	}
}
