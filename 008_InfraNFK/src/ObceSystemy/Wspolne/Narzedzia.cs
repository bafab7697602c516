/*
 * Static helpers that read a text file into numbered non-blank lines and reset typed dataset rows
 * to defaults before they are filled. WczytajLiniePliku builds on WczytajLiniePlikuWew, which
 * reads the whole file as one string and splits it into lines. WczytajLiniePliku then wraps each
 * line that is not blank in a PlikLinia holding the file name and the line's 1-based position. The
 * row helpers set every column of a document header, document item or settlement row. The item
 * reset copies key fields from its header row, so that header should be filled first.
 */
using System;
using System.Linq;

namespace Infra.NFK.ObceSystemy.Wspolne
{
	public static class Narzedzia
	{
		/// <summary>
		/// Reads the whole file at once, then splits it on Environment.NewLine or a bare "\n", so
		/// files with either line ending give the same lines. StringSplitOptions.None keeps empty
		/// entries, so a file ending in a newline yields a trailing empty string.
		/// </summary>
		public static string[] WczytajLiniePlikuWew(string plik)
		{
			string buf;
			// FileMode.Open throws if the file does not exist; the nested using blocks close the
			// reader and the stream even if reading throws.
			using (System.IO.FileStream fs = new System.IO.FileStream(plik, System.IO.FileMode.Open, System.IO.FileAccess.Read)) {
				using(System.IO.StreamReader sr = new System.IO.StreamReader(fs, System.Text.Encoding.Default)) {
					buf = sr.ReadToEnd();
				}
			}
			return  buf.Split(new string[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
		}
		/// <summary>
		/// Odczyt najpierw do stringa funkcja WczytajLiniePlikuWew potem nash split na obiekty 
		/// </summary>
		/// <param name="plik">Nazwa pliku do odczytujacego w standardzie ansi,izo</param>
		public static PlikLinia[] WczytajLiniePliku(string plik)
		{
			string[] lines = WczytajLiniePlikuWew(plik);
			var liste = new System.Collections.Generic.List<PlikLinia>();
			// The index runs over all lines, blank ones included, so the stored number matches the
			// real line in the file: lines "a", "", "b" give entries numbered 1 and 3.
			for (int line = 0; line < lines.Length; line++)
			{
				// Whitespace-only lines are dropped as well as empty ones.
				if (!string.IsNullOrWhiteSpace(lines[line]))
				{
					liste.Add(new PlikLinia(plik, lines[line], line + 1));
				}
			}
			return liste.ToArray();
		}

		/// <summary>
		/// Resets a header row: text columns become "", numeric columns 0, and optional dates are
		/// set to null through the Set...Null methods. The three dates passed in are written to the
		/// row instead of being cleared.
		/// </summary>
		public static void WyczyscWierszXIDokDod(this DSObceSystemy.XIDokDoDRow dokrw, DateTime dataWystawienia, DateTime dataSprzedazyWplywu, DateTime terminZaplaty)
		{
			dokrw.Rok = 0;
			dokrw.RodzajDokumentow = "";
			dokrw.NrSystemu = "";
			dokrw.CzyZaksFK = false;
			dokrw.Info1 = "";
			dokrw.Info2 = "";
			dokrw.Info3 = "";
			dokrw.Info4 = "";
			dokrw.Info5 = "";
			dokrw.Info6 = "";
			dokrw.NrDokumentu = "";
			dokrw.DataWystawienia = dataWystawienia;
			dokrw.DataSprzedazyWplywu = dataSprzedazyWplywu;
			dokrw.TerminZaplaty = terminZaplaty;
			dokrw.Analityka = "";
			dokrw.KluczGlowny = "";
			dokrw.NrPary = "";
			dokrw.Tresc = "";
			dokrw.KwotaBrutto = 0;
			dokrw.Netto1 = 0;
			dokrw.ProcVAT1 = 0;
			dokrw.Vat1 = 0;
			dokrw.Kwota1 = 0;
			dokrw.Netto2 = 0;
			dokrw.ProcVAT2 = 0;
			dokrw.Vat2 = 0;
			dokrw.Kwota2 = 0;
			dokrw.Netto3 = 0;
			dokrw.ProcVAT3 = 0;
			dokrw.Vat3 = 0;
			dokrw.Kwota3 = 0;
			dokrw.Netto4 = 0;
			dokrw.ProcVAT4 = 0;
			dokrw.Vat4 = 0;
			dokrw.Kwota4 = 0;
			dokrw.Netto5 = 0;
			dokrw.ProcVAT5 = 0;
			dokrw.Vat5 = 0;
			dokrw.Kwota5 = 0;
			dokrw.Netto6 = 0;
			dokrw.ProcVAT6 = 0;
			dokrw.Vat6 = 0;
			dokrw.Kwota6 = 0;
			dokrw.Netto7 = 0;
			dokrw.ProcVAT7 = 0;
			dokrw.Vat7 = 0;
			dokrw.Kwota7 = 0;
			dokrw.Netto8 = 0;
			dokrw.ProcVAT8 = 0;
			dokrw.Vat8 = 0;
			dokrw.Kwota8 = 0;
			dokrw.Netto9 = 0;
			dokrw.ProcVAT9 = 0;
			dokrw.Vat9 = 0;
			dokrw.Kwota9 = 0;
			dokrw.NrDowodu = "";
			dokrw.NrPartiiFK = 0;
			dokrw.SyRejestru = "";
			dokrw.KontoWN = "";
			dokrw.KontoMA = "";
			// An unfilled row defaults to PLN with rate and rate multiplier 1, so gross and
			// currency amounts are on the same footing.
			dokrw.SyWal = "PLN";
			dokrw.Kurs = 1;
			dokrw.SetDataKursuNull();
			dokrw.BankKursu = "";
			dokrw.PrzelicznikKursu = 1;
			dokrw.KwotaBruttoWal = 0;
			dokrw.SetDataPrzekroczGranicyNull();
			dokrw.SetDataWplywuNull();
			dokrw.TrescDod = "";
			dokrw.SetDataKsiegowaNull();
			dokrw.SetDataObVATNaleznyNull();
			dokrw.SetDataObVATNaliczonyNull();
			dokrw.SyFunKwVAT = "";
			dokrw.WyekspDoTekstu = 0;
			dokrw.NrKsef = "";
			dokrw.RodzajKsef = "";
			dokrw.TypDokumentuVat = "";

		}



		/// <summary>
		/// Resets an item row and copies its identifying fields from the header rowNag (Rok through
		/// NrDokumentu, plus KluczGlowny and Analityka). Info4 to Info6 are not copied. The values
		/// are taken at call time, so later header changes do not reach the item.
		/// </summary>
		public static void WyczyscWierszXIPozDod(this DSObceSystemy.XIPozDoDRow pozrw, DSObceSystemy.XIDokDoDRow rowNag)
		{
			pozrw.Rok = rowNag.Rok;
			pozrw.RodzajDokumentow = rowNag.RodzajDokumentow;
			pozrw.NrSystemu = rowNag.NrSystemu;
			pozrw.CzyZaksFK = rowNag.CzyZaksFK;
			pozrw.Info1 = rowNag.Info1;
			pozrw.Info2 = rowNag.Info2;
			pozrw.Info3 = rowNag.Info3;
			pozrw.NrDokumentu = rowNag.NrDokumentu;
			pozrw.Indeks = "";
			pozrw.LpPozDok = 0;
			pozrw.Kwota1 = 0;
			pozrw.Kwota2 = 0;
			pozrw.Kwota3 = 0;
			pozrw.Kwota4 = 0;
			pozrw.Kwota5 = 0;
			pozrw.Kwota6 = 0;
			pozrw.Kwota7 = 0;
			pozrw.Kwota8 = 0;
			pozrw.Kwota9 = 0;
			pozrw.Kwota10 = 0;
			pozrw.Kwota11 = 0;
			pozrw.NrPartii = 0;
			pozrw.NrPary = "";
			pozrw.Tresc1 = "";
			pozrw.Tresc2 = "";
			pozrw.SyRejestru = "";
			pozrw.KontoWN = "";
			pozrw.KontoMA = "";
			pozrw.ProcVat = 0;
			pozrw.PozVat = "";
			pozrw.SetDataDostawyNull();
			pozrw.SetDataKursuNull();
			pozrw.Kurs = 1;
			pozrw.KwotaPozNettoWal = 0;
			pozrw.SetDataObVATNaleznyNull();
			pozrw.SetDataObVATNaliczonyNull();
			pozrw.SyFunKwVAT = "";
			pozrw.KluczGlowny = rowNag.KluczGlowny;
			pozrw.Analityka = rowNag.Analityka;
		}

		/// <summary>
		/// Fills a settlement row rdek from decree dekret for one side. Any zStrony other than "WN"
		/// is handled as the MA side. Only the first currency row of the decree is used.
		/// </summary>
		public static void WyczyscWierszFKRDekrety(Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKRDekretyRow rdek, string zStrony, Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDekretyRow dekret, string syRozrachTran, Infra.XInfra.XOkresy ostatniOkresO)
		{
			var dwal = dekret.GetFKDekretyWalutaRows().FirstOrDefault();
			rdek.OkresO = dekret.OkresO;
			rdek.Rok = dekret.Rok;
			rdek.Mies = dekret.Mies;
			rdek.DowodNr = dekret.DowodNr;
			rdek.NrPozycjiKs = dekret.NrPozycjiKs;
			rdek.NrDekretu = dekret.NrDekretu;
			rdek.ZStrony = zStrony;
			rdek.NrPozycjiRozr = 1;
			rdek.RodzOperRozr = "";
			rdek.StatusR = "N";
			if (zStrony == "WN")
			{
				rdek.SaldoRozlWN = dekret.DekretKwotaWN;
				rdek.OstatnieKonto = dekret.KontoWN;
				// Currency settlement data is taken only when a currency row exists and its WN
				// settlement currency is set. Otherwise the PLN amount doubles as the currency
				// amount at rate 1.
				if (dwal != null && !dwal.IsSyWalRozlWNNull())
				{
					rdek.SaldoRozlWalWN = dwal.DekretKwotaWalRozlWN;
					rdek.SyWalRozl = dwal.SyWalRozlWN;
					rdek.KursRozl = (decimal)dwal.KursRozlWN;
					rdek.KursJednPrzelRozl = dwal.KursJednPrzelRozlWN;
					rdek.DataKursuRozl = dwal.DekretDataKursuWN;
					rdek.TKursuOkresO = dwal.OkresO;
					rdek.TKursuBank = dwal.TKursuBankWN;
					rdek.TKursuNz = dwal.TKursuNzWN;
				}
				else
				{
					rdek.SaldoRozlWalWN = dekret.DekretKwotaWN;
					rdek.SyWalRozl = "PLN";
					rdek.KursRozl = 1;
					rdek.KursJednPrzelRozl = 1;
					rdek.TKursuNz = "";
				}
				// The opposite side's balances are zeroed, so only the chosen side carries the
				// open amount.
				rdek.SaldoRozlMA = 0;
				rdek.SaldoRozlWalMA = 0;
			}
			else
			{
				rdek.SaldoRozlMA = dekret.DekretKwotaMA;
				rdek.OstatnieKonto = dekret.KontoMA;
				// Mirrors the WN branch using the MA columns of the currency row.
				if (dwal != null && !dwal.IsSyWalRozlMANull())
				{
					rdek.SaldoRozlWalMA = dwal.DekretKwotaWalRozlMA;
					rdek.SyWalRozl = dwal.SyWalRozlMA;
					rdek.KursRozl = (decimal)dwal.KursRozlMA;
					rdek.KursJednPrzelRozl = dwal.KursJednPrzelRozlMA;
					rdek.DataKursuRozl = dwal.DekretDataKursuMA;
					rdek.TKursuOkresO = dwal.OkresO;
					rdek.TKursuBank = dwal.TKursuBankMA;
					rdek.TKursuNz = dwal.TKursuNzMA;
				}
				else
				{
					rdek.SaldoRozlWalMA = dekret.DekretKwotaMA;
					rdek.SyWalRozl = "PLN";
					rdek.KursRozl = 1;
					rdek.KursJednPrzelRozl = 1;
					rdek.TKursuNz = "";
				}
				rdek.SaldoRozlWN = 0;
				rdek.SaldoRozlWalWN = 0;
			}
			rdek.StatusWalR = "N";
			rdek.SyRozrachTran = syRozrachTran;
			rdek.DekretIloscDniZapl = 0;
			rdek.WskPrzelewu = false;
			rdek.WskNotyOds = false;
			rdek.Archiwum = false;
			rdek.NrParyArchiwum = 0;
			rdek.RozlZatwierdzone = false;
			rdek.RKursowa = "";
			rdek.NrNoty = "";
			rdek.NrPrzelewu = "";
			// The last period number is narrowed to short, and KontoDataDo takes that period's
			// start date dataOd.
			rdek.OstatniOkresO = (short)ostatniOkresO.okresO;
			rdek.KontoDataDo = ostatniOkresO.dataOd;
			rdek.OperZaloz = dekret.Oper;
			// DateTime.Now is read separately for the creation and change stamps, so the two may
			// differ slightly.
			rdek.DataCzasZaloz = DateTime.Now;
			rdek.Oper = dekret.Oper;
			rdek.DataCzas = DateTime.Now;
		}


	}

	/// <summary>
	/// Klasa podaje z jakiego pliku jest wiersz
	/// </summary>
	public class PlikLinia
	{
		public string Plik { get; set; }
		public string Linia { get; set; }
		/// <summary>
		/// 1-based position in the source file, with blank lines counted.
		/// </summary>
		public int NrLinii { get; set; }
		public PlikLinia(string plik, string linia, int nrLinii)
		{
			Plik = plik;
			Linia = linia;
			NrLinii = nrLinii;
		}
	}
}
