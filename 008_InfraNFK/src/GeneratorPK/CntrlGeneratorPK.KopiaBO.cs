using System;
using System.Linq;
using Infra.Bazy;
using Infra.Formy;
using Infra.XInfra;
using Infra.NFK;
using System.Data;
using Infra.Typy;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using Infra.NFK.ZarzadzanieRaportami;


namespace Infra.NFK.GeneratorPK
{
	/// <summary>
	/// Generator planu kont
	/// </summary>
	public partial class CntrlGeneratorPK
	{
		/// <summary>
		/// Kopiuje w ramach przyszłego bilansu otwarcia daną 
		/// </summary>
		/// <param name="poprzedniOkresO">Okres, z którego ma być brana definicja</param>
		/// <param name="biezacyOkresO">Okres, do którego ma być bilans otwarcia</param>
		/// <param name="nastepnyOkresO">Docelowy okres (przeznaczenie) bilansu otwarcia</param>
		/// <returns>Pusta tablica, jeżeli wszystko OK, inaczej tablica komunikatów</returns>
		public string[] KopiujDefinicjeBO(int poprzedniOkresO, int biezacyOkresO, int nastepnyOkresO)
		{
			int procKwoty = 100;
			HashSet<string> komunikaty = new HashSet<string>();
			// The connection is opened here only if it was closed on entry, and the finally block
			// closes it only in that case. A caller that already holds an open connection gets it
			// back still open.
			bool otwartoPoczatkowo = upr.DajDostepBd().CzyOtwarta();
			if (!otwartoPoczatkowo)
			{
				upr.DajDostepBd().OtworzPolaczenie();
			}
			try
			{
				string grupaEtykietDla = "BO";
				DSFKEtykietyFunkcjeWyk dsWyk = new DSFKEtykietyFunkcjeWyk();
				FKEtykietyFunkcjeWyk.DajWszystkoOkresOGrupaEtykietSchemat(poprzedniOkresO, grupaEtykietDla, null, null, dsWyk);
				if (dsWyk.FKEtykietyFunkcjeWyk.Count == 0)
				{
					// With no BO functions in the previous period there is nothing to copy, so the
					// whole run stops before anything is written.
					throw new ApplicationException("Nie można zaktualizować definicji dla bilansu otwarcia w okresie " + biezacyOkresO + ", ponieważ nie istnieje definicja dla bilansu otwarcia w okresie poprzednim (" + poprzedniOkresO + ")");
				}
				//Kopiujemy FKWyborKontDef
				foreach (FKWyborKontWyk wyborKontWyk in
				(
					from w in Narzedzia.DataTable2Obiekt<FKWyborKontWyk>(FKWyborKontWyk.DajWszystko(poprzedniOkresO, new DataSet()), FKWyborKontWyk.DataRow2FKWyborKontWyk)
					join f in dsWyk.FKEtykietyFunkcjeWyk.Where(e => !(e.IsWyborKontSymbDefNull())) on new { OkresO = w.okresO.Value, WyborKontSymbDef = w.wyborKontSymbDef, WyborKontOperator = w.operator_ } equals new { f.OkresO, f.WyborKontSymbDef, f.WyborKontOperator }
					select w
				))
				{
					// The row read from the previous period is re-pointed to the current period
					// and inserted as a new row. Any failure, such as a row that already exists or
					// a failed definition copy, is swallowed, so these selections never add a
					// message to the result.
					wyborKontWyk.okresO = biezacyOkresO;
					try
					{
						wyborKontWyk.Dopisz();
						FKWyborKontDef.KopiujDefinicje(poprzedniOkresO, wyborKontWyk.wyborKontSymbDef, wyborKontWyk.operator_,
							biezacyOkresO, wyborKontWyk.wyborKontSymbDef, wyborKontWyk.operator_);
					}
					catch
					{

					}
				}
				//Kopiujemy FKWyborDokDef
				foreach (FKWyborDokWyk wyborDokWyk in
				(
					from w in Narzedzia.DataTable2Obiekt<FKWyborDokWyk>(FKWyborDokWyk.DajWszystko(poprzedniOkresO, new DataSet()), FKWyborDokWyk.DataRow2FKWyborDokWyk)
					join f in dsWyk.FKEtykietyFunkcjeWyk.Where(e => !(e.IsWyborDokSymbDefNull())) on new { OkresO = w.okresO.Value, WyborDokSymbDef = w.wyborDokSymbDef, WyborDokOperator = w.operator_ } equals new { f.OkresO, f.WyborDokSymbDef, f.WyborDokOperator }
					select w
				))
				{
					// Same pattern as the account selections, for document selections joined on
					// symbol and operator.
					wyborDokWyk.okresO = biezacyOkresO;
					try
					{
						wyborDokWyk.Dopisz();
						FKWyborDokDef.KopiujDefinicje(poprzedniOkresO, wyborDokWyk.wyborDokSymbDef, wyborDokWyk.operator_,
							biezacyOkresO, wyborDokWyk.wyborDokSymbDef, wyborDokWyk.operator_);
					}
					catch
					{

					}
				}
				//Kopiujemy FKWyborObEwDef
				foreach (FKWyborObEwWyk wyborObEwWyk in
				(
					from w in Narzedzia.DataTable2Obiekt<FKWyborObEwWyk>(FKWyborObEwWyk.DajWszystkoOkresO(new DataSet(), poprzedniOkresO), FKWyborObEwWyk.DataRow2FKWyborObEwWyk)
					join f in dsWyk.FKEtykietyFunkcjeWyk.Where(e => !(e.IsWyborObEwSymbDefNull())) on new { OkresO = w.okresO.Value, WyborObEwSymbDef = w.wyborObEwSymbDef, WyborObEwOperator = w.operDef } equals new { f.OkresO, f.WyborObEwSymbDef, f.WyborObEwOperator }
					select w
				))
				{
					// Same pattern for register selections, here joined through operDef.
					wyborObEwWyk.okresO = biezacyOkresO;
					try
					{
						wyborObEwWyk.Dopisz();
						FKWyborObEwDef.KopiujDefinicje(poprzedniOkresO, wyborObEwWyk.wyborObEwSymbDef, wyborObEwWyk.operDef,
							biezacyOkresO, wyborObEwWyk.wyborObEwSymbDef, wyborObEwWyk.operDef);
					}
					catch
					{

					}
				}
				FKEtykietyFunkcjeWyk[] funkcje = Narzedzia.DataTable2Obiekt<FKEtykietyFunkcjeWyk>(dsWyk, FKEtykietyFunkcjeWyk.DataRow2FKEtykietyFunkcjeWyk);
				// Max throws when the current period has no reporting periods, and that aborts the
				// whole method. ostatniRok is the highest year among those periods.
				int ostatniRok = Narzedzia.DataTable2Obiekt<FKOkresySprawozdawcze>(FKOkresySprawozdawcze.DajWszystko(new DataSet(), biezacyOkresO), FKOkresySprawozdawcze.DataRow2FKOkresySprawozdawcze).Max(o => o.rok);
				//W pętli po FKEtykietyFunkcjeWyk
				foreach (FKEtykietyFunkcjeWyk funkcja in funkcje)
				{
					//dodajemy identyczny rekord do FKEtykietyFunkcjeWyk
					funkcja.okresO = biezacyOkresO;
					// funkcja.okresO now holds biezacyOkresO. Every later UsunDlaWykazu call that
					// takes funkcja.okresO.Value therefore clears current-period rows, never
					// previous-period ones. Keep this assignment before those loops.
					try
					{
						funkcja.Dopisz();
					}
					catch
					{

					}
					//Dodajemy wszystkie parametry (FKEtykietyFunkcjeParam) z poprzedniego okresu
					FKEtykietyFunkcjeParam.UsunDlaWykazu(funkcja.okresO.Value, funkcja.grupaEtykiet, funkcja.kodFunkcjiEtykiet);
					// Current-period parameters were deleted just above, so a repeated run
					// re-creates them instead of colliding with old ones. They are always read
					// from the previous period.
					FKEtykietyFunkcjeParam[] parametry = Narzedzia.DataTable2Obiekt<FKEtykietyFunkcjeParam>(FKEtykietyFunkcjeParam.DajWszystkoWykaz(poprzedniOkresO, grupaEtykietDla, funkcja.kodFunkcjiEtykiet, new DataSet()), FKEtykietyFunkcjeParam.DataRow2FKEtykietyFunkcjeParam);
					foreach (FKEtykietyFunkcjeParam parametr in parametry)
					{
						try
						{
							// These four parameters are never carried into the current period.
							if (parametr.symbParam == "20EwObr01" || parametr.symbParam == "210Rozr01" || parametr.symbParam == "230Rozr01" || parametr.symbParam == "200Vat01")
							{
								continue;
							}
							if (parametr.symbParam == "21EwObr01")
							{
								// This parameter keeps its fixed prefix and gets the latest year
								// of the current period appended. For example, with ostatniRok = 7
								// the value becomes "Mc|90/7".
								parametr.wartParam = "Mc|90/" + ostatniRok;
							}
							parametr.okresO = biezacyOkresO;
							parametr.Dopisz();
						}
						catch (Exception exception)
						{
							// Failures are collected rather than thrown, so one bad parameter does
							// not stop the remaining parameters or functions. The set keeps each
							// distinct message once.
							string komunikat = "Nie udało się dopisać parametru "+ parametr.symbParam + "=" + parametr.wartParam + " do funkcji " + parametr.kodFunkcjiEtykiet + " (błąd: " + exception.Message + ")";
							if (!komunikaty.Contains(komunikat))
							{
								komunikaty.Add(komunikat);
							}
						}
					}
				}
				//Kasujemy wszystkie FKEtykietyFunkcjeGdzie w okresie
				foreach (FKEtykietyFunkcjeWyk funkcja in funkcje)
				{
					// funkcja.okresO is already the current period here, so only current-period
					// location rows are removed before they are rebuilt.
					FKEtykietyFunkcjeGdzie.UsunDlaWykazu(funkcja.okresO.Value, funkcja.grupaEtykiet, funkcja.kodFunkcjiEtykiet);
				}
				//Pobieramy poprzedni Gdzie z FKEtykietyFunkcjeGdzie
				FKEtykietyFunkcjeGdzie[] gdzieArr = Narzedzia.DataTable2Obiekt<FKEtykietyFunkcjeGdzie>(FKEtykietyFunkcjeGdzie.DajWszystkoOkresOGrupaEtykiet(poprzedniOkresO, grupaEtykietDla, new DataSet()), FKEtykietyFunkcjeGdzie.DataRow2FKEtykietyFunkcjeGdzie).Where(f => f.rodzajInf == 'K').ToArray();
				//Z powyższych wybieramy jedno jedyne konto
				FKEtykietyFunkcjeGdzie[] gdzieArrJeden = (
						from f in gdzieArr
						group f by f.kodFunkcjiEtykiet into grupa
						where grupa.Count() == 1
						select grupa.First()
					).ToArray();
				//Dodajemy wiersze dla bazy danych FKEtykietyFunkcjeGdzie tylko dla tych kont z powyższego tablicy tam gdzie było jedno jedyne konto wcześniej
				foreach (FKEtykietyFunkcjeGdzie gdzie in gdzieArrJeden)
				{
					// The copied row keeps its account but now targets the following period.
					gdzie.okresO = biezacyOkresO;
					gdzie.okresODocelowy = nastepnyOkresO;
					try
					{
						gdzie.Dopisz();
					}
					catch (Exception exception)
					{
						string komunikat = "Nie udało się dopisać FKEtykietyFunkcjeGdzie jednego konta dla konta " + gdzie.konto + " w funkcji " + gdzie.kodFunkcjiEtykiet + " (błąd: " + exception.Message + ")";
						if (!komunikaty.Contains(komunikat))
						{
							komunikaty.Add(komunikat);
						}
					}
				}

				//Spis funkcji FKEtykietyFunkcjeGdzie gdzieArr, zapamiętujemy je w tablicy stringów
				string[] wszystkieFunkcje = gdzieArr.Except(gdzieArrJeden).Select(f => f.kodFunkcjiEtykiet).Distinct().ToArray();
				//Pobieramy wszystkie słowniki rodzaju obrotów i sald
				string[] slowniki = FKObEw.DajWszystkoSkrot(nastepnyOkresO).Select(k => k.Kod).ToArray();
				//Pobieramy wykaz wszystkich kont i sald
				XTPKOpisSkrot[] wszystkieKontaSkrot = DefinicjaKwotyDajWszystkieKontaSkrot(nastepnyOkresO);
				//Pobieramy wykaz wszystkich kont do pierwszego poziomu nieslownikowego
				KontoSlowniki[] wszystkieKontaNieSlownikoweP1 = DajListeWszystkichKontDoPierwszegoPoziomuNieslownikowego(wszystkieKontaSkrot);
				// Target accounts are limited to balance, technical balance and off-balance
				// accounts. Each must either have no dictionaries or use at least one dictionary
				// from slowniki.
				KontoSlowniki[] docelowePodList = DefinicjaKwotFiltrujKontaDocelowe(wszystkieKontaNieSlownikoweP1, slowniki
						, new[] { RodzajKontEnum.Bilansowe, RodzajKontEnum.TechniczneBilansowe, RodzajKontEnum.Pozabilansowe }
						, new[] { RodzajKontSlownikowychEnum.KontaBezSlownikow, RodzajKontSlownikowychEnum.KontaZChocJednymSlownikiemZListy })
						.ToArray();

				//W pętli po wszystkich funkcjach
				foreach (string funkcja in wszystkieFunkcje)
				{
					//Dodajemy rodzaj informacji R z Kod FunkcjiEtykiet z wszystkimi słownikami i opcjono BTP
					try
					{
						// Each multi-account function gets three 'R' rows, numbered 1, 2 and 3,
						// carrying "B", "T" and "P".
						new FKEtykietyFunkcjeGdzie(biezacyOkresO, grupaEtykietDla, funkcja, 'R', 1, nastepnyOkresO, null, null, "B", upr.Login, DateTime.Now, upr.Login, DateTime.Now).Dopisz();
					}
					catch (Exception exception)
					{
						string komunikat = "Nie udało się dopisać FKEtykietyFunkcjeGdzie dla rodzaju informacji R - B w funkcji " + funkcja + " (błąd: " + exception.Message + ")";
						if (!komunikaty.Contains(komunikat))
						{
							komunikaty.Add(komunikat);
						}
					}
					//Dodajemy rodzaj informacji R z Kod FunkcjiEtykiet z wszystkimi słownikami i opcjono BTP
					try
					{
						new FKEtykietyFunkcjeGdzie(biezacyOkresO, grupaEtykietDla, funkcja, 'R', 2, nastepnyOkresO, null, null, "T", upr.Login, DateTime.Now, upr.Login, DateTime.Now).Dopisz();
					}
					catch (Exception exception)
					{
						string komunikat = "Nie udało się dopisać FKEtykietyFunkcjeGdzie dla rodzaju informacji R - T w funkcji " + funkcja + " (błąd: " + exception.Message + ")";
						if (!komunikaty.Contains(komunikat))
						{
							komunikaty.Add(komunikat);
						}
					}
					//Dodajemy rodzaj informacji R z Kod FunkcjiEtykiet z wszystkimi słownikami i opcjono BTP
					try
					{
						new FKEtykietyFunkcjeGdzie(biezacyOkresO, grupaEtykietDla, funkcja, 'R', 3, nastepnyOkresO, null, null, "P", upr.Login, DateTime.Now, upr.Login, DateTime.Now).Dopisz();
					}
					catch (Exception exception)
					{
						string komunikat = "Nie udało się dopisać FKEtykietyFunkcjeGdzie dla rodzaju informacji R - P w funkcji " + funkcja + " (błąd: " + exception.Message + ")";
						if (!komunikaty.Contains(komunikat))
						{
							komunikaty.Add(komunikat);
						}
					}

					//Dodajemy rodzaj informacji S z Kod FunkcjiEtykiet dla każdego z kolejnych słowników
					for (int i = 0; i < slowniki.Length; i++)
					{
						string slownik = slowniki[i];
						try
						{
							// 'S' rows are numbered from 1 in the order of slowniki.
							new FKEtykietyFunkcjeGdzie(biezacyOkresO, grupaEtykietDla, funkcja, 'S', i + 1, nastepnyOkresO, slownik, null, "", upr.Login, DateTime.Now, upr.Login, DateTime.Now).Dopisz();
						}
						catch (Exception exception)
						{
							string komunikat = "Nie udało się dopisać FKEtykietyFunkcjeGdzie dla rodzaju informacji S, słownik " + slownik + " w funkcji " + funkcja + " (błąd: " + exception.Message + ")";
							if (!komunikaty.Contains(komunikat))
							{
								komunikaty.Add(komunikat);
							}
						}
					}

					//Dodajemy rodzaj informacji K z Kod FunkcjiEtykiet dla każdego z kolejnych konta z listy pobranej do docelowePodList
					for (int i = 0; i < docelowePodList.Length; i++)
					{
						KontoSlowniki konto = docelowePodList[i];
						try
						{
							// 'K' rows are numbered from 1 in the order of docelowePodList, so
							// each function lists every filtered target account.
							new FKEtykietyFunkcjeGdzie(biezacyOkresO, grupaEtykietDla, funkcja, 'K', i + 1, nastepnyOkresO, null, konto.DaneKonta.Konto, "", upr.Login, DateTime.Now, upr.Login, DateTime.Now).Dopisz();
						}
						catch (Exception exception)
						{
							string komunikat = "Nie udało się dopisać FKEtykietyFunkcjeGdzie dla rodzaju informacji K, konto " + konto.DaneKonta.Konto + " w funkcji " + funkcja + " (błąd: " + exception.Message + ")";
							if (!komunikaty.Contains(komunikat))
							{
								komunikaty.Add(komunikat);
							}
						}
					}
				}
				//W pętli po wszystkich funkcjach
				foreach (FKEtykietyFunkcjeWyk funkcja in funkcje)
				{
					// The lp numbers for dictionary mappings are rebuilt from 1 with no gaps:
					// first the kept mappings, then the new ones. For example, previous bases A,
					// B, C and current dictionaries B, C, D give usunac = {A} and dodac = {D}, so
					// B gets 1, C gets 2 and D gets 3.
					int lpSlownik = 1;
					//Kasujemy wszystkie słowniki w FKEtykietyFunkcjeJakSlowniki
					FKEtykietyFunkcjeJakSlowniki.UsunDlaWykazu(funkcja.okresO.Value, funkcja.grupaEtykiet, funkcja.kodFunkcjiEtykiet);
					//Pobieramy wszystkie istniejące słowniki podstawy w FKEtykietyFunkcjeJakSlowniki
					FKEtykietyFunkcjeJakSlowniki[] jakSlowniki = Narzedzia.DataTable2Obiekt<FKEtykietyFunkcjeJakSlowniki>(FKEtykietyFunkcjeJakSlowniki.DajWszystkoWykaz(poprzedniOkresO, grupaEtykietDla, funkcja.kodFunkcjiEtykiet, new DataSet()), FKEtykietyFunkcjeJakSlowniki.DataRow2FKEtykietyFunkcjeJakSlowniki);
					string[] slownikiPodstawa = jakSlowniki.Select(f => f.sySlowPodstawy).Distinct().ToArray();
					//Porównujemy słowniki z bieżącego wykazu ze słownikami z FKEtykietyFunkcjeJakSlowniki; istniejące rekordy przepisujemy jeden do jednego, dla nowych słowników dodajemy rekordy do FKEtykietyFunkcjeJakSlowniki
					string[] dodac = slowniki.Except(slownikiPodstawa).ToArray();
					string[] usunac = slownikiPodstawa.Except(slowniki).ToArray();
					foreach (FKEtykietyFunkcjeJakSlowniki jakSlownik in jakSlowniki)
					{
						// Mappings whose base dictionary no longer exists are dropped. All others
						// are copied one to one with a new lp.
						if (!usunac.Contains(jakSlownik.sySlowPodstawy))
						{
							jakSlownik.okresO = biezacyOkresO;
							jakSlownik.okresODocelowy = nastepnyOkresO;
							jakSlownik.lp = lpSlownik++;
							try
							{
								jakSlownik.Dopisz();
							}
							catch (Exception exception)
							{
								string komunikat = "Nie udało się dopisać FKEtykietyFunkcjeJakSlowniki dla słownika podstawy " + jakSlownik.sySlowPodstawy + " i docelowego " + jakSlownik.sySlowDocelowy + " w funkcji " + jakSlownik.kodFunkcjiEtykiet + " (błąd: " + exception.Message + ")";
								if (!komunikaty.Contains(komunikat))
								{
									komunikaty.Add(komunikat);
								}
							}
						}
					}
					//Dopisujemy wiersze dla nowych, których nie było w poprzednim okresie, czyli na listę nowych słowników wskakują pary 
					foreach (string slownikPodstawa in dodac)
					{
						// A dictionary that is new in this period maps onto itself using the
						// Podstawa algorithm.
						FKEtykietyFunkcjeJakSlowniki etykietaFunkcjiJakSlownikow = new FKEtykietyFunkcjeJakSlowniki(biezacyOkresO, grupaEtykietDla, funkcja.kodFunkcjiEtykiet, lpSlownik++, slownikPodstawa, AlgorytmPKEnum.Podstawa.DajKod(), nastepnyOkresO, slownikPodstawa, null, null, "", upr.Login, DateTime.Now, upr.Login, DateTime.Now);
						try
						{
							etykietaFunkcjiJakSlownikow.Dopisz();
						}
						catch (Exception exception)
						{
							string komunikat = "Nie udało się dopisać FKEtykietyFunkcjeJakSlowniki dla nowego słownika podstawy " + etykietaFunkcjiJakSlownikow.sySlowPodstawy + " w funkcji " + etykietaFunkcjiJakSlownikow.kodFunkcjiEtykiet + " (błąd: " + exception.Message + ")";
							if (!komunikaty.Contains(komunikat))
							{
								komunikaty.Add(komunikat);
							}
						}
					}
				}

				// Tworzymy JakKonta
				//Pobieramy wykaz wszystkich kont i sald
				XTPKOpisSkrot[] wszystkieKontaSkrotBiezacy = DefinicjaKwotyDajWszystkieKontaSkrot(biezacyOkresO);
				//Pobieramy udostępnione konta dla tego okresu jako podstawy
				XTPKOpisSkrot[] kontaPodstawyBiezacy = DajKontaPodstawy(wszystkieKontaSkrotBiezacy, null, null, null);
				//Pobieramy wszystkie konta jakie by mogły być na liście docelowych w jakkontach
				KontoSlowniki[] wszystkieKontaNieSlownikoweP1Biezacy = DajListeWszystkichKontDoPierwszegoPoziomuNieslownikowego(wszystkieKontaSkrotBiezacy);
				//Filtrujemy te konta jakby miały być tożsame z kontami docelowymi
				KontoSlowniki[] dajListeKontDoPierwszegoPoziomuNieslownikowegoBiezacy = DajListeKontDoPierwszegoPoziomuNieslownikowego(wszystkieKontaNieSlownikoweP1Biezacy, kontaPodstawyBiezacy);

				foreach (FKEtykietyFunkcjeWyk funkcjaJakKonta in funkcje)
				{
					// Kasujemy JakKonta dla tej funkcji
					FKEtykietyFunkcjeJakKonta.UsunDlaWykazu(funkcjaJakKonta.okresO.Value, funkcjaJakKonta.grupaEtykiet, funkcjaJakKonta.kodFunkcjiEtykiet);

					// i tworzymy nowe na podstawie poprzednich
					XTPKOpisSkrot koncaKontaSkrot = new XTPKOpisSkrot();
					// Pobieramy poprzednią definicję dla tej funkcji
					FKEtykietyFunkcjeJakKonta[] jakKontaF = Narzedzia.DataTable2Obiekt<FKEtykietyFunkcjeJakKonta>(FKEtykietyFunkcjeJakKonta.DajWszystkoWykaz(poprzedniOkresO, grupaEtykietDla, funkcjaJakKonta.kodFunkcjiEtykiet, new DataSet()), FKEtykietyFunkcjeJakKonta.DataRow2FKEtykietyFunkcjeJakKonta);
					int lpKonto = 1;
					//W pętli po definicji FKEtykietyFunkcjeJakKonta jakKontaF
					foreach (FKEtykietyFunkcjeJakKonta jakKonto in jakKontaF)
					{
						//Ustawiamy wszystkie lp = 0, czyli do kasowania	
						jakKonto.lp = 0;
						//Jeżeli jakKonto.kontoPodstawy jest dostępne w kontaSkrot biezacy okresO
						koncaKontaSkrot.Konto = jakKonto.kontoPodstawy;
						// Array.BinarySearch gives a correct answer only if
						// wszystkieKontaSkrotBiezacy is sorted consistently with how XTPKOpisSkrot
						// instances compare. One reused probe object holds the account being
						// looked up.
						if (Array.BinarySearch(wszystkieKontaSkrotBiezacy, koncaKontaSkrot) >= 0)
						{
							//Dopisujemy element yak jest do FKEtykietyFunkcjeJakKonta, jak wyżej złapał dla biez, ale też wstawiamy nowy okres do rozliczenia, czyli nastepny
							jakKonto.okresO = biezacyOkresO;
							jakKonto.okresODocelowy = nastepnyOkresO;
							jakKonto.lp = lpKonto++;
							try
							{
								jakKonto.Dopisz();
							}
							catch (Exception exception)
							{
								string komunikat = "Nie udało się dopisać (1) FKEtykietyFunkcjeJakKonta dla konta podstawy " + jakKonto.kontoPodstawy + " i docelowego " + jakKonto.kontoDocelowe + " w funkcji " + jakKonto.kodFunkcjiEtykiet + " (błąd: " + exception.Message + ")";
								if (!komunikaty.Contains(komunikat))
								{
									komunikaty.Add(komunikat);
								}
							}
						}
					}

					//Szukamy FKEtykietyFunkcjeGdzie z gdzieArrJeden dla funkcji bieżącej. Jeżeli jest, kontem docelowym nowych pozycji jakKonta jest jego konto, inaczej samo konto podstawy; okresODocelowy = nastepnyOkresO
					FKEtykietyFunkcjeGdzie gdzieFunkcji = gdzieArrJeden.FirstOrDefault(f => f.kodFunkcjiEtykiet == funkcjaJakKonta.kodFunkcjiEtykiet);
					// If the function had exactly one 'K' row, every base account not yet mapped
					// is mapped onto that account. Otherwise each such account is mapped onto
					// itself.
					if (gdzieFunkcji != null)
					{
						foreach (KontoSlowniki kontoPodstawy in dajListeKontDoPierwszegoPoziomuNieslownikowegoBiezacy)
						{
							// A base account that appeared in the previous definition is skipped
							// here whether or not it was carried over above, so it never gets a
							// second mapping.
							if (!jakKontaF.Where(k => k.kontoPodstawy == kontoPodstawy.DaneKonta.Konto && lpKonto > 0).Any())
							{
								// New mappings continue the lp sequence after the carried-over
								// ones and always target the following period.
								FKEtykietyFunkcjeJakKonta jakKonto = new FKEtykietyFunkcjeJakKonta(biezacyOkresO, grupaEtykietDla, funkcjaJakKonta.kodFunkcjiEtykiet, lpKonto++, kontoPodstawy.DaneKonta.Konto, nastepnyOkresO, gdzieFunkcji.konto, procKwoty, "", ' ', null, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
								try
								{
									jakKonto.Dopisz();
								}
								catch (Exception exception)
								{
									string komunikat = "Nie udało się dopisać (2) FKEtykietyFunkcjeJakKonta dla konta podstawy " + jakKonto.kontoPodstawy + " i docelowego " + jakKonto.kontoDocelowe + " w funkcji " + jakKonto.kodFunkcjiEtykiet + " (błąd: " + exception.Message + ")";
									if (!komunikaty.Contains(komunikat))
									{
										komunikaty.Add(komunikat);
									}
								}
							}
						}
					}
					else
					{
						foreach (KontoSlowniki kontoPodstawy in dajListeKontDoPierwszegoPoziomuNieslownikowegoBiezacy)
						{
							if (!jakKontaF.Where(k => k.kontoPodstawy == kontoPodstawy.DaneKonta.Konto && lpKonto > 0).Any())
							{
								FKEtykietyFunkcjeJakKonta jakKonto = new FKEtykietyFunkcjeJakKonta(biezacyOkresO, grupaEtykietDla, funkcjaJakKonta.kodFunkcjiEtykiet, lpKonto++, kontoPodstawy.DaneKonta.Konto, nastepnyOkresO, kontoPodstawy.DaneKonta.Konto, procKwoty, "", ' ', null, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
								try
								{
									jakKonto.Dopisz();
								}
								catch (Exception exception)
								{
									string komunikat = "Nie udało się dopisać (3) FKEtykietyFunkcjeJakKonta dla konta podstawy " + jakKonto.kontoPodstawy + " i docelowego " + jakKonto.kontoDocelowe + " w funkcji " + jakKonto.kodFunkcjiEtykiet + " (błąd: " + exception.Message + ")";
									if (!komunikaty.Contains(komunikat))
									{
										komunikaty.Add(komunikat);
									}
								}
							}
						}
					}
				}
				//Wszystkim FKGeneratorPKWykaz dla następnego okresu (nastepnyOkres) przepisujemy okres bieżący jako okresO etykiet
				foreach (FKGeneratorPKWykaz wykaz in Narzedzia.DataTable2Obiekt<FKGeneratorPKWykaz>(FKGeneratorPKWykaz.DajWszystkoOkresOGrupaEtykiet(nastepnyOkresO, grupaEtykietDla, new DataSet()), FKGeneratorPKWykaz.DataRow2FKGeneratorPKWykaz))
				{
					// Generator entries of the following period are re-pointed to take their
					// labels from the current period. Modyfikuj is not wrapped in a try here, so a
					// failure leaves the method with an exception instead of a message.
					wykaz.okresOEtykiet = biezacyOkresO;
					wykaz.Modyfikuj();
				}
				//Wszystkim FKGeneratorPKDef dla następnego okresu (nastepnyOkres) przepisujemy okres bieżący jako okresO etykiet
				foreach (FKGeneratorPKDef definicjaPK in Narzedzia.DataTable2Obiekt<FKGeneratorPKDef>(FKGeneratorPKDef.DajWszystkoOkresOGrupaEtykiet(nastepnyOkresO, grupaEtykietDla, new DataSet()), FKGeneratorPKDef.DataRow2FKGeneratorPKDef))
				{
					definicjaPK.okresOEtykiety = biezacyOkresO;
					definicjaPK.Modyfikuj();
				}
			}
			finally
			{
				if (!otwartoPoczatkowo)
				{
					upr.DajDostepBd().ZamknijPolaczenie();
				}
			}
			// An empty array means every insert either succeeded or failed in a step that does not
			// report its failures.
			return komunikaty.ToArray();
		}
	}
}
