/*
 * Builds and shows the printed VAT register from one DSEwidencjaVAT table, using a set of C1Report
 * subreports: a selection header, column headings, column numbers, a filter row, the detail table,
 * a legend and page sums. PokazWyborParametrowRejestry01 must run first because it creates the
 * FrmWydruk print form. PokazWydruk then filters the data, builds matching columns in four column
 * managers, creates running-sum rows in schema-only clones, can turn on grouping with one sum
 * subreport per level, scales fonts and widths, and shows the dialog. While the report prints, its
 * events reset, add up and carry over those sum rows, caption the group sums and switch row
 * styling between document rows and sum rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.NFK.OkresySprawozdawcze;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.Typy;
using Infra.Bezpieczenstwo;
using Wydruki.Prezentacja;
using Infra.Narzedzia;
using C1.Win.C1Report;
using C1.C1Excel;
using Infra.XInfra;

namespace Infra.NFK.EwidencjaVAT.Wydruk
{
	public partial class RptEwidencjaVAT : Form
	{

		/// <summary>
		/// The permissions, controller and period come from the constructor and are passed on to
		/// the print form and to the report-management and period controllers created here.
		/// </summary>
		private Bezpieczenstwo.Uprawnienia upr;
		private CntrlEwidencjaVAT cntrl;
		/// <summary>
		/// The print form is created by PokazWyborParametrowRejestry01, or passed in by
		/// WyplenijRaportWyboruDlaWydrukuZewnetrznego. Its RaportGlowny hosts the subreports, its
		/// DajTekst supplies the translated labels, and PokazWydruk disposes it once the dialog
		/// closes.
		/// </summary>
		private FrmWydruk cWydruk;
		/// <summary>
		/// This binding source over the register table carries the level and grid filter and feeds
		/// rptDetale. RaportGlowny_StartReport copies its sort and filter when it estimates the sum
		/// heights.
		/// </summary>
		private System.Windows.Forms.BindingSource bds;
		private DSEwidencjaVAT ds;
		/// <summary>
		/// Holds the clone of the caller's parameters. The selection header, sorting, grouping and
		/// sum-caption code all read it.
		/// </summary>
		private ParametryEwVAT parametryRaportu;
		/// <summary>
		/// When true, the report is grouped by register and period with one sum row per group
		/// level. When false, no group sums are built and wierszeSumaWKluczuWgPoziomu stays null.
		/// </summary>
		private bool uporzadkowanieSprawozdawcze;
		/// <summary>
		/// Holds a register kind key such as VatFaktury, VatRej or VatRdRej. It picks the table in
		/// ds and the branches in the grouping, header and caption code.
		/// </summary>
		private string rodzajEwVAT;
		private string dodatkowyFiltrZGrida;

		/// <summary>
		/// Holds the function numbers parsed from the sort string, in sort order, with the
		/// sum-level and total columns removed. Index 0 is the first sort key.
		/// </summary>
		private short[] kolumnySortowania;
		/// <summary>
		/// Grouping code stores these keys in a group's Tag, and DajNazwePodsumy switches on them
		/// to choose which pieces the group's sum caption is built from. StworzGrupyDoSum and
		/// DajNazwePodsumy must use the same constants.
		/// </summary>
		private const string NazwaPodsumy29981SyRejNzRejMiesRokObr = "SyRejNzRejMiesRokObr";
		private const string NazwaPodsumy29981SyRejNzRejOkresOdDo = "SyRejNzRejOkresOdDo";
		private const string NazwaPodsumy29981RdRejNzRdRejOkresOdDo = "RdRejNzRdRejOkresOdDo";
		private const string NazwaPodsumy29950OkresPod = "29950OkresPod";
		private const string NazwaPodsumy29951w9993OkresObr = "29951w9993OkresObr";
		private const string NazwaPodsumy29951w12OkresOdDo = "29951w12OkresOdDo";
		private const string NazwaPodsumy29981_11OkresObr = "29981_11OkresObr";
		private const string NazwaPodsumy29981SyRejNzRejOkresPod = "29981SyRejNzRejOkresPod";
		private const string NazwaPodsumy29981RdRejNzRdRejOkresPod = "29981RdRejNzRdRejOkresPod";
		/// <summary>
		/// This array runs in step with kolumnySortowania. Entry i is the name of the data column
		/// that carries function kolumnySortowania[i], or null when no column carries it or extra
		/// sums are off.
		/// </summary>
		private string[] nazwyKolumnZawierajaceKluczeSortowania;
		/// <summary>
		/// Names the columns that DodajWiersze adds into sum rows and WyzerujWiersz resets.
		/// DodajWiersze ignores every other column.
		/// </summary>
		private string[] kolumnyKtoreSumowac;

		//menedżery

		private MenedzerKolumnRaportu menNaglowki;
		/// <summary>
		/// The heading, number, filter and detail tables each have a manager. The number, filter
		/// and detail managers are synchronised to the heading manager, so their columns follow its
		/// widths.
		/// </summary>
		private MenedzerKolumnRaportu menNumery;
		private MenedzerKolumnRaportu menFiltr;
		private MenedzerKolumnRaportu menDetale;

		/// <summary>
		/// Page sums live in a schema-only clone of ds, so they never appear among the printed data
		/// rows. There are three rows: the total brought forward, the current page, and the total
		/// carried to the next page.
		/// </summary>
		private DSEwidencjaVAT dsSumaStrony;
		private DataRow rowSumaStronyZPrzeniesienia;
		private DataRow rowSumaStrony;
		private DataRow rowSumaStronyDoPrzeniesienia;

		/// <summary>
		/// The grand total of the whole report has its own clone holding one row.
		/// </summary>
		private DSEwidencjaVAT dsSumaRaportu;
		private DataRow rowSumaRaportu;

		/// <summary>
		/// Holds one group sum row per enabled group level, indexed by level minus one. Each row is
		/// zeroed in its group header and receives every document row in rptDetale_EndSection.
		/// </summary>
		private DSEwidencjaVAT dsSumaWKluczu;
		private DataRow[] wierszeSumaWKluczuWgPoziomu; //index = poziom grupy - 1

		/// <summary>
		/// The period context supplies default date ranges and the register and register-kind name
		/// lookups.
		/// </summary>
		private XOkresy okres;
		/// <summary>
		/// Gives outside code the selection-header subreport.
		/// </summary>
		public C1.Win.C1Report.C1Report RaportWyboru
		{
			get
			{
				return rptRaportWyboru;
			}
		}
		/// <summary>
		/// Option values read by DajWartoscOpcji are kept here for the life of this form, so the
		/// print form is asked for each symbol once.
		/// </summary>
		private Dictionary<string, bool> opcjeCache = new Dictionary<string, bool>();
		/// <summary>
		/// Only stores its arguments. No print form exists until PokazWyborParametrowRejestry01 is
		/// called.
		/// </summary>
		public RptEwidencjaVAT(Bezpieczenstwo.Uprawnienia upr, CntrlEwidencjaVAT cntrl, XOkresy okres)
		{
			InitializeComponent();
			this.okres = okres;
			this.upr = upr;
			this.cntrl = cntrl;
		}

		/// <summary>
		/// Shows the settings through a new FrmWydruk and returns true unless the user cancelled.
		/// The grid filter is stored for PokazWydruk and also handed to the print form through a
		/// local binding source. The subreports are passed in a fixed order, and
		/// ZwrocParametryAutoSkalowania becomes the form's scaling callback.
		/// </summary>
		public bool PokazWyborParametrowRejestry01(string dodatkowyFiltrZGrida, Dictionary<string, string> tabelaTranslacjiDoFiltra, IWin32Window oknoRodzica)
		{
			// The settings form is disposed when this method returns. Cancellation is read from
			// cWydruk.Anuluj straight after the FrmWydruk constructor returns.
			using (FrmWyborUstawien formaWyboruUstawien = new FrmWyborUstawien("FK-VAT-REJESTRY-01", "NFK", upr, null, okres))
			{
				formaWyboruUstawien.WariantPreferencjaCzcionki = FrmWyborUstawien.WariantPreferencjiCzciocnki.MozliwoscPominieciaPreferencjaLubSzablonem;
				formaWyboruUstawien.KluczFormatWydrukuWariant = "VatRejestry01";
				// Sets a default preferred font size of 6.75 pt for this print layout key.
				formaWyboruUstawien.PrefCzcionkiDomyslnaPreferowanaWielkoscPt = 6.75M;
				this.dodatkowyFiltrZGrida = dodatkowyFiltrZGrida;
				var bds = new BindingSource();
				bds.Filter = dodatkowyFiltrZGrida;
				this.cWydruk = new FrmWydruk(oknoRodzica, upr, "NFK", "FK-VAT-REJESTRY-01", this.rptRaportWyboru, rptLegenda, rptTabelaNaglowkow, rptTabelaNumerow, rptDetale, null, rptSumaStrony, false, ZwrocParametryAutoSkalowania, bds, tabelaTranslacjiDoFiltra, formaWyboruUstawien, false, okres, null);
				bool wybrano = !cWydruk.Anuluj;
				if (cWydruk.Anuluj)
				{
					cWydruk.Dispose();
				}
				return wybrano;
			}
		}

		/// <summary>
		/// This is the main print path, and the order of its steps matters. The sort keys must
		/// exist before the sum columns are matched to them. The managers must exist before columns
		/// are added. Sum rows and subreports must exist before the dialog prints. Scaling runs
		/// last because it reads the final column widths.
		/// </summary>
		public void PokazWydruk(ParametryEwVAT parametry, bool uporzadkowanieSprawozdawcze, string rodzajEwVAT, DSEwidencjaVAT ds, Dictionary<string, int> szerokoscKolumn, IWin32Window oknoRodzica)
		{

			this.rodzajEwVAT = rodzajEwVAT;
			parametryRaportu = parametry;
			this.uporzadkowanieSprawozdawcze = uporzadkowanieSprawozdawcze;
			// This list of summable columns is used by WyzerujWiersz and DodajWiersze while the
			// report prints.
			kolumnyKtoreSumowac = cntrl.DajKolumnyKtoreMoznaSumowacDodatkoweSumy(ds, rodzajEwVAT);
			// PokazWyborParametrowRejestry01 must have run first and must not have been cancelled.
			// A cancelled form is disposed there.
			if (cWydruk == null)
			{
				throw new InvalidOperationException("Przed wydrukowaniem trzeba wywołać PokazWyborParametrow!");
			}

			var cZarzadzanieRaportami = new Infra.NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
			// Hooks RaportGlowny_StartReport, which estimates the sum subreport heights and zeroes
			// all sum rows before the first page is laid out.
			cWydruk.RaportGlowny.StartReport += RaportGlowny_StartReport;

			//może być wymagana zmiana n.p dla wydruków zewnetrznych
			parametry = (ParametryEwVAT)parametry.Clone();
			// From here on parametryRaportu points at the clone, so every later method reads the
			// same object as this one.
			parametryRaportu = parametry;

			//master report
			this.ds = ds;

			// The register kind chooses the table, and that table's default view sort becomes the
			// binding sort.
			bds = new BindingSource(ds, ds.DajTabeleDlaRodzajuEwVat(rodzajEwVAT).TableName);
			bds.Sort = ds.DajTabeleDlaRodzajuEwVat(rodzajEwVAT).DefaultView.Sort;

			// Rows at sum level 1000 or above are never printed. Level 0 marks a document row and
			// any other level marks a sum row.
			string filtrPoziomu = ds.VatFaktury.CustPoziomSumyColumn.ColumnName + " < " + 1000.ToString();
			string filtrIloscSum = ds.VatFaktury.CustPoziomSumyColumn.ColumnName + " <> 0";

			string filtr;
			if (!string.IsNullOrEmpty(dodatkowyFiltrZGrida))
			{
				//sumy nie są filtrowane ale wyświetlane są sumy
				//jeżeli pokazane sa sumy to muszą być pokazane wszystkie sumy
				//jeżeli ma zostać pokazany jakikolwiek wiersz z dokumentu
				string filtrMoznaDodacSume = "(" + filtrIloscSum + ")  OR (" + dodatkowyFiltrZGrida + ")";
				// With a grid filter F the result is ((level <> 0) OR (F)) AND (level < 1000). A
				// document row failing F is dropped, a level 2 sum row is kept whatever F says,
				// and a level 1000 row is dropped either way.
				filtr = "(" + filtrMoznaDodacSume + ") AND (" + filtrPoziomu + ")";
			}
			else
			{
				// Without a grid filter, every row below level 1000 is shown.
				filtr = filtrPoziomu;
			}
			if (parametry.PokazTylkoSumy(rodzajEwVAT))
			{
				// Sums-only mode also drops every level 0 row, leaving just the sum rows.
				filtr = "(" + filtr + ") AND (" + filtrIloscSum + ")";
			}
			bds.Filter = filtr;

			// This sort string only derives the sort key columns, which decide where the sum sign
			// and masking appear. bds keeps the default view sort set above.
			string sortowanieDoZastosowania = DajSortowanieWgParametrow();
			
			OdswiezDaneOSortowaniu(sortowanieDoZastosowania);

			// Must run after OdswiezDaneOSortowaniu, since it indexes into kolumnySortowania.
			OdswiezDaneOSumach();

			//podstawowe menedżery
			menNaglowki = new MenedzerKolumnRaportu(rptTabelaNaglowkow, SectionTypeEnum.Header, RptNaglowekPoleManedzerKolumn);
			// Each manager lays its columns out in a named field of its subreport. Headings,
			// numbers and filter use the header section, and details use the detail section.
			menNumery = new MenedzerKolumnRaportu(rptTabelaNumerow, SectionTypeEnum.Header, RptNumeryPoleManedzerKolumn);
			menFiltr = new MenedzerKolumnRaportu(rptTabelaFiltra, SectionTypeEnum.Header, RptTabelaFiltraPoleManedzerKolumn);
			menDetale = new MenedzerKolumnRaportu(rptDetale, SectionTypeEnum.Detail, RptDetalePoleMenedzerKolumnPodraportDekerty);

			// Needs parametryRaportu, rodzajEwVAT and cWydruk, all of which are set by now.
			WypelnijRaportWyboru();

			//Tabela nagłówków
			//najpierw dodajemy kolumny stałe - te obowiązujące w każdym wariancie wydruku

			//Wczytujemy wzorzec funkcji ewidencji
			var dsWzorzecFunkcji = new DSWzorceWydrukowEwVAT();
			// Loads the function templates for this register kind. Their character counts give the
			// preferred widths for decimal and date columns.
			cZarzadzanieRaportami.DajEwVATFunkcjeDoWyboru(rodzajEwVAT, dsWzorzecFunkcji.FKVatFunkcjeWybor);

			// For example, a template of 12 characters gives 12 * 70 = 840 twips.
			float szerOneChar = 70f; //twips
			// j counts only dynamic columns, so the headings are numbered 1, 2, 3 in table order
			// with other columns skipped.
			int j = 0;

			foreach (DataColumn c in ds.DajTabeleDlaRodzajuEwVat(rodzajEwVAT).Columns)
			{
				// Only columns marked as dynamic are printed. Each one gets a heading, a number, a
				// filter cell and a detail cell at the same position in the four managers.
				if (c.ExtendedProperties.ContainsKey(DSEwidencjaVAT.KluczKolumnaDynamiczna))
				{

					Type typKolumny = c.DataType;
					bool czyDecimal = typKolumny == typeof(decimal);
					bool czyDate = typKolumny == typeof(DateTime);

					float szer = 0;//pixele
					// Only decimal and date columns that have function numbers try a template
					// width, and only their first function number is looked up.
					if ((czyDecimal || czyDate) && c.ExtendedProperties.ContainsKey(DSEwidencjaVAT.KluczFunkcje))
					{
						//czy da się znaleźć jakąś szerokość na podstawie funkcji?
						var nrFunkcji = (short[])c.ExtendedProperties[DSEwidencjaVAT.KluczFunkcje];
						if (nrFunkcji != null && nrFunkcji.Length > 0)
						{
							var r = dsWzorzecFunkcji.FKVatFunkcjeWybor.FindByNrFunkcjiWzrVatRodz(nrFunkcji[0], rodzajEwVAT);
							if (r != null)
							{
								szer = szerOneChar * r.IloscZnakow;
							}
						}
					}
					// This fallback applies when no template matched or the template has zero
					// characters: the grid width in pixels is converted to twips and multiplied by
					// 0.7. szerokoscKolumn must contain every dynamic column name, or the
					// dictionary lookup throws KeyNotFoundException.
					if (szer == 0)
					{
						szer = C1XLBook.PixelsToTwips(szerokoscKolumn[c.ColumnName]) * 0.7f;
					}

					//tabela nagłówków
					string tytul;
					// The heading text is the column's name property when present, otherwise the
					// raw column name.
					if (c.ExtendedProperties.ContainsKey(DSEwidencjaVAT.KluczKolumnaNazwa))
					{
						tytul = (string)c.ExtendedProperties[DSEwidencjaVAT.KluczKolumnaNazwa];
					}
					else
					{
						tytul = c.ColumnName;
					}

					// The width is set on the heading column. The other three managers are
					// synchronised to the heading manager after the loop.
					KolumnaStala colNag = new KolumnaStala("nag" + j, tytul);
					colNag.KolorTla = System.Drawing.Color.LightGray;
					colNag.Anchor = C1.Win.C1Report.AnchorEnum.Left;
					colNag.StylKolumny.SizeType = SizeType.Absolute;
					colNag.StylKolumny.Width = szer;
					colNag.MarginesLewo = 50;
					colNag.MarginesPrawo = 50;
					colNag.Wyrownanie = C1.Win.C1Report.FieldAlignEnum.LeftMiddle;
					menNaglowki.DodajKolumne(colNag);

					//tabela numerów
					KolumnaStala colNr = new KolumnaStala("nr" + j, (j + 1).ToString());
					colNr.MarginesLewo = 50;
					colNr.MarginesPrawo = 50;
					colNr.Wyrownanie = C1.Win.C1Report.FieldAlignEnum.RightMiddle;
					menNumery.DodajKolumne(colNr);

					//tabela filtrów
					KolumnaStala colFiltr = new KolumnaStala(c.ColumnName, "");
					colFiltr.MarginesLewo = 50;
					colFiltr.MarginesPrawo = 50;
					colFiltr.Wyrownanie = C1.Win.C1Report.FieldAlignEnum.RightMiddle;
					menFiltr.DodajKolumne(colFiltr);

					//tabela detali
					bool marginesDlaKol = true;
					// Detail cells are built from the data column itself.
					KolumnaEwidencjiVAT colDetal = new KolumnaEwidencjiVAT(c, marginesDlaKol);
					colDetal.MarginesLewo = 50;
					colDetal.MarginesPrawo = 50;
					menDetale.DodajKolumne(colDetal);

					j++;

				}
			}

			// Runs once all dynamic columns exist. Any later width change in the heading manager
			// needs another synchronisation, as SkalujCzcionkeDoWspolczynnika does.
			menNumery.SynchronizujKolumnyWgManagera(menNaglowki);
			menFiltr.SynchronizujKolumnyWgManagera(menNaglowki);
			menDetale.SynchronizujKolumnyWgManagera(menNaglowki);

			//dane w tabelach w raporcie
			//w PP Visual FoxPro jest inne ale w C# skorzystamy z menedżerów

			//podrport na sumy raportu - uzupełnienie

			//Użyjemy tych samych menedzerów co w głównej tabeli detali
			//ale podpiętych do wiersza sum a nie do całego zestawu danych
			dsSumaStrony = (DSEwidencjaVAT)ds.Clone();
			// Clone copies only the schema, so these three rows are the only rows in dsSumaStrony.
			// Levels 10, 11 and 12 tell the brought-forward, page and carried-forward rows apart,
			// and the captions come from the print form's texts.
			rowSumaStronyZPrzeniesienia = cntrl.StworzWierszSumy(dsSumaStrony, rodzajEwVAT, 10, cWydruk.DajTekst(29990), true);
			rowSumaStrony = cntrl.StworzWierszSumy(dsSumaStrony, rodzajEwVAT, 11, cWydruk.DajTekst(29985), true);
			rowSumaStronyDoPrzeniesienia = cntrl.StworzWierszSumy(dsSumaStrony, rodzajEwVAT, 12, cWydruk.DajTekst(29991), true);

			var fSumyStrony = new RptDodSumy();
			// The page-sum subreport shows the extra-sum columns laid out like the detail table,
			// with the sum name taken from CustNazwaSumy.
			RptSumaStronyPoleMiejsce.Subreport = fSumyStrony.DajRaport(DajKolumnyDoWyswietlaniaDodatkowychSum(ds, rodzajEwVAT), menDetale, ds.VatFaktury.CustNazwaSumyColumn.ColumnName, WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci, WyswietlanieLiniiEnum.PokazujZaNazwaSumy, WyswietlanieLiniiEnum.PokazujZaNazwaSumy, Color.White);
			RptDodSumy.UstawDane(dsSumaStrony, rodzajEwVAT, RptSumaStronyPoleMiejsce.Subreport, null);

			// The last-page sum field in rptDetale gets the same subreport object, so both places
			// show the same page rows.
			RptSumaOstStronyPoleMiejsce.Subreport = RptSumaStronyPoleMiejsce.Subreport;

			// The grand total gets its own schema-only clone with one row at level 10.
			dsSumaRaportu = (DSEwidencjaVAT)ds.Clone();
			rowSumaRaportu = cntrl.StworzWierszSumy(dsSumaRaportu, rodzajEwVAT, 10, cWydruk.DajTekst(29997), true);

			var fSumyCalego = new RptDodSumy();
			RptDetalePolePodraportSumaZestawienia.Subreport = fSumyCalego.DajRaport(DajKolumnyDoWyswietlaniaDodatkowychSum(ds, rodzajEwVAT), menDetale, ds.VatFaktury.CustNazwaSumyColumn.ColumnName, WyswietlanieLiniiEnum.PokazujZaNazwaSumy, WyswietlanieLiniiEnum.PokazujZaNazwaSumy, WyswietlanieLiniiEnum.PokazujZaNazwaSumy, Color.White);
			RptDodSumy.UstawDane(dsSumaRaportu, rodzajEwVAT, RptDetalePolePodraportSumaZestawienia.Subreport, null);
			// Grouped mode adds one sum row, one sum subreport and hidden group columns per level.
			if (uporzadkowanieSprawozdawcze)
			{
				//stworz wiersze sum
				int liczbaGrup = StworzGrupyDoSum();
				// StworzGrupyDoSum enables group footers 0 to n-1 and returns n. Level p therefore
				// belongs to rptDetale.Groups[p - 1] and to the subreport field at index p - 1.
				dsSumaWKluczu = (DSEwidencjaVAT)ds.Clone();
				wierszeSumaWKluczuWgPoziomu = new DataRow[liczbaGrup];
				for (int i = 0; i < liczbaGrup; i++)
				{
					int p = i + 1;
					// For example, two groups give rows at levels 1 and 2 with placeholder
					// captions. The group headers replace those captions with real names while
					// printing.
					wierszeSumaWKluczuWgPoziomu[i] = cntrl.StworzWierszSumy(dsSumaWKluczu, rodzajEwVAT, p, "Suma na poziomie " + p, true);
				}

				//podraporty
				for (int p = 0; p < liczbaGrup; p++)
				{
					var frp = new RptDodSumy();
					WyswietlanieLiniiEnum lnd, lnz;
					// The last enabled level draws both lines across the full width. Earlier
					// levels start their first line after the sum name.
					if (p == liczbaGrup - 1)
					{
						lnd = WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci;
						lnz = WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci;
					}
					else
					{
						lnd = WyswietlanieLiniiEnum.PokazujZaNazwaSumy;
						lnz = WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci;
					}
					int ip = p + 1;
					DajRptDetalePolePodraportSumaPoziom(p).Subreport =
						frp.DajRaport(DajKolumnyDoWyswietlaniaDodatkowychSum(ds, rodzajEwVAT), menDetale, ds.VatFaktury.CustNazwaSumyColumn.ColumnName, lnd, lnz, WyswietlanieLiniiEnum.NiePokazuj, Color.White);
					// Each level's subreport is filtered to its own row in dsSumaWKluczu, for
					// example CustPoziomSumy=2 when p is 1. DajRptDetalePolePodraportSumaPoziom
					// throws for an index above 2, so at most three levels can be built.
					RptDodSumy.UstawDane(dsSumaWKluczu, rodzajEwVAT, DajRptDetalePolePodraportSumaPoziom(p).Subreport, dsSumaWKluczu.VatFaktury.CustPoziomSumyColumn.ColumnName + "=" + ip);
				}

				//Grupa - widoczność i pole grupowania określenie
				//podpięcie plikających
				for (int p = 0; p < rptDetale.Groups.Count; p++)
				{
					// Every defined group, enabled or not, gets one hidden zero-width column in
					// all four managers, so their column counts stay equal for the
					// position-by-position width copy. The detail column is computed from the
					// group's GroupBy expression.
					var nagP = new KolumnaStala("nagPom" + p, "");
					nagP.Widoczna = false;
					nagP.StylKolumny = new ColumnStyle(SizeType.Absolute, 0);
					nagP.PokazLinie = false;
					nagP.PokazLinieGdyNiewidoczna = false;
					menNaglowki.DodajKolumne(nagP);
					var nrP = new KolumnaStala("nrPom" + p, "");
					nrP.Widoczna = false;
					nrP.StylKolumny = new ColumnStyle(SizeType.Absolute, 0);
					nrP.PokazLinie = false;
					nrP.PokazLinieGdyNiewidoczna = false;
					menNumery.DodajKolumne(nrP);
					var fP = new KolumnaStala("filtrPom" + p, "");
					fP.Widoczna = false;
					fP.StylKolumny = new ColumnStyle(SizeType.Absolute, 0);
					fP.PokazLinie = false;
					fP.PokazLinieGdyNiewidoczna = false;
					menFiltr.DodajKolumne(fP);
					var detP =
						new KolumnaWyliczana(rptDetale.Groups[p].GroupBy, rptDetale.Groups[p].GroupBy);
					detP.Widoczna = false;
					detP.StylKolumny = new ColumnStyle(SizeType.Absolute, 0);
					detP.PokazLinie = false;
					detP.PokazLinieGdyNiewidoczna = false;
					menDetale.DodajKolumne(detP);
				}

				//Przy groupach z sumami została dodana jeszcze kolumna fikcyjna
				if (CzyPokazacNaglowekGrupyPoziom0())
				{
					// GroupHeader1 shows the register or register-kind caption that
					// rptDetale_StartSection fills in.
					rptDetale.Sections[SectionTypeEnum.GroupHeader1].Visible = true;
				}
			}

			// The data is bound only after all columns and groups are configured.
			rptDetale.DataSource.Recordset = bds;

			/*******Skalowanie raportu**********/

			var skalowanieRaportow = new SkalowanieRaportow();
			// The main report is fitted to the page first, then each subreport to the main
			// report's width, before the overall scaling.
			skalowanieRaportow.DostosujSzerokoscDoStrony(cWydruk.RaportGlowny);
			skalowanieRaportow.DostosujSzerokoscDoRaportu(rptRaportWyboru, cWydruk.RaportGlowny);
			skalowanieRaportow.DostosujSzerokoscDoRaportu(rptTabelaNaglowkow, cWydruk.RaportGlowny);
			skalowanieRaportow.DostosujSzerokoscDoRaportu(rptTabelaNumerow, cWydruk.RaportGlowny);
			skalowanieRaportow.DostosujSzerokoscDoRaportu(rptDetale, cWydruk.RaportGlowny);
			skalowanieRaportow.DostosujSzerokoscDoRaportu(rptLegenda, cWydruk.RaportGlowny);
			skalowanieRaportow.DostosujSzerokoscDoRaportu(rptSumaStrony, cWydruk.RaportGlowny);

			// Shrinks everything to 70 percent, including subreports and fonts.
			// SkalujCzcionkiWgWartosciPreferowanych then grows the fonts back toward the
			// configured minimum and preferred sizes.
			skalowanieRaportow.SkalujRaport(cWydruk.RaportGlowny, new ParametrySkalowania()
			{
				SkalowacPodraporty = true,
				WspolczynnikSkalowania = 0.7,
				SkalujCzcionke = true,
				SkalujWPionie = true
			});
			SkalujCzcionkiWgWartosciPreferowanych();
			// The dialog is modal, and the print form is disposed when it closes.
			cWydruk.ShowDialog(oknoRodzica);
			cWydruk.Dispose();
		}

		/// <summary>
		/// Applies margins and font sizes from the print format, using 200-twip margins, a 6 pt
		/// minimum and an 8.5 pt preferred size where the format gives none. It turns to landscape
		/// when the columns no longer fit.
		/// </summary>
		private void SkalujCzcionkiWgWartosciPreferowanych()
		{
			var wydrukFormat = cWydruk.DajFormatWydruku();

			//Jako wejście domyślne przyjmujemy wartości minimalne dla wartości preferowanych
			double marginesGoraTwips = 200;
			double marginesDolTwips = 200;
			double marginesLewoTwips = 200;
			double marginesPrawoTwips = 200;
			float minimalnyRozmiarCzcionki = 6f;
			float preferowanyRozmiarCzcionki = 8.5f;

			//Jezeli obiekt formatu został określony to pobieramy z niego wartości
			if (wydrukFormat != null)
			{
				// Format margins are in millimetres and are converted to inches and then to twips.
				if (wydrukFormat.marginesGora.HasValue) { marginesGoraTwips = SkalowanieRaportow.InchesToTwips(SkalowanieRaportow.MmToInch(Convert.ToDouble(wydrukFormat.marginesGora.Value))); }
				if (wydrukFormat.marginesDol.HasValue) { marginesDolTwips = SkalowanieRaportow.InchesToTwips(SkalowanieRaportow.MmToInch(Convert.ToDouble(wydrukFormat.marginesDol.Value))); }
				if (wydrukFormat.marginesLewo.HasValue) { marginesLewoTwips = SkalowanieRaportow.InchesToTwips(SkalowanieRaportow.MmToInch(Convert.ToDouble(wydrukFormat.marginesLewo.Value))); }
				if (wydrukFormat.marginesPrawo.HasValue) { marginesPrawoTwips = SkalowanieRaportow.InchesToTwips(SkalowanieRaportow.MmToInch(Convert.ToDouble(wydrukFormat.marginesPrawo.Value))); }
				if (wydrukFormat.czcionkaMinimalnaPt.HasValue) { minimalnyRozmiarCzcionki = Convert.ToSingle(wydrukFormat.czcionkaMinimalnaPt.Value); }
				if (wydrukFormat.czcionkaPreferowanaPt.HasValue) { preferowanyRozmiarCzcionki = Convert.ToSingle(wydrukFormat.czcionkaPreferowanaPt.Value); }
			}

			//marginesy
			SkalowanieRaportow skalowanie = new SkalowanieRaportow();
			skalowanie.MinimalizujMarginesy(cWydruk.RaportGlowny, marginesGoraTwips, marginesDolTwips, marginesLewoTwips, marginesPrawoTwips);

			//raport do rozmiarów minimalnych
			if (rptDetale.Font.Size < minimalnyRozmiarCzcionki)
			{
				// For example, a 4.2 pt detail font and a 6 pt minimum give a factor of about
				// 1.43. This step is forced, so the columns are squeezed if needed to reach the
				// minimum.
				double wspSkalCzcionki = minimalnyRozmiarCzcionki / rptDetale.Font.Size;
				SkalujCzcionkeDoWspolczynnika(wspSkalCzcionki, true);
			}

			//raport do rozmiarów preferowanych
			if (rptDetale.Font.Size < preferowanyRozmiarCzcionki)
			{
				// This step is not forced, so it grows the font only as far as the page width
				// allows. For example, going from 6 pt to 8.5 pt asks for a factor of about 1.42.
				double wspSkalCzcionki = preferowanyRozmiarCzcionki / rptDetale.Font.Size;
				SkalujCzcionkeDoWspolczynnika(wspSkalCzcionki, false);
			}

			//można dopiero teraz odczytać szerokość kolumn
			int szerokoscRaportu = menNaglowki.SzerokoscObszaruObliczonaZKolumn;
			if (menNaglowki.SzerokoscObszaru < szerokoscRaportu)
			{
				if (cWydruk.RaportGlowny.Layout.Orientation != OrientationEnum.Landscape)
				{
					skalowanie.ObrocRaport(cWydruk.RaportGlowny);
				}
			}
			//poziome lini muszą być rysowane na całej szerokości
			RptNaglowekPoleLiniaDol.Width = (double)szerokoscRaportu;
			RptNaglowekPoleLiniaGora.Width = (double)szerokoscRaportu;
			RptNumeryPoleLiniaDol.Width = (double)szerokoscRaportu;
			RptDetalePoleLnGoraDetale.Width = (double)szerokoscRaportu;
			RptDetalePoleGrupaPoziom0Opis.Width = (double)szerokoscRaportu;
			RptDetalePoleLnDolGrupaPoziom0.Width = (double)szerokoscRaportu;

		}

		/// <summary>
		/// Scales fonts and columns by a factor, first rotating a portrait report to landscape if
		/// the scaled width would overflow. When forced, the heading columns are shrunk so the full
		/// font factor still fits. When not forced, the factor is cut to the area-to-width ratio,
		/// but never below 1.
		/// </summary>
		private void SkalujCzcionkeDoWspolczynnika(double wspSkalCzcionki, bool wymusSkalowanie)
		{
			var skalowanie = new SkalowanieRaportow();

			int szerokoscRaportu = menNaglowki.SzerokoscObszaruObliczonaZKolumn;
			// For example, 12000 twips of columns and a factor of 1.4 give 16800.
			double szerokoscRaportuPoSkalowaniu = szerokoscRaportu * wspSkalCzcionki;

			//czy trzeba go obrócić?
			if (menNaglowki.SzerokoscObszaru < szerokoscRaportuPoSkalowaniu)
			{
				// Only portrait reports are rotated. A landscape report goes straight on to the
				// width check.
				if (cWydruk.RaportGlowny.Layout.Orientation != OrientationEnum.Landscape)
				{
					skalowanie.ObrocRaport(cWydruk.RaportGlowny);
				}
			}

			//czy trzeba go odpowiednio przeskalować
			double wspSkalCzcionkiWynikowy;
			if (menNaglowki.SzerokoscObszaru < szerokoscRaportuPoSkalowaniu)
			{
				if (wymusSkalowanie)
				{
					// Each heading column is first multiplied by area / scaled width, and later
					// multiplied again by the same factor, so the columns end up totalling the
					// area. For example, an area of 15000, a width of 12000 and a factor of 1.4
					// shrink the columns by 15000/16800, then grow them by 1.4, ending at 15000.
					double wspSkalSzerokosci = menNaglowki.SzerokoscObszaru / szerokoscRaportuPoSkalowaniu;
					//skalowanie tabeli nagłówków i re-mapowanie kolumn
					foreach (KolumnaRaportu kol in menNaglowki.Kolumny)
					{
						kol.StylKolumny.Width = Convert.ToSingle(kol.StylKolumny.Width * wspSkalSzerokosci);
					}
					menNumery.SynchronizujKolumnyWgManagera(menNaglowki);
					menDetale.SynchronizujKolumnyWgManagera(menNaglowki);
					wspSkalCzcionkiWynikowy = wspSkalCzcionki;
				}
				else
				{
					//nie skalujemy do oczywistej wielkości minimalnej (tak aby raport był skalowany do szerokości strony)
					double wspSkalSzerokosci = (menNaglowki.SzerokoscObszaru / szerokoscRaportu);
					// Non-forced growth enlarges only up to the available width. If the columns
					// are already wider than the area, the factor stays 1.
					wspSkalCzcionkiWynikowy = Math.Max(1d, wspSkalSzerokosci);
				}

			}
			else
			{
				wspSkalCzcionkiWynikowy = wspSkalCzcionki;
			}

			// The chosen factor scales the main report and its subreports, both vertically and in
			// font size.
			ParametrySkalowania parametryPrzeskalowaniaRaportu = new ParametrySkalowania();
			parametryPrzeskalowaniaRaportu.SkalujWPionie = true;
			parametryPrzeskalowaniaRaportu.SkalujCzcionke = true;
			parametryPrzeskalowaniaRaportu.WspolczynnikSkalowania = wspSkalCzcionkiWynikowy;
			parametryPrzeskalowaniaRaportu.SkalowacPodraporty = true;

			//przeskalowanie raportów
			skalowanie.SkalujRaport(cWydruk.RaportGlowny, parametryPrzeskalowaniaRaportu);

			//przeskalowanie tablic nagłówków
			foreach (KolumnaRaportu kol in menNaglowki.Kolumny)
			{
				// The heading widths take the same final factor, and the number table is
				// synchronised to them again.
				kol.StylKolumny.Width = Convert.ToSingle(kol.StylKolumny.Width * wspSkalCzcionkiWynikowy);
			}
			menNumery.SynchronizujKolumnyWgManagera(menNaglowki);

			//remapowanie szerokości kolumn w tabeli detali
			var l_menNaglowki = menNaglowki.Kolumny.ToList();
			// Detail widths are copied from the headings by position. This relies on both managers
			// holding their columns in the same order and count, which the hidden group columns
			// added in PokazWydruk keep true.
			var l_menDetale = menDetale.Kolumny.ToList();
			for (int i = 0; i < menNaglowki.LiczbaKolumn; i++)
			{
				KolumnaRaportu kolDetal = l_menDetale[i];
				KolumnaRaportu kolNagl = l_menNaglowki[i];
				kolDetal.StylKolumny.SizeType = kolNagl.StylKolumny.SizeType;
				kolDetal.StylKolumny.Width = kolNagl.StylKolumny.Width;
			}

			// Only enabled group levels have sum subreports to rescale.
			int liczbaGrup = rptDetale.Groups.Cast<Group>().Count(g => g.SectionFooter.Visible);
			PrzeskalujKolumnyPodraportuSum(wspSkalCzcionkiWynikowy, RptSumaStronyPoleMiejsce.Subreport);
			for (int i = 0; i < liczbaGrup; i++)
			{
				PrzeskalujKolumnyPodraportuSum(wspSkalCzcionkiWynikowy, DajRptDetalePolePodraportSumaPoziom(i).Subreport);
			}
			PrzeskalujKolumnyPodraportuSum(wspSkalCzcionkiWynikowy, RptDetalePolePodraportSumaZestawienia.Subreport);

		}

		///<summary>Pomocnicza metoda zmieniająca szerokości kolumn
		///ale tylko funkcja powyżej nie skaluje kolumn w raportach</summary>
		private void PrzeskalujKolumnyPodraportuSum(double wspolczynnik, C1Report subreport)
		{
			// The subreport's Tag must hold its MenedzerKolumnRaportu. A null subreport or a
			// subreport without a Tag is left unchanged.
			if (subreport != null && subreport.Tag != null)
			{
				foreach (KolumnaRaportu col in ((MenedzerKolumnRaportu)subreport.Tag).Kolumny)
				{
					col.StylKolumny.Width = Convert.ToSingle(col.StylKolumny.Width * wspolczynnik);
				}
			}
		}

		/// <summary>
		/// In grouped mode the sort comes from the reporting order for the chosen print variant.
		/// Otherwise it comes from the applied presentation pattern, after that pattern is checked
		/// and corrected against the parameters.
		/// </summary>
		private string DajSortowanieWgParametrow()
		{
			var cZarzadzanieRaportami = new Infra.NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
			string sort;
			if (uporzadkowanieSprawozdawcze)
			{
				var uporzadkowanieWydruki = cntrl.DajUporzadkowanieSprawozdawcze(rodzajEwVAT, parametryRaportu.WariantWydruku);
				sort = cntrl.DajSortowanieDoZastosowania(uporzadkowanieWydruki);
			}
			else
			{
				var stosowanyWzorzec = cZarzadzanieRaportami.DajStosowaneUporzadkowanieEwVATZParametrow(parametryRaportu, rodzajEwVAT);
				cntrl.SprawdzIPoprawSortStringWgWzorcaPrezentacji(parametryRaportu, rodzajEwVAT, ref stosowanyWzorzec);
				sort = cntrl.DajSortowanieDoZastosowania(stosowanyWzorzec);
			}
			return sort;
		}

		private void OdswiezDaneOSortowaniu(string sort)
		{
			// After the sum-level and total columns are removed, the remaining key names must be
			// numeric function numbers. Int16.Parse throws FormatException on any other name.
			kolumnySortowania = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(sort)
				.Where(k => k.Nazwa != ds.VatFaktury.CustPoziomSumyColumn.ColumnName && k.Nazwa != ds.VatFaktury.ExprSumaCalkowitaColumn.ColumnName)
				.Select(k => Int16.Parse(k.Nazwa)).ToArray();
			//zawiera kolejność sortowania kolumn wynikową - pierwszy jest pierwszy parametr
		}

		/// <summary>
		/// For example, with kolumnySortowania {5, 3} and a column carrying functions {3}, that
		/// column's name lands at index 1. Keys that no column carries stay null.
		/// </summary>
		private void OdswiezDaneOSumach()
		{
			string[] nazwyKolumnTab = new string[kolumnySortowania.Length];
			//index tablicy to index w funkcji
			//sprawdzamy czy istnieje kolumna z konkretną funkcją na kolejnym index funkcji
			if (parametryRaportu.DodatkoweSumyNrKolumn(rodzajEwVAT) != null)
			{
				// This branch runs only when extra sums are set. Without them the array stays all
				// null, so rptDetale_StartSection neither marks nor masks any column.
				foreach (DataColumn c in ds.DajTabeleDlaRodzajuEwVat(rodzajEwVAT).Columns)
				{
					if (c.ExtendedProperties.ContainsKey(DSEwidencjaVAT.KluczFunkcje))
					{
						foreach (short nrFunkcji in (short[])c.ExtendedProperties[DSEwidencjaVAT.KluczFunkcje])
						{
							int j = Array.IndexOf(kolumnySortowania, nrFunkcji);
							if (j >= 0)
							{
								nazwyKolumnTab[j] = c.ColumnName;
							}
						}
					}
				}
			}

			nazwyKolumnZawierajaceKluczeSortowania = nazwyKolumnTab;
		}

		/// <summary>
		/// Fills the selection header for another print form. It adopts that form as cWydruk for
		/// text lookups and sets only the fields that WypelnijRaportWyboru reads, without building
		/// the detail report.
		/// </summary>
		public void WyplenijRaportWyboruDlaWydrukuZewnetrznego(FrmWydruk cWydruk, ParametryEwVAT parametry, string rodzajDziennika)
		{
			rodzajEwVAT = rodzajDziennika;
			parametryRaportu = parametry;
			this.cWydruk = cWydruk;
			WypelnijRaportWyboru();
		}

		/// <summary>
		/// Picks the columns shown in the sum subreports and checked for line feeds. These are
		/// dynamic columns that are decimal or right-aligned and map to exactly one function other
		/// than the one returned by DajKolumneLp.
		/// </summary>
		private string[] DajKolumnyDoWyswietlaniaDodatkowychSum(DSEwidencjaVAT ds, string rodzajEwVAT)
		{
			List<string> lstNazwyKolSum = new List<string>();
			foreach (DataColumn c in ds.DajTabeleDlaRodzajuEwVat(rodzajEwVAT).Columns)
			{
				if (c.ExtendedProperties.ContainsKey(DSEwidencjaVAT.KluczKolumnaDynamiczna))
				{
					if (c.DataType == typeof(Decimal) || c.ExtendedProperties.ContainsKey(DSEwidencjaVAT.KluczKolumnaWyrowanieDoPrawej))
					{
						//tak jest lepiej; pomimo tego że w typach dekermów jeżeli wapisano pole tekstowe to funkcją jest zawsze pierwsza kolumna
						short[] funkcje = (short[])c.ExtendedProperties[DSEwidencjaVAT.KluczFunkcje];
						if ((funkcje.Length == 1) &&
							(funkcje[0] != cntrl.DajKolumneLp(rodzajEwVAT)))
						{
							lstNazwyKolSum.Add(c.ColumnName);
						}
					}
				}
			}
			return lstNazwyKolSum.ToArray();
		}

		/// <summary>
		/// Funkcja do zwracania parametrów skalowania poszczególnych raportów
		/// </summary>
		/// <param name="raport">Raport dla którego chcemy zwrócić parametry skalowania</param>
		/// <param name="szerokoscPoczatkowa">Początkowa (docelowa) szerokość raportu.</param>
		/// <param name="szerokoscAktualna">Aktualna szerokość raportu.</param>
		/// <returns></returns>
		private ParametrySkalowania ZwrocParametryAutoSkalowania(C1.Win.C1Report.C1Report raport, double szerokoscPoczatkowa, double szerokoscAktualna)
		{

			// The heading, number, detail, legend and page-sum tables return null, so the print
			// form leaves their width alone. Any other report, such as the selection header, is
			// stretched horizontally by actual / initial width, for example 12000 / 10000 = 1.2.
			if (raport == rptTabelaNaglowkow || raport == rptTabelaNumerow || raport == rptDetale || raport == rptLegenda || raport == rptSumaStrony)
			{
				//nie skalujemy tabel, ich szerokość zależy od szerokości opisu pozostałych pólk
				return null;
			}
			else
			{
				//przyjmujemy że raport powinien mieć taką szerkość jaka ma tabela nagłówków
				ParametrySkalowania parametry = new ParametrySkalowania();
				parametry.SkalujWPoziomie = true;
				parametry.WspolczynnikSkalowaniaPoziom = szerokoscAktualna / szerokoscPoczatkowa;

				return parametry;
			}
		}

		/// <summary>
		/// Builds the three text blocks of the selection header: the report kind, the period with
		/// its closing status, and the documents and options.
		/// </summary>
		private void WypelnijRaportWyboru()
		{
			XOkresy real = okres;
			string rodzajEwVAT_Tlum = "";
			// An unknown register kind leaves the translated kind empty.
			switch (this.rodzajEwVAT)
			{
				case "VatFaktury":
					rodzajEwVAT_Tlum = cWydruk.DajTekst(1009);
					break;
				case "VatRej":
					rodzajEwVAT_Tlum = cWydruk.DajTekst(1002);
					break;
				case "VatRdRej":
					rodzajEwVAT_Tlum = cWydruk.DajTekst(1002);
					break;
			}

			string rodzajRaportu = (cWydruk.DajTekst(180) + " - " + rodzajEwVAT_Tlum).Trim();

			// Value 0 selects text 1200, and any other value selects 1201.
			string rodzajRaportuSprzedaz = ((int)parametryRaportu.RejestrSprzedazyZakupu) == 0 ? cWydruk.DajTekst(1200) : cWydruk.DajTekst(1201); //"rejestr sprzedaży" , "rejestr zakupu");

			RaportWyboruPoleRodzajRaportu.Text = rodzajRaportu + Environment.NewLine + rodzajRaportuSprzedaz;

			String okresRaportuOd;
			String okresRaportuDo;
			String okresRaportu;

			// OkresRodzaj 0 describes an accounting range by months. A missing start or end
			// defaults to the context period's dates.
			if (((int)parametryRaportu.OkresRodzaj) == 0)
			{
				// miesiące
				okresRaportuOd = cWydruk.DajTekst(9996).ToLower();//od
				okresRaportuDo = cWydruk.DajTekst(9997).ToLower();//do

				RokMiesiac? miesiacOd = parametryRaportu.OkresMiesiacOd;
				int? dzienOdDlaPrzedOkresem = null;
				RokMiesiac? miesiacDo = parametryRaportu.OkresMiesiacDo;
				int? dzienDoDlaPrzedOkresem = null;

				if (!miesiacOd.HasValue)
				{
					miesiacOd = new RokMiesiac(real.dataOd);
					//jeżeli okres maja około 1 mca to pokazujemy datą dla dla tej strony
					if (real.dataOd.Day != 1)
					{
						dzienOdDlaPrzedOkresem = real.dataOd.Day;
					}
				}
				// Months outside 1 to 12 use the operator period abbreviation, because
				// DajNazweMiesiacaTlum throws for them.
				if (miesiacOd.Value.Miesiac >= 1 && miesiacOd.Value.Miesiac <= 12)
				{
					if (dzienOdDlaPrzedOkresem != null)
					{
						okresRaportuOd += String.Format(" {0}.{1:00} ({2}) {3} r.", dzienOdDlaPrzedOkresem.Value, miesiacOd.Value.Miesiac, DajNazweMiesiacaTlum(miesiacOd.Value.Miesiac), miesiacOd.Value.Rok);
					}
					else
					{
						okresRaportuOd += String.Format(" {0:00} ({1}) {2} r.", miesiacOd.Value.Miesiac, DajNazweMiesiacaTlum(miesiacOd.Value.Miesiac), miesiacOd.Value.Rok);
					}
				}
				else
				{
					okresRaportuOd += String.Format(" {0:00} ({1}) {2} r.", miesiacOd.Value.Miesiac, ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(miesiacOd.Value.Miesiac), miesiacOd.Value.Rok);
				}
				if (!miesiacDo.HasValue)
				{
					miesiacDo = new RokMiesiac(real.dataDo);
					//jeżeli okres maja około 1 mca to pokazujemy datą dla dla tej strony
					if (real.dataDo.Day != miesiacDo.Value.KoniecMiesiaca.Day)
					{
						dzienDoDlaPrzedOkresem = real.dataDo.Day;
					}
				}
				if (miesiacDo.Value.Miesiac >= 1 && miesiacDo.Value.Miesiac <= 12)
				{
					if (dzienDoDlaPrzedOkresem != null)
					{
						okresRaportuDo += String.Format(" {0}.{1:00} ({2}) {3} r.", dzienDoDlaPrzedOkresem.Value, miesiacDo.Value.Miesiac, DajNazweMiesiacaTlum(miesiacDo.Value.Miesiac), miesiacDo.Value.Rok);
					}
					else
					{
						okresRaportuDo += String.Format(" {0:00} ({1}) {2} r.", miesiacDo.Value.Miesiac, DajNazweMiesiacaTlum(miesiacDo.Value.Miesiac), miesiacDo.Value.Rok);
					}
				}
				else
				{
					okresRaportuDo += String.Format(" {0:00} ({1}) {2} r.", miesiacDo.Value.Miesiac, ObsDokFunkcje.FUNOkresyOperatoraOpisSkrot(miesiacDo.Value.Miesiac), miesiacDo.Value.Rok);
				}

				//status okresów sprawozdawczych w zakresie raportu
				var dsOkresySkrot = new DSOkresySprawozdawczeSkrot();
				var cOkresySprawozdawcze = new CntrlOkresySprawozdawcze(upr, okres);
				cOkresySprawozdawcze.DajOkresySkrot(real.okresO, dsOkresySkrot);
				// Periods are compared as year * 100 + month. A missing start gives year * 100, so
				// every month of that year qualifies from the start, and a missing end gives year
				// * 100 + 99.
				var okresyWZakresie = from o in dsOkresySkrot.FKOkresySprawozdawcze
									  let rokMc = o.Rok * 100 + o.Mies
									  let poczatekRaportu = parametryRaportu.OkresMiesiacOd.HasValue ? parametryRaportu.OkresMiesiacOd.Value.Rok * 100 + parametryRaportu.OkresMiesiacOd.Value.Miesiac : okres.dataOd.Year * 100
									  let koniecRaportu = parametryRaportu.OkresMiesiacDo.HasValue ? parametryRaportu.OkresMiesiacDo.Value.Rok * 100 + parametryRaportu.OkresMiesiacDo.Value.Miesiac : okres.dataDo.Year * 100 + 99
									  where poczatekRaportu <= rokMc && rokMc <= koniecRaportu
									  select o;
				// A period counts as closed only if its status starts with Z. All returns true for
				// an empty sequence, so a range with no reporting periods also gets text 15.
				if (okresyWZakresie.All(o => o.Status.StartsWith("Z")))
				{
					okresRaportu = cWydruk.DajTekst(15);
				}
				else
				{
					okresRaportu = cWydruk.DajTekst(16);
				}
				RaportWyboruPoleOkresRaportu.Text = String.Format("{0} {1} {2} {3} ({4})", cWydruk.DajTekst(9995), cWydruk.DajTekst(10).ToLower(), okresRaportuOd, okresRaportuDo, okresRaportu);
			}
			else if (parametryRaportu.OkresRodzaj == OkresVATRodzajEnum.OkresPodatkowy)
			{
				//okres podatkowy
				String okresRaportu1;

				// OkresOkres 0 means monthly, with no prefix. Any other value adds text 19 and
				// shows the quarter instead.
				okresRaportu1 = ((int)parametryRaportu.OkresOkres) == 0 ? "" : cWydruk.DajTekst(19); //kwartalny okres VAT

				String okresRaportu2;
				if (((int)parametryRaportu.OkresOkres) == 0)
				{
					if (parametryRaportu.OkresMiesiacOd != null)
					{
						okresRaportu2 = String.Format("{0:00} ({1}) {2} r.", parametryRaportu.OkresMiesiacOd.Value.Miesiac, DajNazweMiesiacaTlum(parametryRaportu.OkresMiesiacOd.Value.Miesiac), parametryRaportu.OkresMiesiacOd.Value.Rok);
					}
					else
					{
						// (BRAK) is printed when the required month or quarter is not set.
						okresRaportu2 = "(BRAK)";
					}
				}
				else
				{
					if (parametryRaportu.OkresKwartal != null)
					{
						okresRaportu2 = String.Format("{0} / {1} r.", parametryRaportu.OkresKwartal.Value.Kwartal, parametryRaportu.OkresKwartal.Value.Rok);
					}
					else
					{
						okresRaportu2 = "(BRAK)";
					}
				}

				RaportWyboruPoleOkresRaportu.Text = String.Format("{0} {1} {2} {3}", cWydruk.DajTekst(9995), cWydruk.DajTekst(17).ToLower(), okresRaportu1, okresRaportu2);
			}

			StringBuilder txtDokumentyIOpcje = new StringBuilder();

			// Statuses are checked in pairs, so either status of a pair prints the same word, and
			// prints it once.
			if (parametryRaportu.StatusDokumentow != null && parametryRaportu.StatusDokumentow.Length > 0)
			{
				txtDokumentyIOpcje.Append(cWydruk.DajTekst(410)).Append(":");//Dokumenty
				if (parametryRaportu.StatusDokumentow.Contains(StatusDokumentowEnum.Zaksiegowany) || parametryRaportu.StatusDokumentow.Contains(StatusDokumentowEnum.ZaksiegowanyMcZamkniety))
				{
					txtDokumentyIOpcje.Append(" ").Append(cWydruk.DajTekst(420));//zaksięgowane,
				}
				if (parametryRaportu.StatusDokumentow.Contains(StatusDokumentowEnum.ZbilansowanyZatwierdzony) || parametryRaportu.StatusDokumentow.Contains(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony))
				{
					txtDokumentyIOpcje.Append(" ").Append(cWydruk.DajTekst(430));//zbilansowane
				}
				if (parametryRaportu.StatusDokumentow.Contains(StatusDokumentowEnum.Niezbilansowany))
				{
					txtDokumentyIOpcje.Append(" ").Append(cWydruk.DajTekst(440));//niezbilansowane
				}
				txtDokumentyIOpcje.AppendLine();
			}

			//wybrane rejestry i okresy
			//Definicja wyboru rejestrów

			if (parametryRaportu.WyborDokMetoda != null &&
				(parametryRaportu.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji ||
				((int)parametryRaportu.WyborDokMetoda.Value == 0 && parametryRaportu.WyborDokWprowadzanyDefinicja != null && parametryRaportu.WyborDokWprowadzanyDefinicja.Length > 0)))
			{
				// This block appears for the definition method, or for method value 0 when entered
				// definitions exist.
				txtDokumentyIOpcje.Append(cWydruk.DajTekst(444)).Append(": ");//Wybór dokumentów
				if (parametryRaportu.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji)
				{
					// The definition symbol is prefixed with P when private, otherwise with G.
					txtDokumentyIOpcje.Append((parametryRaportu.WyborDokSymbolPrywatny ? "P" : "G") + "|" + parametryRaportu.WyborDokSymbol);
				}
				else if (parametryRaportu.WyborDokWprowadzanyDefinicja != null)
				{
					foreach (var definicja in parametryRaportu.WyborDokWprowadzanyDefinicja)
					{

						switch (definicja.wyborDokWg)
						{
							case "10RR":
								txtDokumentyIOpcje.Append(cWydruk.DajTekst(1004)).Append(" ");//rodzaj rejestru
								break;
							case "20SR":
								txtDokumentyIOpcje.Append(cWydruk.DajTekst(1005)).Append(" ");//symbol rejestru
								break;
							case "30RD":
								txtDokumentyIOpcje.Append(cWydruk.DajTekst(1006)).Append(" ");//rejestr definicja
								break;
							case "40DK":
								txtDokumentyIOpcje.Append(cWydruk.DajTekst(1007)).Append(" ");//dokument klasyczny
								break;
						}

						// wyborDokDzialanie is read with .Value, so every entered definition must
						// have it set, or InvalidOperationException is thrown.
						txtDokumentyIOpcje.Append("(").Append(definicja.wyborDokDzialanie.Value).Append(")");

						//dodatkowe znaczniki w zależności od rodzaju wyboru
						if (definicja.wyborDokWg == "10RR")
						{
							// For register-kind entries, the key is followed by the kind's name,
							// looked up for the context period.
							var rodzRej = FKRejestryRodzaje.DajObiekt(real.okresO, definicja.wyborDokKlucz);
							txtDokumentyIOpcje.Append(definicja.wyborDokKlucz).Append("-").Append(rodzRej.nzRodzRej).Append(";");
						}
						else
						{
							// Other entries print a from-to range for P, a mask for M and a single
							// key for L. Any other code adds nothing after the action.
							switch (definicja.wyborDokRodzDef.Value)
							{
								case 'P':
									txtDokumentyIOpcje.Append(cWydruk.DajTekst(9996)).Append(" ").Append(definicja.wyborDokKluczOd).Append(" ").Append(cWydruk.DajTekst(9997)).Append(definicja.wyborDokKluczDo).Append(";");//od do
									break;
								case 'M':
									txtDokumentyIOpcje.Append(definicja.wyborDokKluczMaska).Append(";");
									break;
								case 'L':
									txtDokumentyIOpcje.Append(definicja.wyborDokKlucz).Append(";");
									break;
							}
						}
					}
				}
				txtDokumentyIOpcje.AppendLine();
			}

			txtDokumentyIOpcje.Append("Wariant wydurku: ");
			switch (parametryRaportu.WariantWydruku)
			{
				case WariantWydrukuVATEnum.ObrachunkowyWszystkie:
					txtDokumentyIOpcje.Append(cWydruk.DajTekst(1210));//rejestr obrachunkowy - wszystkie miesiące
					break;
				case WariantWydrukuVATEnum.ObrachunkowyWszystkieInneMiesiace:
					txtDokumentyIOpcje.Append(cWydruk.DajTekst(1211));//rejestr obrachunkowy - wszystkie okresy prócz wybranego
					break;
				case WariantWydrukuVATEnum.ObrachunkowyWybranyStatusVAT:
					txtDokumentyIOpcje.Append(cWydruk.DajTekst(1212)).Append(", ").Append(cWydruk.DajTekst(10));//rejestr obrachunkowy - wszystkie okresy prócz wybranego , okres obrachunkowy
					break;
				case WariantWydrukuVATEnum.ObrachunkowyWybranaOperacjaVAT:
					txtDokumentyIOpcje.Append(cWydruk.DajTekst(1213)).Append(", ").Append(cWydruk.DajTekst(10));//rejestr obrachunkowy - wszystkie miesiące: miesięczny okres obrachunkowy
					break;
				case WariantWydrukuVATEnum.PodatkowyWszystkie:
					txtDokumentyIOpcje.Append(cWydruk.DajTekst(1215));//rejestr podatkowy - wszystkie okresy
					break;
				case WariantWydrukuVATEnum.PodatkowyWszystkieInneOkresy:
					txtDokumentyIOpcje.Append(cWydruk.DajTekst(1214));//rejestr podatkowy - wszystkie okresy prócz wybranego 
					break;
				case WariantWydrukuVATEnum.PodatkowyWybranyStatusVAT:
					txtDokumentyIOpcje.Append(cWydruk.DajTekst(1212)).Append(", ").Append(cWydruk.DajTekst(17));//rejestr podatkowy - wszystkie okresy prócz wybranego , miesięczny okres podatkowy
					break;
				case WariantWydrukuVATEnum.PodatkowyWybranaOperacjaVAT:
					txtDokumentyIOpcje.Append(cWydruk.DajTekst(1213)).Append(", ").Append(cWydruk.DajTekst(17));//rejestr podatkowy - wszystkie okresy prócz wybranego : miesięczny okres podatkowy
					break;
				case WariantWydrukuVATEnum.BezOkresuWybranyStatusVAT:
					txtDokumentyIOpcje.Append(cWydruk.DajTekst(1212));//rejestr podatkowy - wszystkie okresy prócz wybranego
					break;
				case WariantWydrukuVATEnum.BezOkresuWybranaOperacjaVAT:
					txtDokumentyIOpcje.Append(cWydruk.DajTekst(1213));//rejestr podatkowy - wszystkie okresy prócz wybranego : miesięczny okres podatkowy
					break;
			}
			txtDokumentyIOpcje.AppendLine();


			// The VAT status line is added only when at least one status is selected.
			if (parametryRaportu.StatusyVAT != null && parametryRaportu.StatusyVAT.Length > 0)
			{
				txtDokumentyIOpcje.Append("Wybór statusu VAT: ");
				txtDokumentyIOpcje.Append(String.Join(", ", parametryRaportu.StatusyVAT.Select(s => DajOpisStatusuVatTlum(s))));
				txtDokumentyIOpcje.AppendLine();
			}

			// Any value other than NieUwzgledniaj prints the second sentence.
			if (parametryRaportu.FakturyDoParagonu == FakturyDoParagonuEnum.NieUwzgledniaj)
			{
				txtDokumentyIOpcje.AppendLine("Faktury do paragonu: żadna pozycja na wydruku nie jest fakturą do paragonu");
			}
			else
			{
				txtDokumentyIOpcje.AppendLine("Faktury do paragonu: wszystkie pozycje na wydruku są fakturami do paragonu");
			}

			//sortOwanko
			txtDokumentyIOpcje.Append(" ").Append(cWydruk.DajTekst(2010)).Append(" (");//"Sortowanie:"
			// The sort string is recomputed and corrected, then applied onto the pattern columns,
			// whose presentation text is what gets printed.
			var sortString = DajSortowanieWgParametrow();
			cntrl.SprawdzIPoprawSortStringWgWzorcaPrezentacji(parametryRaportu, rodzajEwVAT, ref sortString);
			var stosowanyWzorzec = cntrl.DajKolumnyWzorcaJakoKolumnySort(parametryRaportu, rodzajEwVAT);
			SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(sortString, stosowanyWzorzec);
			txtDokumentyIOpcje.Append(SortZlozonyNarzedzia.DajSortStringPrezentacja(stosowanyWzorzec));
			txtDokumentyIOpcje.Append(")");
			//dodatkowe sumy
			if (parametryRaportu.DodatkoweSumyNrKolumn(rodzajEwVAT) != null && parametryRaportu.DodatkoweSumyNrKolumn(rodzajEwVAT).Length > 0)
			{
				txtDokumentyIOpcje.Append(" ").Append(cWydruk.DajTekst(2015)).Append(" (");
				// Without a pattern, the raw column numbers are listed. With one, display names
				// are listed in pattern order, limited to sorted columns that are also extra sums.
				if (stosowanyWzorzec == null)
				{
					txtDokumentyIOpcje.Append(String.Join(", ", parametryRaportu.DodatkoweSumyNrKolumn(rodzajEwVAT)));
				}
				else
				{
					//Wybieramy nazwy kolumn w takiej kolejności jak w sort stringu
					List<string> cols = new List<string>();
					foreach (var k in stosowanyWzorzec)
					{
						if (k.KierunekSortowania != SortOrder.None &&
							parametryRaportu.DodatkoweSumyNrKolumn(rodzajEwVAT).Contains(k.Nazwa))
						{
							cols.Add(k.WyswietlanaNazwa);
						}
					}
					txtDokumentyIOpcje.Append(String.Join(", ", cols));
				}
				txtDokumentyIOpcje.Append(")");
			}
			if (parametryRaportu.PokazTylkoSumy(rodzajEwVAT))
			{
				txtDokumentyIOpcje.Append(" ").Append(cWydruk.DajTekst(2018));
			}

			RaportWyboruDokumentyIOpcje.Text = txtDokumentyIOpcje.ToString().Trim();

		}

		/// <summary>
		/// A status without a case returns an empty string, which leaves an empty item in the
		/// joined list.
		/// </summary>
		private string DajOpisStatusuVatTlum(StatusVATEnum status)
		{
			switch (status)
			{
				case StatusVATEnum.Bez:
					return cWydruk.DajTekst(1350);
				case StatusVATEnum.BezKwalif:
					return cWydruk.DajTekst(1351);
				case StatusVATEnum.BezKwalifW:
					return cWydruk.DajTekst(1352);
				case StatusVATEnum.KCalosc:
					return cWydruk.DajTekst(1353);
				case StatusVATEnum.KCzesc:
					return cWydruk.DajTekst(1354);
				case StatusVATEnum.KDoZmian:
					return cWydruk.DajTekst(1355);
				case StatusVATEnum.KKorCalosc:
					return cWydruk.DajTekst(1356);
				case StatusVATEnum.KKorCzesc:
					return cWydruk.DajTekst(1357);
				case StatusVATEnum.VatCalosc:
					return cWydruk.DajTekst(1358);
				case StatusVATEnum.VatCzesc:
					return cWydruk.DajTekst(1359);
				case StatusVATEnum.VatZmiana:
					return cWydruk.DajTekst(1360);
				case StatusVATEnum.VatKorektaCalosc:
					return cWydruk.DajTekst(1361);
				case StatusVATEnum.VatKorektaCzesc:
					return cWydruk.DajTekst(1362);
				default:
					return "";
			}
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException for any month outside 1 to 12, which is why callers
		/// check the range first.
		/// </summary>
		private string DajNazweMiesiacaTlum(short miesiac)
		{
			switch (miesiac)
			{
				case 1:
					return cWydruk.DajTekst(25000); //styczeń
				case 2:
					return cWydruk.DajTekst(25001);//luty
				case 3:
					return cWydruk.DajTekst(25002);//marzec
				case 4:
					return cWydruk.DajTekst(25003);//kwiecień
				case 5:
					return cWydruk.DajTekst(25004);//maj
				case 6:
					return cWydruk.DajTekst(25005);//czerwiec
				case 7:
					return cWydruk.DajTekst(25006);//lipiec
				case 8:
					return cWydruk.DajTekst(25007);//sierpień
				case 9:
					return cWydruk.DajTekst(25008);//wrzesień
				case 10:
					return cWydruk.DajTekst(25009);//październik
				case 11:
					return cWydruk.DajTekst(25010);//listopad
				case 12:
					return cWydruk.DajTekst(25011);//grudzień
				default:
					throw new ArgumentOutOfRangeException("miesiac");
			}
		}

		/// <summary>
		/// Zwraca true jeżeli okres obrachunkowy dla wydruku obejmuje więcej niż jeden miesiąc.
		/// </summary>
		private bool CzyWydrukZWieluMiesiecy()
		{
			RokMiesiac miesiacOd, miesiacDo;
			cntrl.DajRokMiesiacOdIDo(parametryRaportu, out miesiacOd, out miesiacDo);
			return !(miesiacOd.Equals(miesiacDo));
		}

		/// <summary>
		/// Option 010SUMSTR1 defaults to true, so page sums print unless the option says otherwise.
		/// </summary>
		private bool CzyDrukowacSumeStrony()
		{
			return DajWartoscOpcji("010SUMSTR1", true);
		}

		/// <summary>
		/// Pobiera wartość opcji i stosuje cache
		/// </summary>
		private bool DajWartoscOpcji(string symbol, bool wartoscDomyslna)
		{
			bool wartosc;
			// Any failure to read or parse falls back to the default, and that fallback is cached
			// too, so a symbol is never asked for again on this form.
			if (!opcjeCache.TryGetValue(symbol, out wartosc))
			{
				wartosc = wartoscDomyslna;
				try
				{
					wartosc = Boolean.Parse(cWydruk.DajWartoscOpcji(symbol));
				}
				catch { }
				opcjeCache.Add(symbol, wartosc);
			}
			return wartosc;
		}

		/// <summary>
		/// Stwórz grupy do obliczania sum w zależności od rodzaju wydruku
		/// </summary>
		/// <returns>Liczba stworzonych grup</returns>
		private int StworzGrupyDoSum()
		{
			//wyłączamy wszytkie grupy
			for (int i = 0; i < rptDetale.Groups.Count; i++)
			{
				// Every footer starts hidden, so only the footers enabled below are shown.
				rptDetale.Groups[i].SectionFooter.Visible = false;
			}

			//włączamy grupy w zależności od parametrów
			if (uporzadkowanieSprawozdawcze)
			{
				// Each branch enables a run of groups starting at index 0 and sets GroupBy to the
				// bracketed column number. The Tag chooses the caption that DajNazwePodsumy
				// builds.
				switch (parametryRaportu.WariantWydruku)
				{
					// These variants get no grouping, so 0 is returned and no sum levels are
					// built.
					case WariantWydrukuVATEnum.BezOkresuWybranyStatusVAT:
					case WariantWydrukuVATEnum.BezOkresuWybranaOperacjaVAT:
						//nie tworzymy żadnych grup
						break;
					case WariantWydrukuVATEnum.ObrachunkowyWszystkie:
					case WariantWydrukuVATEnum.ObrachunkowyWybranyStatusVAT:
					case WariantWydrukuVATEnum.ObrachunkowyWybranaOperacjaVAT:
						if (rodzajEwVAT == "VatFaktury")
						{
							// A multi-month range adds an accounting-month group inside the
							// register group. A single month uses the register group alone.
							if (CzyWydrukZWieluMiesiecy())
							{
								//obrachunkowy miesiąc & rok
								rptDetale.Groups[1].SectionFooter.Visible = true;
								rptDetale.Groups[1].GroupBy = "[" + cntrl.DajKolumneOkresObr(rodzajEwVAT).ToString() + "]";
								rptDetale.Groups[1].Tag = NazwaPodsumy29981SyRejNzRejMiesRokObr;
								//sy_rejestru_Vat & nz_rej & miesiąc okres obrachunkowy
								rptDetale.Groups[0].SectionFooter.Visible = true;
								rptDetale.Groups[0].GroupBy = "[" + cntrl.DajKolumneSyRejestruVat(rodzajEwVAT).ToString() + "]";
								rptDetale.Groups[0].Tag = NazwaPodsumy29981SyRejNzRejOkresOdDo;
							}
							else
							{
								//sy_rejestru_Vat & nz_rej & miesiąc okres obrachunkowy
								rptDetale.Groups[0].SectionFooter.Visible = true;
								rptDetale.Groups[0].GroupBy = "[" + cntrl.DajKolumneSyRejestruVat(rodzajEwVAT).ToString() + "]";
								rptDetale.Groups[0].Tag = NazwaPodsumy29981SyRejNzRejMiesRokObr;
							}
						}
						else if (rodzajEwVAT == "VatRej")
						{
							if (CzyWydrukZWieluMiesiecy())
							{
								//sy_rejestru_Vat & nz_rej & miesiąc okres obrachunkowy
								rptDetale.Groups[0].SectionFooter.Visible = true;
								rptDetale.Groups[0].GroupBy = "[" + cntrl.DajKolumneSyRejestruVat(rodzajEwVAT).ToString() + "]";
								rptDetale.Groups[0].Tag = NazwaPodsumy29981SyRejNzRejOkresOdDo;
							}
						}
						else
						{
							if (CzyWydrukZWieluMiesiecy())
							{
								//rd_rejestru & rd_rej & miesiąc okres obrachunkowy
								rptDetale.Groups[0].SectionFooter.Visible = true;
								rptDetale.Groups[0].GroupBy = "[" + cntrl.DajKolumneRdRejestruVat(rodzajEwVAT).ToString() + "]";
								rptDetale.Groups[0].Tag = NazwaPodsumy29981RdRejNzRdRejOkresOdDo;
							}
						}
						break;
					case WariantWydrukuVATEnum.ObrachunkowyWszystkieInneMiesiace:
						if (rodzajEwVAT == "VatFaktury")
						{
							// A multi-month range gets three levels here: register, accounting
							// month and tax period.
							if (CzyWydrukZWieluMiesiecy())
							{
								//okres podatkowy
								rptDetale.Groups[2].SectionFooter.Visible = true;
								rptDetale.Groups[2].GroupBy = "[" + cntrl.DajKolumneOkresPodatkowy(rodzajEwVAT).ToString() + "]";
								rptDetale.Groups[2].Tag = NazwaPodsumy29950OkresPod;
								//obrachunkowy miesiąc & rok
								rptDetale.Groups[1].SectionFooter.Visible = true;
								rptDetale.Groups[1].GroupBy = "[" + cntrl.DajKolumneOkresObr(rodzajEwVAT).ToString() + "]";
								rptDetale.Groups[1].Tag = NazwaPodsumy29951w9993OkresObr;
								//sy_rejestru_Vat & nz_rej w 9993
								rptDetale.Groups[0].SectionFooter.Visible = true;
								rptDetale.Groups[0].GroupBy = "[" + cntrl.DajKolumneSyRejestruVat(rodzajEwVAT).ToString() + "]";
								rptDetale.Groups[0].Tag = NazwaPodsumy29951w12OkresOdDo;
							}
							else
							{
								//okres podatkowy
								rptDetale.Groups[1].SectionFooter.Visible = true;
								rptDetale.Groups[1].GroupBy = "[" + cntrl.DajKolumneOkresPodatkowy(rodzajEwVAT).ToString() + "]";
								rptDetale.Groups[1].Tag = NazwaPodsumy29950OkresPod;
								//sy_rejestru_Vat & nz_rej w 9993
								rptDetale.Groups[0].SectionFooter.Visible = true;
								rptDetale.Groups[0].GroupBy = "[" + cntrl.DajKolumneSyRejestruVat(rodzajEwVAT).ToString() + "]";
								rptDetale.Groups[0].Tag = NazwaPodsumy29951w9993OkresObr;
							}
						}
						else if (rodzajEwVAT == "VatRej")
						{
							if (CzyWydrukZWieluMiesiecy())
							{
								//sy_rejestru_Vat & nz_rej w 9993
								rptDetale.Groups[0].SectionFooter.Visible = true;
								rptDetale.Groups[0].GroupBy = "[" + cntrl.DajKolumneSyRejestruVat(rodzajEwVAT).ToString() + "]";
								rptDetale.Groups[0].Tag = NazwaPodsumy29951w12OkresOdDo;
							}
						}
						else
						{
							if (CzyWydrukZWieluMiesiecy())
							{
								//rd_rejestru & rd_rej w 9993
								rptDetale.Groups[0].SectionFooter.Visible = true;
								rptDetale.Groups[0].GroupBy = "[" + cntrl.DajKolumneRdRejestruVat(rodzajEwVAT).ToString() + "]";
								rptDetale.Groups[0].Tag = NazwaPodsumy29951w12OkresOdDo;
							}
						}
						break;
					case WariantWydrukuVATEnum.PodatkowyWszystkie:
					case WariantWydrukuVATEnum.PodatkowyWszystkieInneOkresy:
					case WariantWydrukuVATEnum.PodatkowyWybranyStatusVAT:
					case WariantWydrukuVATEnum.PodatkowyWybranaOperacjaVAT:
						//PASEK SUM
						if (rodzajEwVAT == "VatFaktury")
						{
							//obrachunkowy miesiąc & rok
							rptDetale.Groups[1].SectionFooter.Visible = true;
							rptDetale.Groups[1].GroupBy = "[" + cntrl.DajKolumneOkresObr(rodzajEwVAT).ToString() + "]";
							rptDetale.Groups[1].Tag = NazwaPodsumy29981_11OkresObr;
							//sy_rejestru_Vat & nz_rej & okres podatkowy
							rptDetale.Groups[0].SectionFooter.Visible = true;
							rptDetale.Groups[0].GroupBy = "[" + cntrl.DajKolumneSyRejestruVat(rodzajEwVAT).ToString() + "]";
							rptDetale.Groups[0].Tag = NazwaPodsumy29981SyRejNzRejOkresPod;
						}
						else if (rodzajEwVAT == "VatRej")
						{
							//sy_rejestru_Vat & nz_rej & okres podatkowy
							rptDetale.Groups[0].SectionFooter.Visible = true;
							rptDetale.Groups[0].GroupBy = "[" + cntrl.DajKolumneSyRejestruVat(rodzajEwVAT).ToString() + "]";
							rptDetale.Groups[0].Tag = NazwaPodsumy29981SyRejNzRejOkresPod;
						}
						else
						{
							//rd_rejestru & rd_rej & okres podatkowy
							rptDetale.Groups[0].SectionFooter.Visible = true;
							rptDetale.Groups[0].GroupBy = "[" + cntrl.DajKolumneRdRejestruVat(rodzajEwVAT).ToString() + "]";
							rptDetale.Groups[0].Tag = NazwaPodsumy29981RdRejNzRdRejOkresPod;
						}
						break;
				}
			}
			// Counting visible footers gives the level count because every branch above enables a
			// prefix of the groups starting at index 0.
			return rptDetale.Groups.Cast<Group>().Count(g => g.SectionFooter.Visible);
		}

		/// <summary>
		/// Builds a group sum caption from the current data row. It gathers the register symbol and
		/// name, the register kind and name, the accounting and tax period values and a range text,
		/// then joins them as the Tag key dictates. An unknown key returns an empty string.
		/// </summary>
		private string DajNazwePodsumy(string kluczNazwyPodsumy, DataRow rowDanych)
		{
			string nazwaPodsumy = "";

			string sy_rejestru_vat_val = "";
			string sy_rej_nz_rej_val = "";
			string rd_rejestru_val = "";
			string rd_rej_nz_rd_rej_val = "";
			string nz_rej_mies_rok_obr_val = "";
			string nz_rej_okres_obr_val = "";
			string okres_podatkowy_val = "";
			string okres_sumy_val = "";

			string kol;

			short nrKolSyRejestruVat = cntrl.DajKolumneSyRejestruVat(rodzajEwVAT);
			// A negative column number means this kind has no register-symbol column, so those
			// parts stay empty.
			if (nrKolSyRejestruVat >= 0)
			{
				kol = nrKolSyRejestruVat.ToString();
				if (!rowDanych.IsNull(kol))
				{
					sy_rej_nz_rej_val = (string)rowDanych[kol];
					sy_rejestru_vat_val = FKRejestry.DajNazweRejestru(okres.okresO, sy_rej_nz_rej_val);
				}
			}
			kol = cntrl.DajKolumneRdRejestruVat(rodzajEwVAT).ToString();
			// A null cell leaves its part empty, giving extra spaces in the caption instead of an
			// error.
			if (!rowDanych.IsNull(kol))
			{
				rd_rejestru_val = (string)rowDanych[kol];
				rd_rej_nz_rd_rej_val = FKRejestryRodzaje.DajNazweRodzajuRejestru(okres.okresO, rd_rejestru_val);
			}

			kol = cntrl.DajKolumneOkresObr(rodzajEwVAT).ToString();
			if (!rowDanych.IsNull(kol))
			{
				nz_rej_mies_rok_obr_val = (string)rowDanych[kol];
			}

			kol = cntrl.DajKolumneOkresPodatkowy(rodzajEwVAT).ToString();
			if (!rowDanych.IsNull(kol))
			{
				okres_podatkowy_val = (string)rowDanych[kol];
			}

			String okresRaportuOd;
			String okresRaportuDo;
			// In the range text a whole month prints as the two-digit month, a slash and the year.
			// A start not on day 1, or an end not on the last day, prints with the day, for
			// example 15.03. followed by the year.
			if (((int)parametryRaportu.OkresRodzaj) == 0)
			{
				XOkresy real = okres;
				RokMiesiac? miesiacOd = parametryRaportu.OkresMiesiacOd;
				int? dzienOdDlaPrzedOkresem = null;
				RokMiesiac? miesiacDo = parametryRaportu.OkresMiesiacDo;
				int? dzienDoDlaPrzedOkresem = null;
				if (!miesiacOd.HasValue)
				{
					miesiacOd = new RokMiesiac(real.dataOd);
					//jeżeli okres maja około 1 mca to pokazujemy datą dla dla tej strony
					if (real.dataOd.Day != 1)
					{
						dzienOdDlaPrzedOkresem = real.dataOd.Day;
					}
				}
				if (miesiacOd.Value.Miesiac >= 1 && miesiacOd.Value.Miesiac <= 12)
				{
					if (dzienOdDlaPrzedOkresem != null)
					{
						okresRaportuOd = String.Format(" {0}.{1:00}.{2}", dzienOdDlaPrzedOkresem.Value, miesiacOd.Value.Miesiac, miesiacOd.Value.Rok);
					}
					else
					{
						okresRaportuOd = String.Format(" {0:00}/{1}", miesiacOd.Value.Miesiac, miesiacOd.Value.Rok);
					}
				}
				else
				{
					okresRaportuOd = String.Format(" {0:00}/{1}", miesiacOd.Value.Miesiac, miesiacOd.Value.Rok);
				}
				if (!miesiacDo.HasValue)
				{
					miesiacDo = new RokMiesiac(real.dataDo);
					//jeżeli okres maja około 1 mca to pokazujemy datą dla dla tej strony
					if (real.dataDo.Day != miesiacDo.Value.KoniecMiesiaca.Day)
					{
						dzienDoDlaPrzedOkresem = real.dataDo.Day;
					}
				}
				if (miesiacDo.Value.Miesiac >= 1 && miesiacDo.Value.Miesiac <= 12)
				{
					if (dzienDoDlaPrzedOkresem != null)
					{
						okresRaportuDo = String.Format(" {0}.{1:00}.{2}", dzienDoDlaPrzedOkresem.Value, miesiacDo.Value.Miesiac, miesiacDo.Value.Rok);
					}
					else
					{
						okresRaportuDo = String.Format(" {0:00}/{1}", miesiacDo.Value.Miesiac, miesiacDo.Value.Rok);
					}
				}
				else
				{
					okresRaportuDo = String.Format(" {0:00}/{1}", miesiacDo.Value.Miesiac, miesiacDo.Value.Rok);
				}
				okres_sumy_val = (okresRaportuOd + " - " + okresRaportuDo).Trim();
			}
			else if (parametryRaportu.OkresRodzaj == OkresVATRodzajEnum.OkresPodatkowy)
			{
				//okres podatkowy
				String okresRaportu1;

				okresRaportu1 = ((int)parametryRaportu.OkresOkres) == 0 ? "" : cWydruk.DajTekst(19); //kwartalny okres VAT

				String okresRaportu2;
				if (((int)parametryRaportu.OkresOkres) == 0)
				{
					if (parametryRaportu.OkresMiesiacOd != null)
					{
						okresRaportu2 = String.Format("{0:00}/{1}", parametryRaportu.OkresMiesiacOd.Value.Miesiac, parametryRaportu.OkresMiesiacOd.Value.Rok);
					}
					else
					{
						okresRaportu2 = "";
					}
				}
				else
				{
					if (parametryRaportu.OkresKwartal != null)
					{
						okresRaportu2 = String.Format("{0} / {1}", parametryRaportu.OkresKwartal.Value.Kwartal, parametryRaportu.OkresKwartal.Value.Rok);
					}
					else
					{
						okresRaportu2 = "";
					}
				}

				okres_sumy_val = (okresRaportu1 + " " + okresRaportu2).ToString();
			}

			switch (kluczNazwyPodsumy)
			{
				case NazwaPodsumy29981SyRejNzRejMiesRokObr:
					nazwaPodsumy = cWydruk.DajTekst(29981) + " " + sy_rej_nz_rej_val + " " + sy_rejestru_vat_val + " " + nz_rej_mies_rok_obr_val;
					break;
				case NazwaPodsumy29981SyRejNzRejOkresOdDo:
					nazwaPodsumy = cWydruk.DajTekst(29981) + " " + sy_rej_nz_rej_val + " " + sy_rejestru_vat_val + " " + okres_sumy_val;
					break;
				case NazwaPodsumy29981RdRejNzRdRejOkresOdDo:
					nazwaPodsumy = cWydruk.DajTekst(29981) + " " + rd_rejestru_val + " " + rd_rej_nz_rd_rej_val + " " + okres_sumy_val;
					break;
				case NazwaPodsumy29950OkresPod:
					nazwaPodsumy = cWydruk.DajTekst(29950) + " " + okres_podatkowy_val;
					break;
				case NazwaPodsumy29951w9993OkresObr:
					nazwaPodsumy = cWydruk.DajTekst(29951) + " w " + cWydruk.DajTekst(9993) + " " + nz_rej_mies_rok_obr_val;
					break;
				case NazwaPodsumy29951w12OkresOdDo:
					nazwaPodsumy = cWydruk.DajTekst(29951) + " " + cWydruk.DajTekst(12) + " " + okres_sumy_val;
					break;
				case NazwaPodsumy29981_11OkresObr:
					nazwaPodsumy = cWydruk.DajTekst(29981) + " " + cWydruk.DajTekst(11) + " " + nz_rej_mies_rok_obr_val;
					break;
				case NazwaPodsumy29981SyRejNzRejOkresPod:
					nazwaPodsumy = cWydruk.DajTekst(29981) + " " + sy_rej_nz_rej_val + " " + sy_rejestru_vat_val + " " + okres_podatkowy_val;
					break;
				case NazwaPodsumy29981RdRejNzRdRejOkresPod:
					nazwaPodsumy = cWydruk.DajTekst(29981) + " " + rd_rejestru_val + " " + rd_rej_nz_rd_rej_val + " " + okres_podatkowy_val;
					break;
			}
			return nazwaPodsumy;
		}

		/// <summary>
		/// Group header 0 is shown only in grouped mode and only for VatFaktury and VatRej.
		/// </summary>
		private bool CzyPokazacNaglowekGrupyPoziom0()
		{
			return uporzadkowanieSprawozdawcze && (rodzajEwVAT == "VatFaktury" || rodzajEwVAT == "VatRej");
		}

		/// <summary>
		/// VatFaktury headers name the register, and VatRej headers name the register kind. A null
		/// key cell or any other kind gives an empty text.
		/// </summary>
		private string DajOpisNaglowkaGrupyPoziom0(DataRow rowDanych)
		{
			string opisNaglowka = "";
			if (uporzadkowanieSprawozdawcze && rodzajEwVAT == "VatFaktury")
			{
				string indexKolSy_rejestru_Vat = cntrl.DajKolumneSyRejestruVat(rodzajEwVAT).ToString();
				if (!rowDanych.IsNull(indexKolSy_rejestru_Vat))
				{
					string val_sy_rej = (string)rowDanych[indexKolSy_rejestru_Vat];
					string nazwa_rej = FKRejestry.DajNazweRejestru(okres.okresO, val_sy_rej);
					opisNaglowka = cWydruk.DajTekst(180) + " - " + nazwa_rej;
				}
			}
			else if (uporzadkowanieSprawozdawcze && rodzajEwVAT == "VatRej")
			{
				string indexKolRd_rejestru = cntrl.DajKolumneRdRejestruVat(rodzajEwVAT).ToString();
				if (!rowDanych.IsNull(indexKolRd_rejestru))
				{
					string val_rd_rej = (string)rowDanych[indexKolRd_rejestru];
					string nazwa_rod_rej = FKRejestryRodzaje.DajNazweRodzajuRejestru(okres.okresO, val_rd_rej);
					opisNaglowka = cWydruk.DajTekst(1008) + " - " + nazwa_rod_rej;
				}
			}
			return opisNaglowka;
		}

		/// <summary>
		/// Metoda zmienia wysokość pola oraz innych pól w danym pasku raportu w zależności od obliczonej wartości
		/// </summary>
		/// <param name="poleDoZmiany">Pole dla którego oszacowujemy wysokość, musi być polem typu Subreport</param>
		/// <param name="wysokosc">Wysokość oszacowana podpola</param>
		public void ZmienWysokoscPolaPodraportu(Field poleDoZmiany, double wysokosc)
		{
			//Jako że jesteśmy w trakcie wydruku nie możemy korzystać z automatycznego szacowania wysokości podraportu
			//gdyż podraport już nie istnieje
			//konieczny jest własny mechanizm do korygowania pozycji poszczególnych kontrolek na paskach raportu

			C1Report pisanyRaport = poleDoZmiany.ParentReport;
			// For example, a 500-twip field estimated at 800 gives a difference of 300. The
			// section grows by 300, and every field whose top lies below this field's top moves
			// down 300. Fields at the same top stay put.
			double obecnaWysokoscPole = poleDoZmiany.Height;
			//Calculate the difference and use it to adjust section heights and control positions.
			double roznica = wysokosc - obecnaWysokoscPole;

			// When growing, the section is enlarged first so moved fields stay inside it. When
			// shrinking, fields move up before the section is reduced.
			if (roznica > 0)
			{
				//powiększamy pasek raportu
				pisanyRaport.Sections[poleDoZmiany.Section].Height += roznica;
				//powiększamy pole na pasku
				poleDoZmiany.Height = wysokosc;
				//przesuwamy w dół wszystkie kontrolkiu znajdujące się poniżej naszego pola
				foreach (Field ctrl in pisanyRaport.Sections[poleDoZmiany.Section].Fields)
				{
					if (ctrl.Top > poleDoZmiany.Top) { ctrl.Top += roznica; }
				}
			}
			else if (roznica < 0)
			{
				//pomniejszamy pole na pasku
				poleDoZmiany.Height = wysokosc;
				//przesuwamy w górę inne  kontrolkę znajdujące się poniżej naszego pola
				foreach (Field ctrl in pisanyRaport.Sections[poleDoZmiany.Section].Fields)
				{
					if (ctrl.Top > poleDoZmiany.Top) { ctrl.Top += roznica; }
				}
				//pomniejszamy pasek raportu
				pisanyRaport.Sections[poleDoZmiany.Section].Height += roznica;
			}
		}

		/// <summary>
		/// Returns the largest count of line feeds found in any of the given columns, skipping null
		/// cells. For example, a cell with three lines counts 2.
		/// </summary>
		private int WyliczLiczbeNowychLinii(DataRow row, string[] kolumnyDoAnalizy)
		{
			int liczbaNowychLinii = 0;
			foreach (string nazwaColDoAnalizy in kolumnyDoAnalizy)
			{
				if (!row.IsNull(nazwaColDoAnalizy))
				{
					string cell = row[nazwaColDoAnalizy].ToString();
					liczbaNowychLinii = Math.Max(liczbaNowychLinii, cell.Count(c => c == '\n'));
				}
			}
			return liczbaNowychLinii;
		}

		///<summary>Czyści kolumny wiersza korzystając ze zdefiniowanej kolekcji</summary>
		private void WyzerujWiersz(DataRow row)
		{
			// Null cells stay null, so a column that never received a value is not turned into
			// zero.
			foreach (string nazwaCol in kolumnyKtoreSumowac)
			{
				if (!row.IsNull(nazwaCol))
				{
					row[nazwaCol] = 0m;
				}
			}
		}

		/// <summary>
		/// Dodaje do istniejącego wiersza sumy wartości z nowego wiersza
		/// Po zapisaniu wywoływane są funkcje które wyliczają dodatkowe wartości 
		/// będące wynikiem działań na kilku polach
		/// lub wartości sum które nie są sumowane algorytmicznie
		/// </summary>
		private void DodajWiersze(DataRow zrodlo, DataRow cel)
		{
			// Source and target columns are matched by position, so both tables must share column
			// order. The target rows here come from clones of ds, which keeps that true.
			DataColumnCollection zrodloCols = zrodlo.Table.Columns;
			for (int i = 0; i < zrodloCols.Count; i++)
			{
				DataColumn col = zrodloCols[i];
				if (kolumnyKtoreSumowac.Contains(col.ColumnName))
				{
					if (!zrodlo.IsNull(col))
					{
						object x = cel[i];
						decimal deltaVal = ((decimal)zrodlo[col]);
						// A null or DBNull target counts as 0, so the first added row just copies
						// the source value.
						decimal oldVal = x == null || x == Convert.DBNull ? 0m : (decimal)x;//tutaj nie ma sensu wyrównanie do 2 miejsc po przecinku - nastąpi ono w kolumnach bazowych , dopiero poniżej
						cel[i] = oldVal + deltaVal;
					}
				}
			}
			//Uzupełnienie wartości kolumn kluczy agregatów na podstawie wartości w cały wiersz
			//Uzupełnienie wartości kluczy - agregatów celu na podstawie wartości wszystkich wierszy w tym wierszu
			cntrl.WypelnijWartosciKolumnKluczyAgregatowNaPodstawieWartosci((DSEwidencjaVAT)cel.Table.DataSet, rodzajEwVAT, true, true);

			//Wyliczenie warotści kolumn będących wynikiem agregatów na podstawie kluczy - agregatów celu
			//i przepisanie wartosci do wierszy podstawowych (RDREJ,SYSTEMRDREJ itd)
			cntrl.WyliczWartosciKolumnAgregatow((DSEwidencjaVAT)cel.Table.DataSet, rodzajEwVAT, true);

			//przepisujemy wartości do kolumn z deklaracji wydruku na podstawowe kolumny
			cntrl.PrzepiszWartosciDoKolumnZWzorca(cel, null);

		}





		/// <summary>
		/// Runs when the main report starts. It estimates how tall the sum subreports must be,
		/// fixes those heights, and zeroes every sum row left over from an earlier print of this
		/// form.
		/// </summary>
		private void RaportGlowny_StartReport(object sender, EventArgs e)
		{

			//jednorazowo szacujemy wystarczającą ilość miejsca na sumy stron i raport

			//Przygotowanie maksymalnego wiersza:

			//tworzymy maksymalne sumy bez ujunięcia parametrów autosortowania
			//i wyliczamy maksymalną liczbę nowych wierszy w polu detali z uwzględnieniem
			//kolumn w których występowały sumy

			//Skopiuj obiekt dsNumery (klon nie rozwiązuje problemu DBNull)
			//Kolejność kolumn w tabeli sum musi się pokrywać z kolejnością 
			//uzupełniania wartości w funkcji DodajWiersze
			string[] nazwyKolSum = DajKolumnyDoWyswietlaniaDodatkowychSum(ds, rodzajEwVAT);
			// Copy keeps the data, unlike Clone. The throwaway total row is built on this copy
			// with the same sort and filter as the printed data, using 99999 as its level
			// argument, and is deleted once its line feeds are counted.
			DSEwidencjaVAT dsZSumami = (DSEwidencjaVAT)ds.Copy();
			BindingSource binding = new BindingSource(dsZSumami, dsZSumami.DajTabeleDlaRodzajuEwVat(rodzajEwVAT).TableName);
			binding.Sort = bds.Sort;
			binding.Filter = bds.Filter;
			DataRow szacujWierszSrednia = cntrl.WyliczSumeCalkowita(dsZSumami, binding, rodzajEwVAT, 99999, "DoSzacowaniaLiczbyNowychLinii");
			int maxLiczbaNowychLinii = WyliczLiczbeNowychLinii(szacujWierszSrednia, nazwyKolSum);
			szacujWierszSrednia.Delete();

			//Raport strony
			if (CzyDrukowacSumeStrony())
			{
				// The page-footer height reserved by the print form and the last-page sum field
				// both follow this estimate.
				double wysokoscSumyStrony = RptDodSumy.OszacujWysokosc(RptSumaStronyPoleMiejsce.Subreport, maxLiczbaNowychLinii);
				cWydruk.UstawSzacunkowaWysokoscRaportuStopkaStrony(wysokoscSumyStrony);
				rptSumaStrony.Sections[SectionTypeEnum.Header].Visible = true;
				ZmienWysokoscPolaPodraportu(RptSumaOstStronyPoleMiejsce, wysokoscSumyStrony);
			}
			else
			{
				// With page sums off, the header is hidden and the last-page field collapses to
				// zero height and is hidden.
				rptSumaStrony.Sections[SectionTypeEnum.Header].Visible = false;
				ZmienWysokoscPolaPodraportu(RptSumaOstStronyPoleMiejsce, 0);
				RptSumaOstStronyPoleMiejsce.Visible = false;
			}
			//Raport zestawienia
			double wysokoscSumyRaportu = RptDodSumy.OszacujWysokosc(RptDetalePolePodraportSumaZestawienia.Subreport, maxLiczbaNowychLinii);
			ZmienWysokoscPolaPodraportu(RptDetalePolePodraportSumaZestawienia, wysokoscSumyRaportu);

			//zerujemy wszystkie sumy jeżeli już coś tam było zapisane
			if (rowSumaRaportu != null) { WyzerujWiersz(rowSumaRaportu); }
			// The null checks let this run when grouping is off and the level array was never
			// created.
			if (rowSumaStrony != null) { WyzerujWiersz(rowSumaStrony); }
			if (rowSumaStronyDoPrzeniesienia != null) { WyzerujWiersz(rowSumaStronyDoPrzeniesienia); }
			if (rowSumaStronyZPrzeniesienia != null) { WyzerujWiersz(rowSumaStronyZPrzeniesienia); }
			if (wierszeSumaWKluczuWgPoziomu != null) { foreach (DataRow row in wierszeSumaWKluczuWgPoziomu) { WyzerujWiersz(row); } }

		}

		/// <summary>
		/// Zeroes the page rows when the detail subreport starts. Unlike RaportGlowny_StartReport,
		/// it assumes those rows exist.
		/// </summary>
		private void rptDetale_StartReport(object sender, EventArgs e)
		{
			//Jednorazowo wyzerowujemy sumy w nagłówku strony
			WyzerujWiersz(rowSumaStronyZPrzeniesienia);
			WyzerujWiersz(rowSumaStrony);
			WyzerujWiersz(rowSumaStronyDoPrzeniesienia);
		}

		private void rptDetale_StartSection(object sender, ReportEventArgs e)
		{

			if (e.Section == SectionTypeEnum.Detail)
			{
				// Level 0 rows are documents. Any other level is a sum row, drawn in italics with
				// its sort key columns marked or masked.
				int poziomSumy = (int)((DataRowView)menDetale.BiezaceDaneWiersza).Row[ds.VatFaktury.CustPoziomSumyColumn.ColumnName];
				if (poziomSumy == 0)
				{
					// A document row gets the top line only when the previous row was a sum row.
					// The first row never gets one.
					if (menDetale.BiezacyIndexWiersza > 0)
					{
						//linie są dorysowywane na krańcu raportu tylko wtedy jeżeli poprzedni wiersz nie był wierszem sumy
						if ((int)((DataRowView)menDetale.DajDaneDlaWiersza(menDetale.BiezacyIndexWiersza - 1)).Row[ds.VatFaktury.CustPoziomSumyColumn.ColumnName] != 0)
						{
							RptDetalePoleLnGoraDetale.Visible = true;
						}
						else
						{
							RptDetalePoleLnGoraDetale.Visible = false;
						}
					}
					else
					{
						RptDetalePoleLnGoraDetale.Visible = false;
					}

					// The column objects are shared across rows, so styling left by a previous sum
					// row is cleared here.
					foreach (KolumnaRaportu kolumna in menDetale.Kolumny)
					{
						if (kolumna.Widoczna)
						{
							var kolumna1 = (KolumnaEwidencjiVAT)kolumna;
							if (kolumna1.Czcionka.Italic) { kolumna1.Czcionka.Italic = false; }
							kolumna1.WpiszZnakSumyObokWartosci = false;
							kolumna1.UkryjWartosc = false;
						}
					}
				}
				else
				{
					// In sums-only mode there are no document rows to separate, so no line is
					// drawn and no italics are applied.
					if (!parametryRaportu.PokazTylkoSumy(rodzajEwVAT))
					{
						RptDetalePoleLnGoraDetale.Visible = true;
					}
					else
					{
						RptDetalePoleLnGoraDetale.Visible = false;
					}

					foreach (KolumnaRaportu kolumna in menDetale.Kolumny)
					{
						if (kolumna.Widoczna)
						{
							if (!parametryRaportu.PokazTylkoSumy(rodzajEwVAT))
							{
								kolumna.Czcionka.Italic = true;
							}
							//zamaskuj lub wpisz znak sumy w niektórych kolumnach sum lub zamaskuj
							int indexWKlauzuli = nazwyKolumnZawierajaceKluczeSortowania.FirstIndexOf(k => k == kolumna.NazwaKolumny);
							if (indexWKlauzuli >= 0)
							{
								var kolumna1 = (KolumnaEwidencjiVAT)kolumna;
								// For example, with three sort key columns a level 1 sum gives 3 -
								// 1 = 2, so keys 0 to 2 get the sum sign. At level 2 the limit is
								// 1, so key 2 is masked and keys 0 and 1 get the sign. A level
								// above the key count masks every key column.
								int szukanePrzesuniecie = (nazwyKolumnZawierajaceKluczeSortowania.Length - poziomSumy);
								if (indexWKlauzuli > szukanePrzesuniecie)
								{
									//maskujemy wartość
									kolumna1.UkryjWartosc = true;
								}
								else
								{
									//wpisujemy znak sumy przed wartością
									kolumna1.WpiszZnakSumyObokWartosci = true;
									e.Text = "∑ " + e.Text;
								}
							}
						}
					}
				}
			}

			else if (e.Section == SectionTypeEnum.Footer)
			{
				//szacujemy wysolkość raportu tylko dla ostatniej strony
				cWydruk.UstawSzacunkowaWysokoscRaportuStopkaStrony(0d);
				rptSumaStrony.Sections[SectionTypeEnum.Header].Visible = false;
			}
			else if (e.Section == SectionTypeEnum.GroupHeader1)
			{
				//Wypełnienie podpola z nazwa grupy:
				if (uporzadkowanieSprawozdawcze && wierszeSumaWKluczuWgPoziomu.Length >= 1)
				{
					// When grouping is off, the check before this stops at the first operand,
					// because the level array is null then. Entering a level-1 group zeroes its
					// sum row and captions it from group 0's Tag and the group's first row.
					var rowDanych = ((DataRowView)menDetale.BiezaceDaneWiersza).Row;
					WyzerujWiersz(wierszeSumaWKluczuWgPoziomu[0]);
					//prowizorka
					if (CzyPokazacNaglowekGrupyPoziom0())
					{
						RptDetalePoleGrupaPoziom0Opis.Text = DajOpisNaglowkaGrupyPoziom0(rowDanych);
					}
					string nazwaPodsumy29981SyRejNzRejOkresOdDo = (string)rptDetale.Groups[0].Tag;
					string nazwaPodsumy = DajNazwePodsumy(nazwaPodsumy29981SyRejNzRejOkresOdDo, rowDanych);
					wierszeSumaWKluczuWgPoziomu[0][ds.VatFaktury.CustNazwaSumyColumn.ColumnName] = nazwaPodsumy;
				}

			}
			else if (e.Section == SectionTypeEnum.GroupHeader2)
			{
				if (uporzadkowanieSprawozdawcze && wierszeSumaWKluczuWgPoziomu.Length >= 2)
				{
					// Works like level 1, for the second group level.
					var rowDanych = ((DataRowView)menDetale.BiezaceDaneWiersza).Row;
					WyzerujWiersz(wierszeSumaWKluczuWgPoziomu[1]);
					string nazwaPodsumy29981SyRejNzRejOkresOdDo = (string)rptDetale.Groups[1].Tag;
					string nazwaPodsumy = DajNazwePodsumy(nazwaPodsumy29981SyRejNzRejOkresOdDo, rowDanych);
					wierszeSumaWKluczuWgPoziomu[1][ds.VatFaktury.CustNazwaSumyColumn.ColumnName] = nazwaPodsumy;
				}
			}
			else if (e.Section == SectionTypeEnum.GroupHeader3)
			{
				if (uporzadkowanieSprawozdawcze && wierszeSumaWKluczuWgPoziomu.Length >= 3)
				{
					var rowDanych = ((DataRowView)menDetale.BiezaceDaneWiersza).Row;
					WyzerujWiersz(wierszeSumaWKluczuWgPoziomu[2]);
					string nazwaPodsumy29981SyRejNzRejOkresOdDo = (string)rptDetale.Groups[2].Tag;
					string nazwaPodsumy = DajNazwePodsumy(nazwaPodsumy29981SyRejNzRejOkresOdDo, rowDanych);
					wierszeSumaWKluczuWgPoziomu[2][ds.VatFaktury.CustNazwaSumyColumn.ColumnName] = nazwaPodsumy;
				}
			}
		}

		private void rptDetale_EndSection(object sender, ReportEventArgs e)
		{
			if (e.Section == SectionTypeEnum.Detail)
			{
				// Only document rows (level null or 0) are added, so sum rows already in the data
				// are not counted twice. Each one goes into the page row, the carried-forward row,
				// the grand total and every group level row.
				DataRow row = ((DataRowView)menDetale.BiezaceDaneWiersza).Row;
				if (row.IsNull(ds.VatFaktury.CustPoziomSumyColumn.ColumnName) ||
					(int)row[ds.VatFaktury.CustPoziomSumyColumn.ColumnName] == 0)
				{
					//dodajemy do sum stron
					DodajWiersze(row, rowSumaStrony);
					DodajWiersze(row, rowSumaStronyDoPrzeniesienia);
					//do sumy raportu
					DodajWiersze(row, rowSumaRaportu);
					//do sum grup pasków sum
					if (uporzadkowanieSprawozdawcze)
					{
						for (int p = 0; p < wierszeSumaWKluczuWgPoziomu.Length; p++)
						{
							DodajWiersze(row, wierszeSumaWKluczuWgPoziomu[p]);
						}
					}
				}
			}
		}

		private void rptSumaStrony_StartReport(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// After each page sum is rendered, the carried total becomes the next page's
		/// brought-forward total and the page row restarts at zero. The carried-forward row itself
		/// keeps growing from page to page.
		/// </summary>
		private void rptSumaStrony_EndReport(object sender, EventArgs e)
		{
			//Przepisujemy sumę do przeniesienia (do)
			WyzerujWiersz(rowSumaStronyZPrzeniesienia);
			DodajWiersze(rowSumaStronyDoPrzeniesienia, rowSumaStronyZPrzeniesienia);
			WyzerujWiersz(rowSumaStrony);
		}

		/// <summary>
		/// These properties look fields up by name in the definitions loaded by the designer code,
		/// so each name must exist in its report definition.
		/// </summary>
		public Field RaportWyboruPoleRodzajRaportu { get { return rptRaportWyboru.Fields["lblRodzajRaportu"]; } }
		public Field RaportWyboruPoleOkresRaportu { get { return rptRaportWyboru.Fields["lblOkresRaportu"]; } }
		public Field RaportWyboruDokumentyIOpcje { get { return rptRaportWyboru.Fields["dokumentyIOpcje"]; } }
		public Field RptNaglowekPoleManedzerKolumn { get { return rptTabelaNaglowkow.Fields["menedzerKolumn"]; } }
		public Field RptNaglowekPoleLiniaGora { get { return rptTabelaNaglowkow.Fields["lnGora"]; } }
		public Field RptNaglowekPoleLiniaDol { get { return rptTabelaNaglowkow.Fields["lnDol"]; } }
		public Field RptNumeryPoleManedzerKolumn { get { return rptTabelaNumerow.Fields["menedzerKolumn"]; } }
		public Field RptTabelaFiltraPoleManedzerKolumn { get { return rptTabelaFiltra.Fields["menedzerKolumn"]; } }
		public Field RptNumeryPoleLiniaDol { get { return rptTabelaNumerow.Fields["lnDol"]; } }
		public Field RptDetalePoleMenedzerKolumnPodraportDekerty { get { return rptDetale.Fields["menedzerKolumn"]; } }
		public Field RptSumaStronyPoleMiejsce { get { return rptSumaStrony.Fields["rptSumaStronyMiejsce"]; } }
		public Field RptSumaOstStronyPoleMiejsce { get { return rptDetale.Fields["rptSumaOstStrony"]; } }
		public Field RptDetalePoleLnGoraDetale { get { return rptDetale.Fields["lnGoraDetale"]; } }
		public Field RptDetalePolePodraportSumaZestawienia { get { return rptDetale.Fields["rptSumaZestawienia"]; } }
		public Field RptDetalePoleGrupaPoziom0Opis { get { return rptDetale.Fields["txtGrupaOpisPoziom0"]; } }
		public Field RptDetalePoleLnDolGrupaPoziom0 { get { return rptDetale.Fields["lnDolGrupaPoziom0"]; } }
		public Field RptDetalePolePodraportSumaPoziom0 { get { return rptDetale.Fields["rptSumaPoziom0"]; } }
		public Field RptDetalePolePodraportSumaPoziom1 { get { return rptDetale.Fields["rptSumaPoziom1"]; } }
		public Field RptDetalePolePodraportSumaPoziom2 { get { return rptDetale.Fields["rptSumaPoziom2"]; } }


		///<summary>Zwraca Field z poziomu danego indexem (0 = poziom grupy 1)</summary>
		public Field DajRptDetalePolePodraportSumaPoziom(int poziom)
		{
			// Indices 0 to 2 map to the three level subreport fields. Any other value throws
			// ArgumentException.
			if (poziom == 0) { return RptDetalePolePodraportSumaPoziom0; }
			else if (poziom == 1) { return RptDetalePolePodraportSumaPoziom1; }
			else if (poziom == 2) { return RptDetalePolePodraportSumaPoziom2; }
			else { throw new ArgumentException("poziom"); }
		}
	}
}
