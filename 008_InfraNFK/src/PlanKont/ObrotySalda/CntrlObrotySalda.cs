using System;
using System.Collections.Generic;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.GeneratorPK;
using Infra.NFK.OkresySprawozdawcze;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;

namespace Infra.NFK.PlanKont.ObrotySalda {
	/// <summary>
	/// Controler ZestawienieObrotowWalut gdzie znajdują się metody do obsługi zestawień.
	/// </summary>
	[InfraExecutable("Infra", "Zarządzanie raportami")]
	public class CntrlObrotySalda {
		internal const string KLUCZ_DO_UZUPELNIENIA = "Do uzupełnienia";
		internal const int POZIOM_SUMY_CIT = 0;
		/// <summary>
		/// The default MemoryCache is shared by the whole process, not owned by this instance.
		/// </summary>
		private readonly System.Runtime.Caching.ObjectCache obrotySaldaCache = System.Runtime.Caching.MemoryCache.Default;
		private Uprawnienia upr=null; //uprawnienia operatora
		private XOkresy okres=null; //sprawdzenie okresu - obowiązuje podany


		/// <summary>
		/// Konstruktor klasy
		/// </summary>
		/// <param name="upr">uchwyt do uprawnień</param>
		/// <param name="okres">uchwyt do okresów</param>
		public CntrlObrotySalda(Uprawnienia upr,XOkresy okres) {
			this.upr=upr;
			this.okres=okres;
		}
		#region Statyczne
		/// <summary>
		/// Metoda nadająca sie do stosowania w formie w celu uzyskania interfejsu do obsługi tego controllera
		/// </summary>
		/// <param name="upr">uprawnienia</param>
		/// <param name="okres">okres</param>
		/// <returns></returns>
		public static CntrlObrotySalda DajUchwyt(Uprawnienia upr, XOkresy okres) {
			return new CntrlObrotySalda(upr,okres);
		}
		#endregion
		/// <summary>
		/// Pokaż zestawienie obrotów i sald
		/// </summary>
		[InfraExecutable("NFK", "Plan kont - obroty i salda wg znaczników CIT")]
		[InfraPerm("FK", "EW", "OBROTYSALDAKP")]
		public void PokazObrotyISaldaCIT01() {
			// The permission check is repeated here, because the method can be called directly and
			// not only through the attribute.
			if (!upr.CzyUprawniony("FK", "EW", "OBROTYSALDAKP")) {
				OknaDialogowe.BrakUprawnieniaDoFunkcji();
				return;
			}
			using (var frm = new FrmObrotySaldaCit(upr, this, "FK-EWObrotyCIT-01",okres)) {
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Nalicz kwoty i salda do zestawienia obrotów i sald CIT
		/// </summary>
		/// <param name="okresO"></param>
		/// <param name="parametry"></param>
		/// <returns></returns>
		public KontaDoZestObrotySalda[] NaliczKwotyZestObrotySaldaCit(int okresO, ParametryRaportu parametry) {
			DSObrotySalda dsObrotySalda = new DSObrotySalda(); //zbiór danych raportu

			//otwarcie połączenia - jeżeli nie jest otwarte
			DostepBd dostep = upr.DajDostepBd();
			bool czyOtwarta = dostep.CzyOtwarta();
			if (!czyOtwarta) {
				dostep.OtworzPolaczenie();
			}
			// The connection is opened only when it was closed on entry, and the finally block
			// closes it only in that case. A caller's open connection stays open.
			try {
				//wybranie okresów do kolumn
				OkresRaportuEnum wzorzecOkresRaportu = OkresRaportuEnumParser.Parse(
					DajWzorzecPrezentacji(
						okresO,
						parametry.WzorzecPrezentacji,
						parametry.WzorzecPrezentacjiPrywatny
					).wzrObrSaldaJakOkres.Value
				);
				//tabela funkcji do kolumn, ta funkcja jest potrzebna w innych procedurach
				DajFunkcjeDlaWzorcaPrezentacji(
					okresO,
					parametry.WzorzecPrezentacji,
					parametry.WzorzecPrezentacjiPrywatny,
					dsObrotySalda.FKObrotySaldaWzorceSzablony
				);
				//w zależności od typu okresu do sumowania tabelki okresów dla kolumn
				KolumnyOkresy[] kolumnyOkresy = DajOkresyDlaKolumnZestawienia(okresO, parametry, wzorzecOkresRaportu, dsObrotySalda);

				//wybranie kont do zestawienia bez sald
				var konta = DajWykazKontDoZestawienia(okresO, parametry);
				//uszczuplenie wykazu kont do zestawienia na konta ksiegowalne
				var kontaKsiegowalne = konta.Where(k => k.DaneKonta.Ksiegowalny).ToArray();
				//niezbęde posortowanie aby klucze były w kolejności
				Array.Sort(kontaKsiegowalne, new KontaDoZestObrotySaldaComparerWgKonta());

				//obliczenie tabeli obrotów na podstawie definicją raportu i kont ksiegowalnych
				if (parametry.OkresRodzaj == OkresRodzajEnum.Miesiac) {
					NaliczenieObrotowDoZestawieniaOkresMc(okresO, parametry, kolumnyOkresy, kontaKsiegowalne);
				} else if (parametry.OkresRodzaj == OkresRodzajEnum.Dzien) {
					NaliczenieObrotowDoZestawieniaOkresDz(okresO, parametry, kolumnyOkresy, kontaKsiegowalne);
				}

				// For CIT the tree is built from bookable accounts only, replacing the plan
				// hierarchy. Propagating through the plan is therefore not used here.
				konta = ZbudujDrzewoZnacznikowCit(okresO, parametry, kontaKsiegowalne, out Dictionary<KontaDoZestObrotySalda, KontaDoZestObrotySalda> mapaRodzicow);

				//wykonanie funkcji dla operacji na saldach
				//tutaj konta musza być Ksiegowalne
				WykonajNaliczenieFunkcji(
					okresO,
					konta,
					dsObrotySalda.FKObrotySaldaWzorceSzablony,
					konto => mapaRodzicow.TryGetValue(konto, out KontaDoZestObrotySalda rodzic) ? rodzic.KontoTPK : null
				);

				return konta;
			} finally {
				//zamknięcie połączenia - jeżeli połączenie nie było otwarte przed zawołaniem tej funkcji
				if (!czyOtwarta) {
					dostep.ZamknijPolaczenie();
				}
			}
		}

		private KontaDoZestObrotySalda[] ZbudujDrzewoZnacznikowCit(
			int okresO,
			ParametryRaportu parametry,
			KontaDoZestObrotySalda[] kontaKsiegowalne,
			out Dictionary<KontaDoZestObrotySalda, KontaDoZestObrotySalda> mapaRodzicow
		) {
			var znakiKonta = FKParGlob.DajZnakiSpecjalneKonta(okresO);
			var dsZnaczniki = new CasTagDataSet();
			CasTag.DajWszystkoDlaOkresu(okresO, dsZnaczniki.XSlZnacznikiCAS);
			var slownikZnacznikow = dsZnaczniki.XSlZnacznikiCAS.Cast<CasTagDataSet.XSlZnacznikiCASRow>().ToDictionary(r => r.ZnacznikCAS, r => r);
			var znacznikiKont = new DSXTPKZnacznikiCAS();
			XTPKZnacznikiCAS.DajZnacznikiKontDlaNrZnacznika(okresO, parametry.NrZnacznikaCIT, znacznikiKont.XTPKZnacznikiCAS);
			var znacznikKonta = znacznikiKont.XTPKZnacznikiCAS.Cast<DSXTPKZnacznikiCAS.XTPKZnacznikiCASRow>().ToDictionary(r => r.Konto, r => r);
			int maksymalnyPoziomZnacznika = slownikZnacznikow.Count > 0
									? slownikZnacznikow.Values.Max(r => r.PoziomZnaczCAS)
									: 0;
			//jeżeli znacznikow jest mniej niz kont problem jest na istotaniu kont bez znaczników
			int przesunieciePoziomu = maksymalnyPoziomZnacznika + 2; //+2 bo jest jeszcze zerowy poziom i poziom z kontami knsiegowymi
			var wezlyZnacznikow = new Dictionary<string, ZnacznikCitWezel>();
			var wszystkieWezly = new List<ZnacznikCitWezel>();
			mapaRodzicow = new Dictionary<KontaDoZestObrotySalda, KontaDoZestObrotySalda>();

			foreach (var konto in kontaKsiegowalne) {
				znacznikKonta.TryGetValue(konto.KontoTPK, out var znacznikKonta_);
				CasTagDataSet.XSlZnacznikiCASRow znacznikOstatniPoziom = null;
				if (znacznikKonta_ != null) {
					slownikZnacznikow.TryGetValue(znacznikKonta_.ZnacznikCAS, out znacznikOstatniPoziom);
				}
				// Only a tag marked as last level is used as the grouping key. An account with no
				// tag, or with a tag that is not last-level, goes under the KLUCZ_DO_UZUPELNIENIA
				// node.
				string znacznik = znacznikOstatniPoziom != null && znacznikOstatniPoziom.CzyOstatniPoziom
										? znacznikOstatniPoziom.ZnacznikCAS
										: KLUCZ_DO_UZUPELNIENIA;
				var wezel = PobierzLubUtworzWezelZnacznikaCit(znacznik, slownikZnacznikow, przesunieciePoziomu, wezlyZnacznikow, wszystkieWezly);
				konto.WyborKontoPrezentacjaDoWydrukow = konto.WyborKontoPrezentacja;
				// The presentation key is prefixed with the tag. Accounts then sort under their
				// tag node, and the unprefixed key is kept in WyborKontoPrezentacjaDoWydrukow for
				// printing.
				konto.WyborKontoPrezentacja = znacznik + znakiKonta.ZnakRozdzielajacy + konto.WyborKontoPrezentacja;
				// A bookable account sits one level below its tag node in the tree. The value is
				// compared against PoziomZnacznikaWDrzewie when the report filters by tag level.
				konto.PoziomWDrzewie = (short)(wezel.Poziom + 1);
				//pod konketycznym translatorem były konta technicznie nie mają salda i powstaje problem z jakim saldem wyliczać obrót i salda
				konto.DaneKonta = (XTPKOpisSkrot)konto.DaneKonta.Clone();
				konto.DaneKonta.JakieSaldo = znacznikKonta_ != null ? znacznikKonta_.JakieSaldo : "";
				// Only accounts under a real tag take the tag's balance side. Accounts in the "to
				// complete" group keep their own side, because that node's side is a fixed "WM".
				if(znacznik!= KLUCZ_DO_UZUPELNIENIA)
					konto.DaneKonta.StronaSalda = wezel.Wiersz.DaneKonta.StronaSalda;
				var wezelKonta = new ZnacznikCitWezel {
					Wiersz = konto,
					Rodzic = wezel,
					Poziom = wezel.Poziom + 1
				};
				wszystkieWezly.Add(wezelKonta);
				// mapaRodzicow gives the parent row used as the parent key for two-sided balances.
				// For CIT reports it replaces the parent from the chart of accounts.
				mapaRodzicow[konto] = wezel.Wiersz;
			}
			// Tag nodes get parents only here, after all nodes have been created through the
			// recursive lookup. Root tags (no Rodzic) stay out of the map and so get a null parent
			// key.
			foreach (var wezel in wezlyZnacznikow.Values) {
				if (wezel.Rodzic != null) {
					mapaRodzicow[wezel.Wiersz] = wezel.Rodzic.Wiersz;
				}
			}

			PropagujWartosciDoZnacznikowNadrzednychCit(wszystkieWezly);
			return UlozWezlyWgDrzewa(wszystkieWezly);
		}

		private KontaDoZestObrotySalda[] UlozWezlyWgDrzewa(List<ZnacznikCitWezel> wszystkieWezly) {
			var porownanie = new KontaDoZestObrotySaldaComparerWgKontoPrezentacjaOrdinal();
			var wezlyPoRodzicach = new Dictionary<ZnacznikCitWezel, List<ZnacznikCitWezel>>();
			var korzenieDrzewa = new List<ZnacznikCitWezel>();

			foreach (var wezel in wszystkieWezly) {
				if (wezel.Rodzic == null) {
					korzenieDrzewa.Add(wezel);
				} else {
					if (!wezlyPoRodzicach.TryGetValue(wezel.Rodzic, out var dzieci)) {
						dzieci = new List<ZnacznikCitWezel>();
						wezlyPoRodzicach.Add(wezel.Rodzic, dzieci);
					}
					dzieci.Add(wezel);
				}
			}

			// Roots and every child list are sorted by presentation key with an ordinal comparer.
			// The depth-first walk below then emits each tag followed by its subtree, in that
			// order.
			korzenieDrzewa.Sort((x, y) => porownanie.Compare(x.Wiersz, y.Wiersz));
			foreach (var dzieci in wezlyPoRodzicach.Values) {
				dzieci.Sort((x, y) => porownanie.Compare(x.Wiersz, y.Wiersz));
			}

			var posortowane = new List<KontaDoZestObrotySalda>(wszystkieWezly.Count);
			var stos = new Stack<ZnacznikCitWezel>();
			// Pushing in reverse means the first sorted root is popped first, which gives
			// pre-order output (parent, then children in sorted order).
			for (int i = korzenieDrzewa.Count - 1; i >= 0; i--) {
				stos.Push(korzenieDrzewa[i]);
			}

			while (stos.Count > 0) {
				var wezel = stos.Pop();
				posortowane.Add(wezel.Wiersz);
				if (wezlyPoRodzicach.TryGetValue(wezel, out var dzieci)) {
					for (int i = dzieci.Count - 1; i >= 0; i--) {
						stos.Push(dzieci[i]);
					}
				}
			}

			return posortowane.ToArray();
		}

		private ZnacznikCitWezel PobierzLubUtworzWezelZnacznikaCit(
			string znacznik,
			Dictionary<string, CasTagDataSet.XSlZnacznikiCASRow> slownikZnacznikow,
			int przesunieciePoziomu,
			Dictionary<string, ZnacznikCitWezel> wezlyZnacznikow,
			List<ZnacznikCitWezel> wszystkieWezly
		) {
			if (wezlyZnacznikow.TryGetValue(znacznik, out var istniejacyWezel)) {
				return istniejacyWezel;
			}

			slownikZnacznikow.TryGetValue(znacznik, out var slownikRow);
			// Tags not found in the dictionary, including KLUCZ_DO_UZUPELNIENIA, are placed at the
			// summary level 0.
			var poziom = slownikRow?.PoziomZnaczCAS ?? POZIOM_SUMY_CIT;
			string nazwa;
			string strona;
			bool ostatni;
			if (slownikRow != null) {
				nazwa = slownikRow.CzyOstatniPoziom ? slownikRow.NazwaOstPoziom : slownikRow.NazwaZnacznika;
				strona = slownikRow.StronaSalda;
				ostatni = slownikRow.CzyOstatniPoziom;
			} else {
				nazwa = "Konta bez znacznika CIT ostatniego poziomu";
				// The "to complete" group gets the two-sided "WM" side and counts as a last-level
				// tag, so it survives the last-level filter.
				strona = "WM";
				ostatni = true;
			}
			var wezel = new ZnacznikCitWezel {
				Poziom = poziom,
				Wiersz = new KontaDoZestObrotySalda {
					DaneKonta = new XTPKOpisSkrot {
						Konto = znacznik,
						NzKonta = nazwa,
						Ksiegowalny = false,
						StronaSalda = strona,
						JakieSaldo = "",
						Poziom = (short)(poziom - przesunieciePoziomu)
					},
					WyborKontoPrezentacja = znacznik,
					CzyZnacznikOstatniegoPoziomu = ostatni
				}
			};
			wezel.Wiersz.PoziomWDrzewie = (short)poziom;
			// Registering the node before recursing means the shared dictionary returns each tag
			// once, however many accounts or child tags reach it.
			wezlyZnacznikow.Add(znacznik, wezel);
			wszystkieWezly.Add(wezel);

			// Recursion climbs to the parent tag only above level POZIOM_SUMY_CIT, and only when
			// the parent differs from the tag itself. That stops the climb at a root or at a tag
			// that names itself as its own parent. A parent missing from the dictionary still gets
			// a node, with level 0 and the fixed "WM" side.
			if (slownikRow != null && slownikRow.PoziomZnaczCAS > POZIOM_SUMY_CIT &&
				!string.IsNullOrEmpty(slownikRow.ZnacznikCASParent) && slownikRow.ZnacznikCASParent != znacznik) {
				wezel.Rodzic = PobierzLubUtworzWezelZnacznikaCit(
					slownikRow.ZnacznikCASParent,
					slownikZnacznikow,
					przesunieciePoziomu,
					wezlyZnacznikow,
					wszystkieWezly);
			}

			return wezel;
		}

		private void PropagujWartosciDoZnacznikowNadrzednychCit(List<ZnacznikCitWezel> wszystkieWezly) {
			// Nodes are processed from the deepest level up, so a node's totals are complete
			// before they are added to its parent. Leaf account nodes have level equal to their
			// tag's level plus one, so they go first.
			var wezlyOdNajglebszych = wszystkieWezly.OrderByDescending(w => w.Poziom);
			foreach (var wezel in wezlyOdNajglebszych) {
				if (wezel.Rodzic != null) {
					var rodzic = wezel.Rodzic.Wiersz;
					//jak dziecko ma JS==D to rodzic też
					if (wezel.Wiersz.DaneKonta.JakieSaldo == "D") {
						rodzic.DaneKonta.JakieSaldo = "D";
					}

					foreach (var kwota in wezel.Wiersz.Kwoty) {
						var kwotaKonta = rodzic.Kwoty.FirstOrDefault(k => k.NrKolWiersza == kwota.NrKolWiersza);
						if (kwotaKonta == null) {
							kwotaKonta = new KwotyDoZestObrotySalda {
								NrKolWiersza = kwota.NrKolWiersza
							};
							rodzic.Kwoty.Add(kwotaKonta);
						}
						kwotaKonta.ObrotyWN += kwota.ObrotyWN;
						kwotaKonta.ObrotyMA += kwota.ObrotyMA;

						foreach (var kwotaWaluta in kwota.KwotyWaluta) {
							var kwotaWalutaKonta = kwotaKonta.KwotyWaluta.FirstOrDefault(kw => kw.SyWaluty == kwotaWaluta.SyWaluty);
							if (kwotaWalutaKonta == null) {
								kwotaWalutaKonta = new KwotyDoZestObrotySaldaWaluta {
									SyWaluty = kwotaWaluta.SyWaluty
								};
								kwotaKonta.KwotyWaluta.Add(kwotaWalutaKonta);
							}
							kwotaWalutaKonta.ObrotyWN += kwotaWaluta.ObrotyWN;
							kwotaWalutaKonta.ObrotyMA += kwotaWaluta.ObrotyMA;
							kwotaWalutaKonta.ObrotyWNWal += kwotaWaluta.ObrotyWNWal;
							kwotaWalutaKonta.ObrotyMAWal += kwotaWaluta.ObrotyMAWal;
						}
					}
				}
			}
		}
		/// <summary>
		/// Pokaż zestawienie obrotów i sald
		/// </summary>
		[InfraExecutable("NFK", "Plan kont - obroty i salda")]
		[InfraPerm("FK", "EW", "OBROTYSALDAKP")]
		public void PokazObrotyISalda() {
			if(!upr.CzyUprawniony("FK","EW","OBROTYSALDAKP")) {
				OknaDialogowe.BrakUprawnieniaDoFunkcji();
				return;
			}
			using(FrmObrotySalda frm=new FrmObrotySalda(upr,this,"FK-EWObroty-01",okres)) {
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Pokaż zestawienie obrotów i sald
		/// </summary>
		[InfraExecutable("NFK", "Plan kont - obroty i salda 02")]
		[InfraPerm("FK", "EW", "OBROTYSALDAKP")]
		public void PokazObrotyISaldaK02() {
			if(!upr.CzyUprawniony("FK","EW","OBROTYSALDAKP")) {
				OknaDialogowe.BrakUprawnieniaDoFunkcji();
				return;
			}
			using(FrmObrotySalda frm=new FrmObrotySalda(upr,this,"FK-EWObrotyK-02",okres)) {
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Pokaż zestawienie obrotów i sald
		/// </summary>
		[InfraExecutable("NFK", "Plan kont - obroty i salda 03")]
		[InfraPerm("FK", "EW", "OBROTYSALDAKP")]
		public void PokazObrotyISaldaKD03() {
			if(!upr.CzyUprawniony("FK","EW","OBROTYSALDAKP")) {
				OknaDialogowe.BrakUprawnieniaDoFunkcji();
				return;
			}
			using(FrmObrotySalda frm=new FrmObrotySalda(upr,this,"FK-EWObrotyKD-03",okres)) {
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Pokaż zestawienie obrotów i sald dla obiektow
		/// </summary>
		[InfraExecutable("NFK", "Plan kont - obroty i salda wg obiektów")]
		[InfraPerm("FK", "EW", "OBROTYSALDAKP")]
		public void PokazObrotyISaldaOB01() {
			if(!upr.CzyUprawniony("FK","EW","OBROTYSALDAKP")) {
				OknaDialogowe.BrakUprawnieniaDoFunkcji();
				return;
			}
			using(FrmObrotySaldaObiekty frm=new FrmObrotySaldaObiekty(upr,this,"FK-EWObrotyOB-01",okres)) {
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Pokaż przeglądanie obrotów
		/// </summary>
		[InfraExecutable("NFK", "Przeglądanie obrotów")]
		[InfraPerm("FK", "EW", "OBROTYSALDAKP")]
		public void PokazPrzegladanieObrotow() {
			if(!upr.CzyUprawniony("FK","EW","OBROTYSALDAKP")) {
				OknaDialogowe.BrakUprawnieniaDoFunkcji();
				return;
			}
			using(PrzegladanieObrotow.FrmPrzegladanieObrotow frm=new PrzegladanieObrotow.FrmPrzegladanieObrotow(upr,this,okres)) {
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Tłumaczy raporty ObrotySalda raport888.
		/// </summary>
		[InfraExecutable("NFK","Tłumaczenie raportów - obroty i salda konta - tłumacz")]
		[InfraPerm("FK", "EW", "OBROTYSALDATLUM")]
		public void PokazTlumaczenieRaportow() {
			if(!upr.CzyUprawniony("FK","EW","OBROTYSALDATLUM")) {
				OknaDialogowe.BrakUprawnieniaDoFunkcji();
				return;
			}
			using(var frm=new TlumaczWydruku.FrmTlumaczObrotyISalda(this,upr,okres)) {
				frm.ShowDialog();
			}
		}
		/// <summary>
		/// Wydruk na podstawie konfiguracji- tutaj ObrotewKont
		/// </summary>
		public void WydrukObortyISalda() {
			PokazObrotyISalda();
		}
		/// <summary>
		/// Wydruk obrotów i sald 02
		/// </summary>
		public void WydrukObortyISaldaK02() {
			PokazObrotyISaldaK02();
		}
		/// <summary>
		/// Wydruk obrotów i sald KD
		/// </summary>
		public void WydrukObortyISaldaKD03() {
			PokazObrotyISaldaKD03();
		}
		/// <summary>
		/// Wydruk obrotów i sald K-04
		/// </summary>
		public void WydrukObortyISaldaK04() {
			PokazPrzegladanieObrotow();
		}

		public void WydrukObortyISaldaCit01() {
			PokazObrotyISaldaCIT01();
		}

		/// <summary>
		/// Zapisz zestawienie do Excela
		/// </summary>
		/// <param name="nazwaPliku">nazwa pliku</param>
		/// <param name="parametry">parametry</param>
		/// <param name="dane">dane</param>
		/// <param name="prezentacjaDict">slownik prezentacji</param>
		public void ZapiszDoExcela(string nazwaPliku, ParametryRaportu parametry, IEnumerable<KontaDoZestObrotySalda> dane, Dictionary<string, PrezentacjaKonta> prezentacjaDict) {
			var excelObrotyISalda = new ExcelObrotySalda(upr, this, okres);
			excelObrotyISalda.ZapiszDoExcela(nazwaPliku, parametry, dane, prezentacjaDict);
		}

		/// <summary>
		/// Filtruj konta do rozwiniętych
		/// </summary>
		/// <param name="konta">konta do przefiltrowania</param>
		/// <param name="prezentacjaDict">prezentacja dict</param>
		/// <returns> konta rozwinięte</returns>
		public IEnumerable<KontaDoZestObrotySalda> FiltrujKontaDoRozwinietych(IEnumerable<KontaDoZestObrotySalda> konta, Dictionary<string, PrezentacjaKonta> prezentacjaDict) {
			KontaDoZestObrotySalda kontoZwiniete = null;
			foreach (var kontoTpk in konta) {
				//pominięcie kont podrzędnych konta zwiniętego
				if (kontoZwiniete != null && kontoZwiniete.DaneKonta.Poziom < kontoTpk.DaneKonta.Poziom && kontoTpk.KontoTPK.StartsWith(kontoZwiniete.KontoTPK)
					&& !prezentacjaDict[kontoZwiniete.WyborKontoPrezentacja].Rozwiniete.Value) {
					continue;
				}
				// Every presentation key must be in prezentacjaDict, otherwise the indexer throws.
				var prezentacja = prezentacjaDict[kontoTpk.WyborKontoPrezentacja];
				// Only an explicit false collapses a row. A missing Rozwiniete value counts as
				// expanded.
				if (prezentacja.Rozwiniete.HasValue && !prezentacja.Rozwiniete.Value) {
					kontoZwiniete = kontoTpk;
				} else {
					kontoZwiniete = null;
				}
				yield return kontoTpk;
			}
		}

		/// <summary>
		/// Nadanie nazw funkcji na podstawie wzorca prezentacji
		/// </summary>
		/// <param name="okresO">okres operacyjny</param>
		/// <param name="wzorzecPrezentacji">wzorzec prezentacji</param>
		/// <param name="wzorzecOperatora">zmienna nr 3, jeżeli true wzorzec jest opracwoany przez operatora</param>
		/// <param name="dt">DataTable do zapelnienia</param>
		public void DajFunkcjeDlaWzorcaPrezentacji(int okresO, string wzorzecPrezentacji, bool wzorzecOperatora, DSObrotySalda.FKObrotySaldaWzorceSzablonyDataTable dt) {
			// Shared templates are looked up with an empty login, and private ones with the
			// operator's login.
			string loginOperatora = wzorzecOperatora ? upr.Login : string.Empty;
			FKObrotySaldaWzorceSzablony.DajWszystkoOkresOWzorzec(okresO, wzorzecPrezentacji, loginOperatora, dt.DataSet);
		}

		/// <summary>
		/// Nadanie nazw funkcji do raportu
		/// </summary>
		/// <param name="dt">DataTable do zapelnienia</param>
		public void DajNazwyFunkcjiDoRaportu(DSObrotySalda.FKObrotySaldaFunkcjeDataTable dt) {
			FKObrotySaldaFunkcje.DajNazwyFunkcjiDoRaportu(dt);
		}

		public RodzajRaportuEnum DajRodzajWzorcaPrezentacji(string wzorzecPrezentacji, bool wzorzecOperatora) {
			string loginOperatora = wzorzecOperatora ? upr.Login : string.Empty;
			// Value throws when the template has no report type set.
			return RodzajRaportuEnumParser.Parse(FKObrotySaldaWzorce.DajObiekt(okres.okresO, loginOperatora, wzorzecPrezentacji).wzrObrSaldaRodzRap.Value.ToString());
		}

		/// <summary>
		/// Pobranie wzorca prezentacji
		/// </summary>
		/// <param name="okresO">okres operacyjny</param>
		/// <param name="wzorzec">wzorzec prezentacji</param>
		/// <param name="wzorzecOperatora">zmienna nr 3, jeżeli true wzorzec jest opracwoany przez operatora</param>
		/// <returns>wzorzec prezentacji</returns>
		public FKObrotySaldaWzorce DajWzorzecPrezentacji(int okresO, string wzorzec, bool wzorzecOperatora) {
			string loginOperatora = wzorzecOperatora ? upr.Login : string.Empty;
			return FKObrotySaldaWzorce.DajObiekt(okresO, loginOperatora, wzorzec);
		}

		/// <summary>
		/// Pobranie opisu do funkcji
		/// </summary>
		/// <param name="funkcja">funkcja, dla której ma być pobrany opis</param>
		/// <returns>kod funkcji + nazwa funkcji</returns>
		public KodOpis DajKodOpisFunkcji(string funkcja) {
			return FKWartDomyslneFun.DajKodOpis(okres.okresO, funkcja);
		}

		/// <summary>
		/// Pobranie opisu zespołu na podstawie pierwszej litery
		/// </summary>
		/// <param name="konto">konto syntetyczne</param>
		/// <returns>opis zespołu</returns>
		public string DajOpisZespolu(string konto) {
			string opis;
			// An empty account code throws IndexOutOfRangeException. An unknown first character
			// gives an empty description.
			switch (konto[0]) {
				case '0':
					opis = "Aktywa trwałe";
					break;
				case '1':
					opis = "Środki pieniężne, rachunki bankowe oraz inne krótkoterminowe aktywa finansowe";
					break;
				case '2':
					opis = "Rozrachunki i roszczenia";
					break;
				case '3':
					opis = "Materiały i towary";
					break;
				case '4':
					opis = "Koszty według rodzajów i ich rozliczenie";
					break;
				case '5':
					opis = "Koszty według typów działalności i ich rozliczanie";
					break;
				case '6':
					opis = "Produkty i rozliczenia międzyokresowe";
					break;
				case '7':
					opis = "Przychody i koszty związane z ich osiągnięciem";
					break;
				case '8':
					opis = "Kapitały (fundusze) własne, fundusze specjalne i wyniuk finansowy";
					break;
				case '9':
					opis = "Konta pozabilansowe";
					break;
				default:
					opis = "";
					break;
			}
			return opis;
		}

		/// <summary>
		/// Nalicz kwoty i salda do zestawienia obrotów i sald
		/// </summary>
		/// <param name="okresO"></param>
		/// <param name="parametry"></param>
		/// <returns></returns>
		public KontaDoZestObrotySalda[] NaliczKwotyZestObrotySalda(int okresO, ParametryRaportu parametry) {
			DSObrotySalda dsObrotySalda = new DSObrotySalda(); //zbiór danych raportu

			//otwarcie połączenia - jeżeli nie jest otwarte
			DostepBd dostep = upr.DajDostepBd();
			bool czyOtwarta = dostep.CzyOtwarta();
			if (!czyOtwarta) {
				dostep.OtworzPolaczenie();
			}
			try {
				//wybranie okresów do kolumn
				OkresRaportuEnum wzorzecOkresRaportu = OkresRaportuEnumParser.Parse(
					DajWzorzecPrezentacji(
						okresO,
						parametry.WzorzecPrezentacji,
						parametry.WzorzecPrezentacjiPrywatny
					).wzrObrSaldaJakOkres.Value
				);
				//tabela funkcji do kolumn, ta funkcja jest potrzebna w innych procedurach
				DajFunkcjeDlaWzorcaPrezentacji(
					okresO,
					parametry.WzorzecPrezentacji,
					parametry.WzorzecPrezentacjiPrywatny,
					dsObrotySalda.FKObrotySaldaWzorceSzablony
				);
				//w zależności od typu okresu do sumowania tabelki okresów dla kolumn
				KolumnyOkresy[] kolumnyOkresy = DajOkresyDlaKolumnZestawienia(okresO, parametry, wzorzecOkresRaportu, dsObrotySalda);

				//wybranie kont do zestawienia bez sald
				var konta = DajWykazKontDoZestawienia(okresO, parametry);
				//uszczuplenie wykazu kont do zestawienia na konta ksiegowalne
				var kontaKsiegowalne = konta.Where(k => k.DaneKonta.Ksiegowalny).ToArray();
				//niezbęde posortowanie aby klucze były w kolejności
				Array.Sort(kontaKsiegowalne, new KontaDoZestObrotySaldaComparerWgKonta());

				//obliczenie tabeli obrotów na podstawie definicją raportu i kont ksiegowalnych
				if (parametry.OkresRodzaj == OkresRodzajEnum.Miesiac) {
					NaliczenieObrotowDoZestawieniaOkresMc(okresO, parametry, kolumnyOkresy, kontaKsiegowalne);
					// Roll-up follows the presentation keys of the full list, so non-bookable rows
					// receive their children's totals.
					PropagujWartosciDoKontWyzszegoRzedu(konta, FKParGlob.DajZnakiSpecjalneKonta(okresO));
				} else if (parametry.OkresRodzaj == OkresRodzajEnum.Dzien) {
					NaliczenieObrotowDoZestawieniaOkresDz(okresO, parametry, kolumnyOkresy, kontaKsiegowalne);
					PropagujWartosciDoKontWyzszegoRzedu(konta, FKParGlob.DajZnakiSpecjalneKonta(okresO));
				}

				//wykonanie funkcji dla operacji na saldach
				//tutaj konta musza być Ksiegowalne
				WykonajNaliczenieFunkcji(okresO, konta, dsObrotySalda.FKObrotySaldaWzorceSzablony);
				return konta;
			} finally {
				//zamknięcie połączenia - jeżeli połączenie nie było otwarte przed zawołaniem tej funkcji
				if (!czyOtwarta) {
					dostep.ZamknijPolaczenie();
				}
			}
		}

		/// <summary>
		/// Nalicz Kwoty i salda do Zestawienia Obrotow Sald.
		/// </summary>
		/// <param name="okresO"></param>
		/// <param name="parametry"></param>
		/// <returns></returns>
		public KontaDoZestObrotySalda[] NaliczKwotyZestObrotySaldaObiekty(int okresO, ParametryRaportu parametry) {
			DSObrotySalda dsObrotySalda = new DSObrotySalda(); //zbiór danych raportu

			//otwarcie połączenia - jeżeli nie jest otwarte
			DostepBd dostep = upr.DajDostepBd();
			bool czyOtwarta = dostep.CzyOtwarta();
			if(!czyOtwarta) {
				dostep.OtworzPolaczenie();
			}
			try {
				//wybranie okresów do kolumn
				OkresRaportuEnum wzorzecOkresRaportu = OkresRaportuEnumParser.Parse(
						DajWzorzecPrezentacji(
								okresO,
								parametry.WzorzecPrezentacji,
								parametry.WzorzecPrezentacjiPrywatny
						).wzrObrSaldaJakOkres.Value
				);
				//tabela funkcji do kolumn, ta funkcja jest potrzebna w innych procedurach
				DajFunkcjeDlaWzorcaPrezentacji(
						okresO,
						parametry.WzorzecPrezentacji,
						parametry.WzorzecPrezentacjiPrywatny,
						dsObrotySalda.FKObrotySaldaWzorceSzablony
				);
				//w zależności od typu okresu do sumowania tabelki okresów dla kolumn
				KolumnyOkresy[] kolumnyOkresy=DajOkresyDlaKolumnZestawienia(okresO,parametry,wzorzecOkresRaportu,dsObrotySalda);

				//wybranie kont do zestawienia bez sald
				var konta=DajWykazKontDoZestawienia(okresO,parametry);
				//uszczuplenie wykazu kont do zestawienia na konta ksiegowalne
				var kontaKsiegowalne=konta.Where(k=>k.DaneKonta.Ksiegowalny).ToArray();
				//niezbęde posortowanie aby klucze były w kolejności
				Array.Sort(kontaKsiegowalne,new KontaDoZestObrotySaldaComparerWgKonta());

				//dopisanie do listy kont dodatkowe konta dla zestawienia
				konta=DopiszKontaObiektow(okresO,konta,parametry);

				//obliczenie tabeli obrotów na podstawie definicją raportu i kont ksiegowalnych
				if(parametry.OkresRodzaj==OkresRodzajEnum.Miesiac) {
					NaliczenieObrotowDoZestawieniaOkresMc(okresO,parametry,kolumnyOkresy,kontaKsiegowalne);
					PropagujWartosciDoKontWyzszegoRzedu(konta,FKParGlob.DajZnakiSpecjalneKonta(okresO));
				}
				else if(parametry.OkresRodzaj==OkresRodzajEnum.Dzien) {
					NaliczenieObrotowDoZestawieniaOkresDz(okresO,parametry,kolumnyOkresy,kontaKsiegowalne);
					PropagujWartosciDoKontWyzszegoRzedu(konta,FKParGlob.DajZnakiSpecjalneKonta(okresO));
				}

				//wykonanie funkcji dla operacji na saldach
				//tutaj konta musza być Ksiegowalne
				WykonajNaliczenieFunkcji(okresO,konta,dsObrotySalda.FKObrotySaldaWzorceSzablony);
				return konta;
			}
			finally {
				//zamknięcie połączenia - jeżeli połączenie nie było otwarte przed zawołaniem tej funkcji
				if(!czyOtwarta) {
					dostep.ZamknijPolaczenie();
				}
			}
		}

		/// <summary>
		/// Dopisz konta obiektów
		/// </summary>
		/// <param name="okresO">okres operacyjny</param>
		/// <param name="konta">konta wybrane do zestawienia</param>
		/// <param name="parametry">parametry raportu</param>
		/// <returns>konta oraz konta kotre mają trafić do zestawienia</returns>
		private KontaDoZestObrotySalda[] DopiszKontaObiektow(int okresO, KontaDoZestObrotySalda[] konta, ParametryRaportu parametry) {
			XInfra.ZnakiSpecjalneKonta znakiKonta = FKParGlob.DajZnakiSpecjalneKonta(okresO);
			GeneratorPK.DefinicjaPlanuKont defPlanKont = new GeneratorPK.DefinicjaPlanuKont(okresO, znakiKonta);
			string[] prefixyKontDoAnalizy = defPlanKont.DajPlanKontPoziomNieslownikowy()
				.Where(ks => ks.ListaSySlow != null && ks.ListaSySlow.Contains(parametry.SySlowObiektow))
				.Select(ks => ks.DaneKonta.Konto + znakiKonta.ZnakRozdzielajacy).ToArray();

			//wylistowanie kont pobranych do zestawienia w których jest wybrany obiekt, zawierają konta
			Dictionary<string, HashSet<string>> rootyObiektow = new Dictionary<string, HashSet<string>>();
			//mapa podstawowych nazw
			Dictionary<string, string> mapaPodstawowychNazw = new Dictionary<string, string>();
			KontaDoZestObrotySaldaComparerWgKonta porownywacz = new KontaDoZestObrotySaldaComparerWgKonta();
			KontaDoZestObrotySalda xtpKontoDosz = new KontaDoZestObrotySalda();
			xtpKontoDosz.DaneKonta = new XTPKOpisSkrot();
			List<KontaDoZestObrotySalda> listaKontZObiektamiOkontach = new List<KontaDoZestObrotySalda>();

			// The walk from the end collects rows in reverse. The final sort by presentation key
			// fixes the order.
			for (int i = konta.Length - 1; i >= 0; i--) {
				string dane = konta[i].KontoTPK;
				if (CzyKontoMaSlownik(dane, prefixyKontDoAnalizy, parametry.SySlowObiektow, defPlanKont)) {
					listaKontZObiektamiOkontach.Add(konta[i]);
					//znalezienie konta głównego dla tego konta
					string[] slownik = defPlanKont.DajSlownikiKontaNaWszystkichPoziomach(dane);
					int poziomSlownika = Array.IndexOf(slownik, parametry.SySlowObiektow);
					// The account segment at the index of the object dictionary is the object key
					// under which the row is grouped.
					string kontoGlowne = XTPKOpis.Split(dane, znakiKonta, false)[poziomSlownika];
					//dopisanie konta aktualnego, do konta prezentacji
					konta[i].WyborKontoPrezentacjaDoWydrukow = konta[i].WyborKontoPrezentacja;
					konta[i].WyborKontoPrezentacja = kontoGlowne + znakiKonta.ZnakRozdzielajacy + konta[i].WyborKontoPrezentacja;
					//dopisanie na mapę podstawowych nazw jeżeli to jest konto podstawowe
					if (poziomSlownika == slownik.Length - 1) {
						mapaPodstawowychNazw[kontoGlowne] = konta[i].DaneKonta.NzKonta;
					}
					string kontoDoRootow = XTPKOpis.DajKontoNadrzedne(dane, znakiKonta);
					// Parent accounts are recorded only when the direct parent itself lies outside
					// the analysed dictionary range. Those parents become summary rows per object.
					if (kontoDoRootow != null && !CzyKontoMaSlownik(kontoDoRootow, prefixyKontDoAnalizy, parametry.SySlowObiektow, defPlanKont)) {
						//jeżeli jest z poza wybranego zakresu kont to trzeba dopisać tylko ten root
						while (kontoDoRootow != null) {
							if (!rootyObiektow.TryGetValue(kontoDoRootow, out HashSet<string> wartosciRoota)) {
								wartosciRoota = new HashSet<string>();
								rootyObiektow.Add(kontoDoRootow, wartosciRoota);
							}
							// The loop stops when the object is already registered for an
							// ancestor. The path from there up to the root has then been recorded
							// before.
							if (!wartosciRoota.Add(kontoGlowne)) {
								break; //jeżeli przypisanie nie powiodło się to znaczy, że jest poza zakresem kont, dlatego trzeba zakończyć pętle gdyż cała ścieżka do korzenia została już dodana
							}
							kontoDoRootow = XTPKOpis.DajKontoNadrzedne(kontoDoRootow, znakiKonta);
						}
					}
				}
			}
			//przygotowanie konta głowne
			List<KontaDoZestObrotySalda> wykazKontdoDodania = new List<KontaDoZestObrotySalda>();
			HashSet<string> rootyOdwiedzone = new HashSet<string>();
			//dopisanie roota i kont z nim związanych
			foreach (string kontoGlowneDlaObiektow in rootyObiektow.Keys) {
				HashSet<string> kontaPodstawowe = rootyObiektow[kontoGlowneDlaObiektow];
				xtpKontoDosz.DaneKonta.Konto = kontoGlowneDlaObiektow;
				// Every root must exist in konta, which is ordered by account. A missing one gives
				// a negative index and fails.
				int indexKontaDoRoot = Array.BinarySearch(konta, xtpKontoDosz, porownywacz);
				KontaDoZestObrotySalda kontoDoRoota = konta[indexKontaDoRoot];
				listaKontZObiektamiOkontach.Add(kontoDoRoota);
				//dopisanie obrotów dla konta root ma być takie samo jak jego podstawowych kont
				int indeksKontoPodstawowe = 0;
				foreach (string kontoPodstawowe in kontaPodstawowe) {
					// The first object reuses the existing row, re-keyed under that object. Each
					// further object gets a new row that shares the same DaneKonta but has no
					// amounts of its own.
					if (indeksKontoPodstawowe == 0) {
						kontoDoRoota.WyborKontoPrezentacjaDoWydrukow = kontoDoRoota.WyborKontoPrezentacja;
						kontoDoRoota.WyborKontoPrezentacja = kontoPodstawowe + znakiKonta.ZnakRozdzielajacy + konta[indexKontaDoRoot].WyborKontoPrezentacja;
					} else {
						KontaDoZestObrotySalda konto;
						konto = new KontaDoZestObrotySalda();
						konto.DaneKonta = kontoDoRoota.DaneKonta;
						konto.WyborKontoPrezentacjaDoWydrukow = kontoGlowneDlaObiektow;
						konto.WyborKontoPrezentacja = kontoPodstawowe + znakiKonta.ZnakRozdzielajacy + kontoGlowneDlaObiektow;
						wykazKontdoDodania.Add(konto);
					}
					// One header row per object is added, with level -1 so filters treat it as
					// technical and the "WM" side.
					if (rootyOdwiedzone.Add(kontoPodstawowe)) {
						KontaDoZestObrotySalda kontoPodstawowe_;
						kontoPodstawowe_ = new KontaDoZestObrotySalda();
						string nzKonta = null;
						mapaPodstawowychNazw.TryGetValue(kontoPodstawowe, out nzKonta);
						kontoPodstawowe_.DaneKonta = new XTPKOpisSkrot { Konto = kontoPodstawowe, Poziom = -1, NzKonta = nzKonta,StronaSalda="WM" };
						kontoPodstawowe_.WyborKontoPrezentacja = kontoPodstawowe;
						wykazKontdoDodania.Add(kontoPodstawowe_);
					}
					indeksKontoPodstawowe++;
				}
			}
			//dodanie kont
			KontaDoZestObrotySalda[] kontaZestawianie;
			if (wykazKontdoDodania.Count > 0) {
				//zmergowanie kont zawierających obiekty z syntetyką
				kontaZestawianie = new KontaDoZestObrotySalda[listaKontZObiektamiOkontach.Count + wykazKontdoDodania.Count];
				listaKontZObiektamiOkontach.CopyTo(kontaZestawianie);
				wykazKontdoDodania.CopyTo(kontaZestawianie, listaKontZObiektamiOkontach.Count);
				// Rows are sorted by presentation key so that each object header precedes its
				// accounts.
				Array.Sort(kontaZestawianie, new KontaDoZestObrotySaldaComparerWgKontoPrezentacja());
			} else {
				kontaZestawianie = listaKontZObiektamiOkontach.ToArray();
				//sortowanie do wydruku
				Array.Sort(kontaZestawianie, new KontaDoZestObrotySaldaComparerWgKontoPrezentacja());
			}
			return kontaZestawianie;
		}

		/// <summary>
		/// Sprawdzenie czy konto zawiera dany słownik
		/// </summary>
		/// <param name="konto">konto</param>
		/// <param name="prefixyKontDoAnalizy">tabela prefixow</param>
		/// <param name="slownik">słownik</param>
		/// <param name="defPlanKont">definicja planu kont</param>
		/// <returns>true jeżeli prefixy kont maja słownik w sobie</returns>
		private bool CzyKontoMaSlownik(string konto, string[] prefixyKontDoAnalizy, string slownik, DefinicjaPlanuKont defPlanKont) {
			bool czyZawiera = false;
			if (prefixyKontDoAnalizy.Any(p => konto.StartsWith(p)) && Array.IndexOf(defPlanKont.DajSlownikiKontaNaWszystkichPoziomach(konto), slownik) >= 0) {
				czyZawiera = true;
			}
			return czyZawiera;
		}

		/// <summary>
		/// Nalicz kwoty i salda do zestawienia obrotów i sald
		/// </summary>
		/// <param name="okresO"></param>
		/// <param name="parametry"></param>
		/// <param name="dsDekrety">dekrety użyte do naliczania</param>
		/// <returns></returns>
		public KontaDoZestObrotySalda[] NaliczKwotyZestObrotySalda(int okresO, ParametryRaportu parametry,DSFKDekrety dsDekrety) {
			DSObrotySalda dsObrotySalda = new DSObrotySalda(); //zbiór danych raportu

			//otwarcie połączenia - jeżeli nie jest otwarte
			DostepBd dostep = upr.DajDostepBd();
			bool czyOtwarta = dostep.CzyOtwarta();
			if (!czyOtwarta) {
				dostep.OtworzPolaczenie();
			}
			try {
				CntrlOkresySprawozdawcze cntrlOkresySprawozdawcze = new CntrlOkresySprawozdawcze(upr, okres);
				//wybranie okresów do kolumn
				OkresRaportuEnum wzorzecOkresRaportu = OkresRaportuEnumParser.Parse(
					DajWzorzecPrezentacji(
						okresO,
						parametry.WzorzecPrezentacji,
						parametry.WzorzecPrezentacjiPrywatny
					).wzrObrSaldaJakOkres.Value
				);
				//tabela funkcji do kolumn, ta funkcja jest potrzebna w innych procedurach
				DajFunkcjeDlaWzorcaPrezentacji(
					okresO,
					parametry.WzorzecPrezentacji,
					parametry.WzorzecPrezentacjiPrywatny,
					dsObrotySalda.FKObrotySaldaWzorceSzablony
				);
				//w zależności od typu okresu do sumowania tabelki okresów dla kolumn
				KolumnyOkresy[] kolumnyOkresy = DajOkresyDlaKolumnZestawienia(okresO, parametry, wzorzecOkresRaportu, dsObrotySalda);

				//wybranie kont do zestawienia bez sald
				var konta = DajWykazKontDoZestawienia(okresO, parametry);
				//uszczuplenie wykazu kont do zestawienia na konta ksiegowalne
				var kontaKsiegowalne = konta.Where(k => k.DaneKonta.Ksiegowalny).ToArray();
				//niezbęde posortowanie aby klucze były w kolejności
				Array.Sort(kontaKsiegowalne, new KontaDoZestObrotySaldaComparerWgKonta());

				// Monthly columns are grouped by month, and date-range columns by range. Each
				// group filters the decrees once and adds them to all of its columns.
				var kolumnyOkresyMc = kolumnyOkresy
					.GroupBy(kolOkres => new { CzyNaliczacMc = kolOkres.CzyNaliczacMc, RokMiesiac = kolOkres.CzyNaliczacMc ? (RokMiesiac?)kolOkres.RokMiesiac : null, Okres = kolOkres.CzyNaliczacMc ? null : kolOkres.PrzedzialCzasu })
					.Select(grupa => new { grupa.Key.CzyNaliczacMc, grupa.Key.RokMiesiac, Okres = grupa.Key.Okres, Kolumny = grupa.Select(gko => gko.NrKol).OrderBy(k => k).ToArray() });

				DSFKDowNag dsDowNagAgregat = new DSFKDowNag();
				// Document headers are loaded only when some column uses a date range, because
				// only those need the document date.
				if (kolumnyOkresyMc.Any(o => !o.CzyNaliczacMc)) {
					FKDowNag.DajWszystkoOkresO(dsDowNagAgregat, okres.okresO);
				}
				foreach (var okresKolOkresy in kolumnyOkresyMc) {
					DSFKDekrety dsDekretyWOkresie = new DSFKDekrety();
					foreach (DSFKDekrety.FKDekrety_KwotyRow dekretWOkresieIKolumnie in dsDekrety.FKDekrety_Kwoty) {
						if (okresKolOkresy.CzyNaliczacMc) {
							if (dekretWOkresieIKolumnie.Rok == okresKolOkresy.RokMiesiac.Value.Rok && dekretWOkresieIKolumnie.Mies == okresKolOkresy.RokMiesiac.Value.Miesiac) {
								dsDekretyWOkresie.FKDekrety_Kwoty.ImportRow(dekretWOkresieIKolumnie);
							}
						} else {
							// Rows with month 0 are skipped in date-range columns. Month 0 covers
							// the whole year's documents and would count them a second time.
							if(dekretWOkresieIKolumnie.Mies != 0) {//skip dowodow bo jako okres uzywany jest miesiac 0 - wedlug niego pobierane sa wszystkie dowody z danego roku
								DSFKDowNag.FKDowNagRow fkDowNag = dsDowNagAgregat.FKDowNag.FindByOkresORokMiesDowodNr(dekretWOkresieIKolumnie.OkresO,
																													dekretWOkresieIKolumnie.Rok,
																													dekretWOkresieIKolumnie.Mies,
																													dekretWOkresieIKolumnie.DowodNr);
								// A decree counts in a date range by its document's preparation
								// date, found through the header key.
								if(okresKolOkresy.Okres.Zawiera(fkDowNag.DowodDtSporzadzenia)) {
									dsDekretyWOkresie.FKDekrety_Kwoty.ImportRow(dekretWOkresieIKolumnie);
								}
							}
						}
					}
					// Filtered decrees are booked through SumujDekretyDoKontWOkresie, which
					// ignores each decree's own period.
					SumujDekretyDoKontWOkresie(kontaKsiegowalne, okresKolOkresy.Kolumny, dsDekretyWOkresie.FKDekrety_Kwoty.ToArray());
				}
				PropagujWartosciDoKontWyzszegoRzedu(konta, FKParGlob.DajZnakiSpecjalneKonta(okresO));

				//wykonanie funkcji dla operacji na saldach
				WykonajNaliczenieFunkcji(okresO, konta, dsObrotySalda.FKObrotySaldaWzorceSzablony);
				return konta;
			} finally {
				//zamknięcie połączenia - jeżeli połączenie nie było otwarte przed zawołaniem tej funkcji
				if (!czyOtwarta) {
					dostep.ZamknijPolaczenie();
				}
			}
		}
		/// <summary>
		/// Pobranie wykazu kont do zestawienia
		/// </summary>
		/// <param name="okresO">okres operacyjny</param>
		/// <param name="parametry">parametry raportu</param>
		/// <returns>lista kontoTPKRozszerzona</returns>
		public KontaDoZestObrotySalda[] DajWykazKontDoZestawienia(int okresO, ParametryRaportu parametry) {
			KontaDoZestObrotySalda[] konta;
			//w wyborze kont zostaje tylko syntetyka, syntetyka zostaje z wykazu wszystkich kont
			var wszystkieKonta = DajXTPKOpisWszystkoSkrotStatusNieMinusJedenZCache(okresO);
			// Without an account selection every account from the cache is listed. These rows
			// share their DaneKonta objects with the cache.
			if(!CzyWyborKont(parametry)) {
				konta = new KontaDoZestObrotySalda[wszystkieKonta.Length];
                for (int indexKonta = 0; indexKonta < wszystkieKonta.Length; indexKonta++) {
                    var konto = wszystkieKonta[indexKonta];
                    konta[indexKonta] = new KontaDoZestObrotySalda {
						DaneKonta = konto,
						WskCzyRozwDef = false,
						WskDopPoziomu = false,
						WyborKontoPrezentacja = konto.Konto
					};
				}
			} else {
				//wybranie kont do zestawienia bez sald
				DSWybKont dsKontoDoWyboru = new DSWybKont();
				CntrlZarzadzanieRaportami cntrlWyborKont = new CntrlZarzadzanieRaportami(upr, okres);
				if(parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji) {
					// A private definition is looked up by operator login, a shared one with null.
					cntrlWyborKont.DajKontaWgDefinicji(okresO, parametry.WyborKontSymbol, parametry.WyborKontSymbolPrywatny ? upr.Login : null, "Poziom", dsKontoDoWyboru.FKWyborKontRozwiniecie);
				} else {
					cntrlWyborKont.DajKontaWgDefinicji(okresO, parametry.WyborKontWprowadzanyDefinicja, "Poziom", dsKontoDoWyboru.FKWyborKontRozwiniecie);
				}
				var konta_ = new List<KontaDoZestObrotySalda>();
				var znakiKontaLazy = new Lazy<ZnakiSpecjalneKonta>(() => FKParGlob.DajZnakiSpecjalneKonta(okresO));
				for (int i = 0; i < dsKontoDoWyboru.FKWyborKontRozwiniecie.Count; i++) {
					var rozwinKonto = dsKontoDoWyboru.FKWyborKontRozwiniecie[i];
					XTPKOpisSkrot dane = null;
					//weryfikacja czy konto nie jest dodane syntetyka i rozwiniete
					if (!rozwinKonto.KontoPrezentacja.Contains('$') || rozwinKonto.Ksiegowalny || konta_.Count <= 0 || konta_[konta_.Count - 1].WyborKontoPrezentacja != rozwinKonto.KontoPrezentacja) {
						// Only real account codes are looked up in the plan. A code containing '$'
						// is a virtual account built here, taking balance side, type and kind from
						// its synthetic account.
						if (!rozwinKonto.KontoTPK.Contains('$')) {
							// Array.BinarySearch assumes the cached array is ordered in the way
							// XTPKOpisSkrot compares. An account code that is not found gives a
							// negative index, and using it as an index throws.
							int indexKonta = Array.BinarySearch(wszystkieKonta, new XTPKOpisSkrot { Konto = rozwinKonto.KontoTPK });
							dane = wszystkieKonta[indexKonta];
						} else {
							dane = new XTPKOpisSkrot();
							dane.Konto = rozwinKonto.KontoTPK;
							dane.Ksiegowalny = false;
							dane.Poziom = rozwinKonto.Poziom;
							string kontoSyntetyka = XTPKOpis.DajSyntetyke(rozwinKonto.KontoTPK, znakiKontaLazy.Value);
							int indexKontoSyntetyka = Array.BinarySearch(wszystkieKonta, new XTPKOpisSkrot { Konto = kontoSyntetyka });
							XTPKOpisSkrot kontoSyntetykaBaza = wszystkieKonta[indexKontoSyntetyka];
							dane.JakieSaldo = kontoSyntetykaBaza.JakieSaldo;
							dane.StronaSalda = kontoSyntetykaBaza.StronaSalda;
							dane.RdKonta = kontoSyntetykaBaza.RdKonta;
							dane.TpKonta = kontoSyntetykaBaza.TpKonta;
							if (!rozwinKonto.Dopisane) {
								dane.NzKonta = rozwinKonto.NzKonta;
							} else {
								//musi być wybrane konto podstawowe zatem trzeba znaleźć nazwa tego konta podstawowego
								XTPKOpisSkrot kontoPodstawoweBaz;
								string kontoPodstawowe = XTPKOpis.DajKontoNadrzedne(rozwinKonto.KontoPrezentacja, znakiKontaLazy.Value);
								// Virtual levels are skipped upward until a real account is
								// reached, whose name labels the added row.
								while (kontoPodstawowe.Contains('$')) {
									//nie może być konta wirtualnego
									kontoPodstawowe = XTPKOpis.DajKontoNadrzedne(kontoPodstawowe, znakiKontaLazy.Value);
								}
								if (kontoPodstawowe == kontoSyntetyka) {
									kontoPodstawoweBaz = kontoSyntetykaBaza;
								} else {
									int indexKontoPodstawowe = Array.BinarySearch(wszystkieKonta, new XTPKOpisSkrot { Konto = kontoPodstawowe });
									kontoPodstawoweBaz = wszystkieKonta[indexKontoPodstawowe];
								}
								dane.NzKonta = kontoPodstawoweBaz.NzKonta;
							}
							dane.Walutowe = false;
							// Rows after i that extend the same presentation key belong to this
							// virtual row. The scan stops at the first row outside that prefix,
							// and marks the row as currency when any real child is a currency
							// account.
							for (int k = i + 1; k < dsKontoDoWyboru.FKWyborKontRozwiniecie.Count; k++) {
								//zawużenie zakresu do określnego konta, gdyż są ułożone w kolejności i kontie $potrzebnym trzeba znaleźć wszystkie walutowe konto
								var rozwinKonto_ = dsKontoDoWyboru.FKWyborKontRozwiniecie[k]; ;
								if (!rozwinKonto_.KontoPrezentacja.StartsWith(rozwinKonto.KontoPrezentacja)) {
									break;
								}
								if (!rozwinKonto_.KontoTPK.Contains('$')) {
									int indexKonta_ = Array.BinarySearch(wszystkieKonta, new XTPKOpisSkrot { Konto = rozwinKonto_.KontoTPK });
									if (wszystkieKonta[indexKonta_].Walutowe) {
										dane.Walutowe = true;
										break;
									}
								}
							}
						}
						konta_.Add(new KontaDoZestObrotySalda {
							DaneKonta = dane,
							WskCzyRozwDef = !rozwinKonto.ZDefinicji,
							WskDopPoziomu = rozwinKonto.Dopisane,
							WyborKontoPrezentacja = rozwinKonto.KontoPrezentacja
						});
					}
				}
				konta = konta_.ToArray();
			}

			return konta;
		}

		/// <summary>
		/// Pobranie okresów dla kolumnZestawienia
		/// </summary>
		/// <param name="okresO">okres operacyjny</param>
		/// <param name="parametry">parametry raportu</param>
		/// <param name="wzorzecOkresRaportu">typ okresu dla wzorca prezentacji</param>
		/// <param name="ds">zbiór danych raportu</param>
		/// <returns>tabela wartości</returns>
		public KolumnyOkresy[] DajOkresyDlaKolumnZestawienia(int okresO, ParametryRaportu parametry, OkresRaportuEnum wzorzecOkresRaportu, DSObrotySalda ds) {
			KolumnyOkresy[] kolumnyOkresy = null;
			//w zależności od typu okresu do sumowania tabelki okresów dla kolumn
			if (wzorzecOkresRaportu == OkresRaportuEnum.DlaRaportu) {
				if (parametry.OkresRodzaj == OkresRodzajEnum.Miesiac) {
					kolumnyOkresy = DajOkresyDlaKolumnZestawieniaOkresRMc(okresO, parametry, ds);
				} else {
					kolumnyOkresy = DajOkresyDlaKolumnZestawieniaOkresRDz(okresO, parametry, ds);
				}
			} else {
				if (parametry.OkresRodzaj == OkresRodzajEnum.Miesiac) {
					kolumnyOkresy = DajOkresyDlaKolumnZestawieniaOkresKMc(okresO, parametry, ds);
				} else {
					kolumnyOkresy = DajOkresyDlaKolumnZestawieniaOkresKDz(okresO, parametry, ds);
				}
			}

			return kolumnyOkresy;
		}

		/// <summary>
		/// Filtrowanie danych na podstawie parametrów
		/// </summary>
		/// <param name="parametry">parametry wadeł</param>
		/// <param name="dane">wiersze danych</param>
		/// <returns>refined objt</returns>
		public KontaDoZestObrotySalda[] FiltrujDaneDoZostawienia(int okresO, ParametryRaportu parametry, KontaDoZestObrotySalda[] dane) {
			IEnumerable<KontaDoZestObrotySalda> przefiltrowane = PrzefiltrujBezZerowychKont(okresO, parametry, dane);
			// In a CIT report, level filters act on tree levels, not plan levels. "Only from
			// level" keeps tag rows only, either last-level tags or tags at the chosen tree depth.
			if (parametry.CzyObrotowkaCit) {
				if (parametry.PoziomZnacznikaRodzaj == PoziomZnacznikaEnum.ZnacznikiTylkoZPoziomu) {
					if (parametry.CzyPoziomZnacznikaOstatni) {
						przefiltrowane = przefiltrowane.Where(k => !k.DaneKonta.Ksiegowalny
							&& k.CzyZnacznikOstatniegoPoziomu);
					} else {
						przefiltrowane = przefiltrowane.Where(k => !k.DaneKonta.Ksiegowalny
							&& k.PoziomWDrzewie == parametry.PoziomZnacznikaWDrzewie);
					}
				} else {
					// When filtering up to a level with the last-level option set, no level filter
					// is applied.
					if (!parametry.CzyPoziomZnacznikaOstatni) {
						przefiltrowane = przefiltrowane.Where(k => k.PoziomWDrzewie <= parametry.PoziomZnacznikaWDrzewie);
					}
				}
			} else {
				switch (parametry.PoziomKontRodzaj) {
					case PoziomKontEnum.KontaDoPoziomu: {
						przefiltrowane = przefiltrowane.Where(k => k.DaneKonta.Poziom <= parametry.PoziomKontPoziom);
						break;
					}
					case PoziomKontEnum.KontaTylkoZPoziomu: {
						// Level 99 stands for "bookable accounts only", whatever their depth.
						if (parametry.PoziomKontPoziom == 99) {
							przefiltrowane = przefiltrowane.Where(k => k.DaneKonta.Ksiegowalny);
						} else {
							przefiltrowane = przefiltrowane.Where(k => k.DaneKonta.Poziom == parametry.PoziomKontPoziom);
						}
						break;
					}
				}
			}
			//Filtrowanie kont na podstawie rodzaju
			if (!parametry.RodzajKont.Contains(RodzajKontEnum.Wszystkie)) {
				przefiltrowane = przefiltrowane.Where(k => {
							//dane poziom mniejszy niż 0 to jest konto techniczne, które nie należy nigdzie, a potrzebne podczas obliczeń sald i obrotów
							if (k.DaneKonta.Poziom < 0)
								return true;

							var kontoTpk = k.KontoTPK;
							var koResTyp = k.DaneKonta.TpKonta;
							var koResRod = k.DaneKonta.RdKonta;
							//(konto.KontoTPK[0] == '0' || konto.KontoTPK[0] == '1' || konto.KontoTPK[0] == '2' || konto.KontoTPK[0] == '8')) //wykaz kont: I, II, III, IX
							if (parametry.RodzajKont.Contains(RodzajKontEnum.Bilansowe)
								&& koResTyp == "B")
								return true;
							//(konto.KontoTPK[0] == '4' && konto.KoResRod.WynikTyp == "W-")) //wykaz kont: XI
							else if (parametry.RodzajKont.Contains(RodzajKontEnum.WynikoweKosztZespol4)
								&& kontoTpk.StartsWith("4")
								&& koResRod == "W-")
								return true;
							//(konto.KontoTPK[0] == '5' && konto.KoResRod.WynikTyp == "W-")) //wykaz kont: XII
							else if (parametry.RodzajKont.Contains(RodzajKontEnum.WynikoweKosztZespol5)
								&& kontoTpk.StartsWith("5")
								&& koResRod == "W-")
								return true;
							//(konto.KontoTPK[0] == '7' && konto.KoResRod.WynikTyp == "W-")
							else if (parametry.RodzajKont.Contains(RodzajKontEnum.WynikoweKosztZespol7)
								&& kontoTpk.StartsWith("7")
								&& koResRod == "W-")
								return true;
							else if (parametry.RodzajKont.Contains(RodzajKontEnum.WynikowePrzychod)
								&& kontoTpk.StartsWith("7")
								&& koResRod == "W+")
								return true;
							//(konto.KoPoBil == "P")) //wykaz kont: pozabilansowe
							else if (parametry.RodzajKont.Contains(RodzajKontEnum.Pozabilansowe)
								&& koResTyp == "P")
								return true;
							//(konto.KoPoBil == "T")) //wykaz kont: techniczne bilansowe
							else if (parametry.RodzajKont.Contains(RodzajKontEnum.TechniczneBilansowe)
								&& koResTyp == "T")
								return true;
							return false;
						});
			}

			//filtrowanie na podstawie rozrachunkowych
			switch (parametry.Rozrachunkowe) {
				case RozrachunkoweEnum.NiezdefiniowanyWybor:
					break;
				case RozrachunkoweEnum.WszystkieRozrachunkowe:
					// Virtual '$' rows and negative-level rows always pass the settlement and
					// register-object filters, so the structure of the report stays intact.
					przefiltrowane = przefiltrowane.Where(k => k.DaneKonta.Poziom < 0 || k.WyborKontoPrezentacja.Contains('$') || k.DaneKonta.Rozrachunkowe);
					break;
				case RozrachunkoweEnum.RozrachunkoweDlaObiektuEwid:
					przefiltrowane = przefiltrowane.Where(k => k.DaneKonta.Poziom < 0 || k.WyborKontoPrezentacja.Contains('$') || (k.DaneKonta.Rozrachunkowe && k.DaneKonta.SySlow == parametry.RozrachunkoweObiekt));
					break;
			}
			//filtrowanie na podstawie obiektów ewidencyjnych
			switch (parametry.ObiektyEwidencyjne) {
				case ObiektyEwidencyjneEnum.Wszystkie:
					break;
				case ObiektyEwidencyjneEnum.BezWybranychObiektow:
					przefiltrowane = przefiltrowane.Where(k => k.DaneKonta.Poziom < 0 || k.WyborKontoPrezentacja.Contains('$') || !(parametry.ObiektyEwidencyjneSymbole.Contains(k.DaneKonta.SySlow)));
					break;
				case ObiektyEwidencyjneEnum.TylkoWybraneObiekty:
					przefiltrowane = przefiltrowane.Where(k => k.DaneKonta.Poziom < 0 || k.WyborKontoPrezentacja.Contains('$') || parametry.ObiektyEwidencyjneSymbole.Contains(k.DaneKonta.SySlow));
					break;
			}
			//filtrowanie konta na podstawie rodzaju waluty
			switch (parametry.Waluta) {
				case WalutaEnum.Wszystkie:
					//brak filtrowania
					break;
				case WalutaEnum.TylkoKontaWalutowe:
					przefiltrowane = przefiltrowane.Where(k => k.DaneKonta.Poziom < 0 || k.DaneKonta.Walutowe);
					break;
				case WalutaEnum.TylkoKontaWalutoweWWalucie:
					// The currency filter looks at amounts actually present in that currency, not
					// only at the currency flag.
					przefiltrowane = przefiltrowane.Where(k => k.DaneKonta.Poziom < 0 || (k.DaneKonta.Walutowe && k.Kwoty.SelectMany(kwota => kwota.KwotyWaluta).Any(kotaWal => kotaWal.SyWaluty == parametry.WalutaSymbol)));
					break;
				// PLN and PLNIInne do not narrow the list here.
				case WalutaEnum.PLN:
					break;
				case WalutaEnum.PLNIInne:
					break;
			}

			return przefiltrowane.ToArray();
		}

		/// <summary>
		/// Agregowanie danych dla danych wyjsciowych
		/// </summary>
		/// <param name="parametry">parametry filtrowania</param>
		/// <param name="dane">wiersze danych</param>
		/// <param name="przeliczSalda">przelicza salda do konta agregującego - domyślnie false</param>
		/// <returns>refined objt</returns>
		public KontaDoZestObrotySalda[] AgregujDaneDoZestawieniaWgKont(ParametryRaportu parametry, KontaDoZestObrotySalda[] dane, bool przeliczSalda = false) {
			List<KontaDoZestObrotySalda> agregaty = new List<KontaDoZestObrotySalda>();
			List<KontaDoZestObrotySalda> kontaAgregowane = new List<KontaDoZestObrotySalda>();
			KontaDoZestObrotySalda agregat = null;

			for (int i = 0; i < dane.Length; i++) {
				var konto = dane[i];
				// Only neighbouring rows with an equal presentation key are merged into the first
				// one. The input must be ordered by that key, or duplicates stay as separate rows.
				// Merged rows are mutated in place and are not returned.
				if (agregat == null || agregat.WyborKontoPrezentacja != konto.WyborKontoPrezentacja) {
					agregat = konto;
					agregaty.Add(agregat);
				} else {
					AgregujKonta(agregat, konto);
					if (kontaAgregowane.Count == 0 || kontaAgregowane[kontaAgregowane.Count - 1] != agregat) {
						kontaAgregowane.Add(agregat);
					}
				}
			}
			// Balances are recomputed only for rows that actually absorbed other rows, using the
			// template from the parameters.
			if (przeliczSalda && kontaAgregowane.Count > 0) {
				WykonajNaliczenieFunkcji(parametry, kontaAgregowane.ToArray());
			}
			return agregaty.ToArray();
		}

		/// <summary>
		/// Pobranie danych do okna tłumacza funkcji
		/// </summary>
		/// <param name="symbolFunkcji">symbol funkcji</param>
		/// <param name="syJezyka">symbol języka</param>
		/// <returns></returns>
		public FKObrotySaldaFunkcjeJez DajTlumaczenieFunkcji(string symbolFunkcji, string syJezyka) {
			return FKObrotySaldaFunkcjeJez.DajObiekt(symbolFunkcji, syJezyka);
		}

		/// <summary>
		/// Pobierz tłumaczenia funkcji ObrotySalda w jezyku
		/// </summary>
		/// <param name="syJezyka">symbol języka</param>
		/// <param name="dsTlum">zbiór tłumaczenia</param>
		public void DajFunkcjeDoTlumaczeniaWJezyku(string syJezyka, TlumaczWydruku.DSFKObrSaldaTlum dsTlum) {
			// The table is cleared first, so repeated loads for another language do not mix rows.
			dsTlum.FKObrotySaldaFunkcjeJez.Clear();
			FKObrotySaldaFunkcjeJez.DajFunkcjeDoTlumaczeniaWJezyku(syJezyka, dsTlum.FKObrotySaldaFunkcjeJez);
		}

		/// <summary>
		/// Usuń funkcje z bazy
		/// </summary>
		/// <param name="tlumaczenie">tlumaczenie</param>
		public void UsunTlumaczenieFunkcji(FKObrotySaldaFunkcjeJez tlumaczenie) {
			// Deletion is attempted only when the translation exists, so a missing one is ignored.
			if (FKObrotySaldaFunkcjeJez.CzyIstnieje(tlumaczenie.funObrSaldaSymb, tlumaczenie.syJezyka)) {
				tlumaczenie.Usun();
			}
		}

		/// <summary>
		/// Zapisanie tłumaczenia fukncji w bazie
		/// </summary>
		/// <param name="tlumaczenie">tłumaczenie funkcji</param>
		public void ZapiszTlumaczenieFunkcji(FKObrotySaldaFunkcjeJez tlumaczenie) {
			// An existing translation is modified with a new change stamp. A new one also gets
			// creation stamps.
			if (FKObrotySaldaFunkcjeJez.CzyIstnieje(tlumaczenie.funObrSaldaSymb, tlumaczenie.syJezyka)) {
				tlumaczenie.oper = upr.Login;
				tlumaczenie.dataCzas = DateTime.Now;
				tlumaczenie.Modyfikuj();
			} else {
				tlumaczenie.operZaloz = upr.Login;
				tlumaczenie.dataCzasZaloz = DateTime.Now;
				tlumaczenie.oper = upr.Login;
				tlumaczenie.dataCzas = DateTime.Now;
				tlumaczenie.Dopisz();
			}
		}

		/// <summary>
		/// Agregowanie kont
		/// </summary>
		/// <param name="agregat">agregat</param>
		/// <param name="konto">konto tpk</param>
		private void AgregujKonta(KontaDoZestObrotySalda agregat, KontaDoZestObrotySalda konto) {
			foreach (KwotyDoZestObrotySalda kontoKwota in konto.Kwoty) {
				KwotyDoZestObrotySalda agregatKwota = agregat.Kwoty.FirstOrDefault(k => k.NrKolWiersza == kontoKwota.NrKolWiersza);
				if (agregatKwota == null) {
					agregatKwota = new KwotyDoZestObrotySalda {
						NrKolWiersza = kontoKwota.NrKolWiersza
					};
					agregat.Kwoty.Add(agregatKwota);
				}
				agregatKwota.KwotaZest1 += kontoKwota.KwotaZest1;
				agregatKwota.KwotaZest2 += kontoKwota.KwotaZest2;
				agregatKwota.ObrotyMA += kontoKwota.ObrotyMA;
				agregatKwota.ObrotyWN += kontoKwota.ObrotyWN;
				agregatKwota.PersaldoMA += kontoKwota.PersaldoMA;
				agregatKwota.PersaldoWN += kontoKwota.PersaldoWN;
				agregatKwota.SaldoDwustronneMA += kontoKwota.SaldoDwustronneMA;
				agregatKwota.SaldoDwustronneWN += kontoKwota.SaldoDwustronneWN;
				foreach (KwotyDoZestObrotySaldaWaluta kontoWaluta in kontoKwota.KwotyWaluta) {
					KwotyDoZestObrotySaldaWaluta agregatWaluta = agregatKwota.KwotyWaluta.FirstOrDefault(kw => kw.SyWaluty == kontoWaluta.SyWaluty);
					if (agregatWaluta == null) {
						agregatWaluta = new KwotyDoZestObrotySaldaWaluta {
							SyWaluty = kontoWaluta.SyWaluty
						};
						agregatKwota.KwotyWaluta.Add(agregatWaluta);
					}
					agregatWaluta.KwotaZest1 += kontoWaluta.KwotaZest1;
					agregatWaluta.KwotaZest1Wal += kontoWaluta.KwotaZest1Wal;
					agregatWaluta.KwotaZest2 += kontoWaluta.KwotaZest2;
					agregatWaluta.KwotaZest2Wal += kontoWaluta.KwotaZest2Wal;
					agregatWaluta.ObrotyMA += kontoWaluta.ObrotyMA;
					agregatWaluta.ObrotyMAWal += kontoWaluta.ObrotyMAWal;
					agregatWaluta.ObrotyWN += kontoWaluta.ObrotyWN;
					agregatWaluta.ObrotyWNWal += kontoWaluta.ObrotyWNWal;
					agregatWaluta.PersaldoMAPln += kontoWaluta.PersaldoMAPln;
					agregatWaluta.PersaldoMAWal += kontoWaluta.PersaldoMAWal;
					agregatWaluta.PersaldoWNPln += kontoWaluta.PersaldoWNPln;
					agregatWaluta.PersaldoWNWal += kontoWaluta.PersaldoWNWal;
					agregatWaluta.SaldoDwustronneMAPln += kontoWaluta.SaldoDwustronneMAPln;
					agregatWaluta.SaldoDwustronneMAWal += kontoWaluta.SaldoDwustronneMAWal;
					agregatWaluta.SaldoDwustronneWNPln += kontoWaluta.SaldoDwustronneWNPln;
					agregatWaluta.SaldoDwustronneWNWal += kontoWaluta.SaldoDwustronneWNWal;
				}
			}
		}

		/// <summary>
		/// Pobranie kont bez zerowych sald
		/// </summary>
		/// <param name="okresO">okres operacyjny</param>
		/// <param name="parametry">parametry filtrowania</param>
		/// <param name="konta">konta</param>
		/// <returns>konta bez zerowych sładów</returns>
		private KontaDoZestObrotySalda[] PrzefiltrujBezZerowychKont(int okresO, ParametryRaportu parametry, KontaDoZestObrotySalda[] konta) {
			short[] numeryKolumnDoAnalizy;
			// With NieWyswietlajZerowychKont the same array instance is returned, without
			// filtering.
			if (parametry.BezZerowychKont == BezZerowychKontEnum.NiezdefiniowanyWybor) {
				//nie ma filtrowania - zwróć takie same dane
				return konta;
			}
			var znakiKonta = FKParGlob.DajZnakiSpecjalneKonta(okresO);

			var dsObrotySalda = new DSObrotySalda();
			DajFunkcjeDlaWzorcaPrezentacji(okresO, parametry.WzorzecPrezentacji, parametry.WzorzecPrezentacjiPrywatny, dsObrotySalda.FKObrotySaldaWzorceSzablony);
			if (parametry.BezZerowychKont == BezZerowychKontEnum.BezKontZWszystkimiWartosciamiZerowymi) {
				// For "all values zero", every template column is checked. The other mode checks
				// only balance columns, identified by "Saldo" in the function symbol.
				numeryKolumnDoAnalizy = dsObrotySalda.FKObrotySaldaWzorceSzablony.Cast<DSObrotySalda.FKObrotySaldaWzorceSzablonyRow>().Select(r => r.WzrObrSaldaNrKolWiersza).ToArray();
			} else {//BezKontZWszystkimiZerowymTPKiSaldaWg
				numeryKolumnDoAnalizy = dsObrotySalda.FKObrotySaldaWzorceSzablony.Cast<DSObrotySalda.FKObrotySaldaWzorceSzablonyRow>().Where(r => CzyFunkcjaSald(r.FunObrSaldaSymb)).Select(r => r.WzrObrSaldaNrKolWiersza).ToArray();
			}
			// The column numbers are sorted because Array.BinarySearch on them needs ascending
			// order.
			Array.Sort(numeryKolumnDoAnalizy);
			Dictionary<string, object> mapaKontPodrzednych = new Dictionary<string, object>();
			List<KontaDoZestObrotySalda> kontaBezZerowych = new List<KontaDoZestObrotySalda>(konta.Length);
			// The loop walks from the end so that a kept child registers its parent in
			// mapaKontPodrzednych before the parent row is reached. A parent with only zero
			// amounts but a non-zero descendant is kept, and it passes the mark on to its own
			// parent. The result is reversed at the end to restore the input order.
			for (int i = konta.Length - 1; i >= 0; i--) {
				KontaDoZestObrotySalda konto = konta[i];
				if (mapaKontPodrzednych.ContainsKey(konto.KontoTPK)) {
					kontaBezZerowych.Add(konto);
					mapaKontPodrzednych.Remove(konto.KontoTPK);
					//usunięcie sie z mapy
					string kontoNadrzedne = XTPKOpis.DajKontoNadrzedne(konto.KontoTPK, znakiKonta);
					if (kontoNadrzedne != null) {
						mapaKontPodrzednych[kontoNadrzedne] = null;
					}
				} else {
					// An account is kept when any analysed column has a non-zero KwotaZest1. Other
					// columns and KwotaZest2 are ignored.
					if (konto.Kwoty.Where(kwota => Array.BinarySearch(numeryKolumnDoAnalizy, kwota.NrKolWiersza) >= 0).Any(kwota => kwota.KwotaZest1 != 0)) {
						kontaBezZerowych.Add(konto);
						//dodanie rodzica sie na mapę
						string kontoNadrzedne = XTPKOpis.DajKontoNadrzedne(konto.KontoTPK, znakiKonta);
						if (kontoNadrzedne != null) {
							mapaKontPodrzednych[kontoNadrzedne] = null;
						}
					}
				}
			}
			KontaDoZestObrotySalda[] przefiltrowaneKonta = kontaBezZerowych.ToArray();
			Array.Reverse(przefiltrowaneKonta);
			return przefiltrowaneKonta;
		}

		/// <summary>
		/// Pobranie okresów dla kolumn zestawienia wg okresu rozliczeniowego o operacyjnego o rodzaju okresu miesięczny
		/// </summary>
		/// <param name="okresO">okres operacyjny</param>
		/// <param name="parametry">parametry raportu</param>
		/// <param name="ds">zbiór danych raportu</param>
		/// <returns></returns>
		private KolumnyOkresy[] DajOkresyDlaKolumnZestawieniaOkresRMc(int okresO, ParametryRaportu parametry, DSObrotySalda ds) {
			if (parametry.OkresRodzaj != OkresRodzajEnum.Miesiac) {
				throw new InvalidOperationException("Nie można wyznaczyć okresu dla kolumn tą metodą, dla okresu innego niż miesiąc");
			}
			if (!parametry.OkresMc.HasValue) {
				throw new InvalidOperationException("Nie można wyznaczyć okresu dla kolumn gdyż nie wypełnionio miesiąca do zestawienia");
			}
			ds.FKOkresySprawozdawcze.Clear();
			FKOkresySprawozdawcze.DajWszystkoOkresOSkrot(okresO, ds.FKOkresySprawozdawcze);
			// First throws when the reporting periods have no month 0 row, which the year
			// settlement row uses.
			DSObrotySalda.FKOkresySprawozdawczeRow rozliczeniowy = ds.FKOkresySprawozdawcze.Cast<DSObrotySalda.FKOkresySprawozdawczeRow>().First(o => o.Mies == 0);//ze względu na to że działa to na rozliczeniowym więc będzie zawsze dostema jedna wartość

			// Months 1 up to and including the chosen month. Month 0 (opening balance) is excluded
			// so that "without BO" functions do not count it.
			DSObrotySalda.FKOkresySprawozdawczeRow[] okresyCzasowe = ds.FKOkresySprawozdawcze.Cast<DSObrotySalda.FKOkresySprawozdawczeRow>().Select(okres => new { okres, rokMcOkr = new RokMiesiac(okres.Rok, okres.Mies) }).Where(a => a.rokMcOkr.Miesiac != 0 && a.rokMcOkr <= parametry.OkresMc.Value).Select(a => a.okres).ToArray();
			//obiekt okresów wybranych gotów do wyliczenia
			//konstruowanie kolumn w zależności od typu funckji
			List<KolumnyOkresy> kolOkres = new List<KolumnyOkresy>();
			foreach (DSObrotySalda.FKObrotySaldaWzorceSzablonyRow funkcja in ds.FKObrotySaldaWzorceSzablony) {
				//w zależności od typu funkcji można wybrać poszczególne okresy
				switch (funkcja.FunObrSaldaSymb) {
					case "BOObrotyWN":
					case "BOObrotyMA":
					case "BOSaldoWN":
					case "BOSaldoMA":
					case "ObrotySaldaBO":
						// Opening-balance functions read month 0 of the settlement year.
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							RokMiesiac = new RokMiesiac(rozliczeniowy.Rok, 0),//wybrany jest rząd z okres=RokMc, zatem miesiąć wykazujemy miesiącem 0 rozliczeniowym
							CzyNaliczacMc = true
						});
						break;
					case "ObrotyWNMc":
					case "ObrotyMAMc":
					case "SaldoWNMc":
					case "SaldoMAMc":
					case "ObrotySaldaMc":
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							RokMiesiac = parametry.OkresMc.Value,
							CzyNaliczacMc = true
						});
						break;
					case "ObrotyNarastWNBezBO":
					case "ObrotyNarastMABezBO":
					case "SaldoNarastWNBezBO":
					case "SaldoNarastMABezBO":
					case "ObrotySaldaNarastBezBO":
						//okresy od bieżąco rozliczeniowego roku do wybranego okresu
						for (int i = 0; i < okresyCzasowe.Length; i++) {
							DSObrotySalda.FKOkresySprawozdawczeRow okres = okresyCzasowe[i];
							kolOkres.Add(new KolumnyOkresy {
								OkresO = (short)okresO,
								NrKol = funkcja.WzrObrSaldaNrKolWiersza,
								RokMiesiac = new RokMiesiac(okres.Rok, okres.Mies),
								CzyNaliczacMc = true
							});
						}
						break;
					case "ObrotyNarastWNzBO":
					case "ObrotyNarastMAzBO":
					case "SaldoNarastWNzBO":
					case "SaldoNarastMAzBO":
					case "ObrotySaldaNarastZBO":
						//okres 0, rozliczeniowy czyli BO
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							RokMiesiac = new RokMiesiac(rozliczeniowy.Rok, 0),//wybrany jest rząd z okres=RokMc, zatem miesiąć wykazujemy miesiącem 0 rozliczeniowym
							CzyNaliczacMc = true
						});
						//okresy od bieżąco rozliczeniowego roku do wybranego okresu
						for (int i = 0; i < okresyCzasowe.Length; i++) {
							DSObrotySalda.FKOkresySprawozdawczeRow okres = okresyCzasowe[i];
							kolOkres.Add(new KolumnyOkresy {
								OkresO = (short)okresO,
								NrKol = funkcja.WzrObrSaldaNrKolWiersza,
								RokMiesiac = new RokMiesiac(okres.Rok, okres.Mies),
								CzyNaliczacMc = true
							});
						}
						break;
				}
			}
			return kolOkres.ToArray();
		}

		/// <summary>
		/// Pobranie okresów dla kolumn zestawienia wg okresu rozliczeniowego o operacyjnego o rodzaju okresu dzienny
		/// </summary>
		/// <param name="okresO">okres operacyjny</param>
		/// <param name="parametry">parametry raportu</param>
		/// <param name="ds">zbiór danych raportu</param>
		/// <returns>okresy</returns>
		private KolumnyOkresy[] DajOkresyDlaKolumnZestawieniaOkresRDz(int okresO, ParametryRaportu parametry, DSObrotySalda ds) {
			if (parametry.OkresRodzaj != OkresRodzajEnum.Dzien) {
				throw new InvalidOperationException("Nie można wyznaczyć okresu dla kolumn tą metodą dla okresu innego niz dzien");
			}
			if (!parametry.OkresDzien.HasValue) {
				throw new InvalidOperationException("Nie można wyznaczyć okresu dla kolumn, gdyż nie wypelnionio dnia do zestawienia");
			}
			FKOkresySprawozdawcze.DajWszystkoOkresOSkrot(okresO, ds.FKOkresySprawozdawcze);
			//wyznaczenie okresów
			RokMiesiac rokMcZestawienia = new RokMiesiac(parametry.OkresDzien.Value);
			DSObrotySalda.FKOkresySprawozdawczeRow rozliczeniowy = ds.FKOkresySprawozdawcze.Cast<DSObrotySalda.FKOkresySprawozdawczeRow>().First(o => o.Mies == 0);//ze względu na to że działa to na rozliczeniowym więc będzie zawsze dostema jedna wartość

			// In daily mode only full months strictly before the month of the chosen day are
			// taken. The month containing the day is covered by a date range instead.
			DSObrotySalda.FKOkresySprawozdawczeRow[] okresyCzasowe = ds.FKOkresySprawozdawcze.Cast<DSObrotySalda.FKOkresySprawozdawczeRow>().Select(okres => new { okres, rokMcOkr = new RokMiesiac(okres.Rok, okres.Mies) }).Where(a => a.rokMcOkr.Miesiac != 0 && a.rokMcOkr < rokMcZestawienia).Select(a => a.okres).ToArray();
			//obiekt okresów wybranych gotów do wyliczenia
			DSObrotySalda.FKOkresySprawozdawczeRow bieżacyOkres = ds.FKOkresySprawozdawcze.Cast<DSObrotySalda.FKOkresySprawozdawczeRow>().Select(okres => new { okres, rokMcOkr = new RokMiesiac(okres.Rok, okres.Mies) }).Where(a => a.rokMcOkr == rokMcZestawienia).Select(a => a.okres).FirstOrDefault();

			//konstruowanie kolumn w zależności od typu funckji
			List<KolumnyOkresy> kolOkres = new List<KolumnyOkresy>();
			foreach (DSObrotySalda.FKObrotySaldaWzorceSzablonyRow funkcja in ds.FKObrotySaldaWzorceSzablony) {
				//w zależności od typu funkcji można wybrać poszczególne okresy
				switch (funkcja.FunObrSaldaSymb) {
					case "BOObrotyWN":
					case "BOObrotyMA":
					case "BOSaldoWN":
					case "BOSaldoMA":
					case "ObrotySaldaBO":
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							RokMiesiac = new RokMiesiac(rozliczeniowy.Rok, 0),//wybrany jest rząd z okres=RokMc, zatem miesiąć wykazujemy miesiącem 0 rozliczeniowym
							CzyNaliczacMc = true
						});
						break;
					case "ObrotyWNMc":
					case "ObrotyMAMc":
					case "SaldoWNMc":
					case "SaldoMAMc":
					case "ObrotySaldaMc":
						// The current month is counted from its first day up to the chosen day,
						// through decree dates.
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							PrzedzialCzasu = new PrzedzialCzasu(rokMcZestawienia.PoczatekMiesiaca, parametry.OkresDzien.Value),
							CzyNaliczacMc = false
						});
						break;
					case "ObrotyNarastWNBezBO":
					case "ObrotyNarastMABezBO":
					case "SaldoNarastWNBezBO":
					case "SaldoNarastMABezBO":
					case "ObrotySaldaNarastBezBO":
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							PrzedzialCzasu = new PrzedzialCzasu(this.okres.dataOd, parametry.OkresDzien.Value),
							CzyNaliczacMc = false
						});
						break;
					case "ObrotyNarastWNzBO":
					case "ObrotyNarastMAzBO":
					case "SaldoNarastWNzBO":
					case "SaldoNarastMAzBO":
					case "ObrotySaldaNarastZBO":
						//okres 0, rozliczeniowy czyli BO
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							RokMiesiac = new RokMiesiac(rozliczeniowy.Rok, 0),//wybrany jest rząd z okres=RokMc, zatem miesiąć wykazujemy miesiącem 0 rozliczeniowym
							CzyNaliczacMc = true
						});
						//okresy od bieżąco rozliczeniowego roku do wybranego okresu
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							PrzedzialCzasu = new PrzedzialCzasu(this.okres.dataOd, parametry.OkresDzien.Value),
							CzyNaliczacMc = false
						});
						break;
				}
			}
			return kolOkres.ToArray();
		}

		/// <summary>
		/// Pobranie okresów dla kolumn zestawienia wg okresu kalendarzowego o operacyjnego o rodzaju okresu miesięczny
		/// </summary>
		/// <param name="okresO">okres operacyjny</param>
		/// <param name="parametry">parametry raportu</param>
		/// <param name="ds">zbiór danych raportu</param>
		/// <returns></returns>
		private KolumnyOkresy[] DajOkresyDlaKolumnZestawieniaOkresKMc(int okresO, ParametryRaportu parametry, DSObrotySalda ds) {
			if (parametry.OkresRodzaj != OkresRodzajEnum.Miesiac) {
				throw new InvalidOperationException("Nie można wyznaczyć dla okresu innego niż miesiąc");
			}
			// Calendar templates need exactly one column-period definition per template column. A
			// count mismatch throws before any column is built.
			if (parametry.OkresyKolumny == null || parametry.OkresyKolumny.Length != ds.FKObrotySaldaWzorceSzablony.Count) {
				throw new InvalidOperationException("Nie można wyznaczyć gdyż nie wypełnionio miesięcy dla wszystkich kolumn zestawienia");
			}
			ds.FKOkresySprawozdawcze.Clear();
			FKOkresySprawozdawcze.DajWszystkoOkresOSkrot(okresO, ds.FKOkresySprawozdawcze);
			//wyznaczenie okresów
			DSObrotySalda.FKOkresySprawozdawczeRow rozliczeniowy = ds.FKOkresySprawozdawcze.Cast<DSObrotySalda.FKOkresySprawozdawczeRow>().First(o => o.Mies == 0);//ze względu na to że działa to na rozliczeniowym więc będzie zawsze dostema jedna wartość
			//konstruowanie kolumn w zależności od typu funckji
			List<KolumnyOkresy> kolOkres = new List<KolumnyOkresy>();
			foreach (var funkcja in ds.FKObrotySaldaWzorceSzablony) {
				//to jest pobranie najszybsze, bo FKOkresySprawozdawcze jest nie typowane i pierwzsy zawsze okres ma wszystkie składowe, nie ma sensu iterwoac po wszytskim
				FKWartDomObrotyOkresy okresKolumny = parametry.OkresyKolumny.First(o => o.wzrObrSaldaNrKolWiersza.Value == funkcja.WzrObrSaldaNrKolWiersza);
				//w zależności od typu funkcji można wybrać poszczególne okresy
				switch (funkcja.FunObrSaldaSymb) {
					case "BOObrotyWN":
					case "BOObrotyMA":
					case "BOSaldoWN":
					case "BOSaldoMA":
					case "ObrotySaldaBO":
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							RokMiesiac = new RokMiesiac(rozliczeniowy.Rok, 0),//wybrany jest rząd z okres=RokMc, zatem miesiąć wykazujemy miesiącem 0 rozliczeniowym
							CzyNaliczacMc = true
						});
						break;
					case "ObrotyWNMc":
					case "ObrotyMAMc":
					case "SaldoWNMc":
					case "SaldoMAMc":
					case "ObrotySaldaMc":
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							RokMiesiac = new RokMiesiac(okresKolumny.wzrObrSaldaOkresDomRokOd.Value, okresKolumny.wzrObrSaldaOkresDomMcOd.Value),
							CzyNaliczacMc = true
						});
						break;
					case "SaldoWNOkr":
					case "SaldoMAOkr":
					case "ObrotyWNOkr":
					case "ObrotyMAOkr":
					case "ObrotySaldaOkr":
						//okresy wybrane w zależności od wyboru operatora
						var rokMiesiacOd = new RokMiesiac(okresKolumny.wzrObrSaldaOkresDomRokOd.Value, okresKolumny.wzrObrSaldaOkresDomMcOd.Value);
						var rokMiesiacDo = new RokMiesiac(okresKolumny.wzrObrSaldaOkresDomRokDo.Value, okresKolumny.wzrObrSaldaOkresDomMcDo.Value);
						// The range includes month 0 when the "from" month is 0, so an "Okr"
						// function can include the opening balance.
						var okresy = ds.FKOkresySprawozdawcze.Cast<DSObrotySalda.FKOkresySprawozdawczeRow>().Select(okres => new { okres, rokMcOkr = new RokMiesiac(okres.Rok, okres.Mies) }).Where(a => rokMiesiacOd <= a.rokMcOkr && a.rokMcOkr <= rokMiesiacDo).Select(a => a.okres).ToArray();
						for (int i = 0; i < okresy.Length; i++) {
                            DSObrotySalda.FKOkresySprawozdawczeRow okres = okresy[i];
							kolOkres.Add(new KolumnyOkresy {
								OkresO = (short)okresO,
								NrKol = funkcja.WzrObrSaldaNrKolWiersza,
								RokMiesiac = new RokMiesiac(okres.Rok, okres.Mies),
								CzyNaliczacMc = true
							});
						}
						break;
					case "ObrotyNarastWNBezBO":
					case "ObrotyNarastMABezBO":
					case "SaldoNarastWNBezBO":
					case "SaldoNarastMABezBO":
					case "ObrotySaldaNarastBezBO":
						var okresyDoNarastajaco = ds.FKOkresySprawozdawcze.Cast<DSObrotySalda.FKOkresySprawozdawczeRow>().Select(okres => new { okres, rokMcOkr = new RokMiesiac(okres.Rok, okres.Mies) }).Where(a => a.rokMcOkr.Miesiac != 0 && a.rokMcOkr <= new RokMiesiac(okresKolumny.wzrObrSaldaOkresDomRokDo.Value, okresKolumny.wzrObrSaldaOkresDomMcDo.Value)).Select(a => a.okres).ToArray();
						for (int i = 0; i < okresyDoNarastajaco.Length; i++) {
							DSObrotySalda.FKOkresySprawozdawczeRow okres = okresyDoNarastajaco[i];
							kolOkres.Add(new KolumnyOkresy {
								OkresO = (short)okresO,
								NrKol = funkcja.WzrObrSaldaNrKolWiersza,
								RokMiesiac = new RokMiesiac(okres.Rok, okres.Mies),
								CzyNaliczacMc = true
							});
						}
						break;
					case "ObrotyNarastWNzBO":
					case "ObrotyNarastMAzBO":
					case "SaldoNarastWNzBO":
					case "SaldoNarastMAzBO":
					case "ObrotySaldaNarastZBO":
						var okresyNarast = ds.FKOkresySprawozdawcze.Cast<DSObrotySalda.FKOkresySprawozdawczeRow>().Select(okres => new { okres, rokMc = new RokMiesiac(okres.Rok, okres.Mies) }).Where(a => a.rokMc.Miesiac != 0 && a.rokMc <= new RokMiesiac(okresKolumny.wzrObrSaldaOkresDomRokDo.Value, okresKolumny.wzrObrSaldaOkresDomMcDo.Value)).Select(a => a.okres).ToArray();
						//okres 0, rozliczeniowy czyli BO
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							RokMiesiac = new RokMiesiac(rozliczeniowy.Rok, 0),//wybrany jest rząd z okres=RokMc, zatem miesiąć wykazujemy miesiącem 0 rozliczeniowym
							CzyNaliczacMc = true
						});
						//okresy od bieżąco rozliczeniowego roku do wybranego okresu
						for (int i = 0; i < okresyNarast.Length; i++) {
							DSObrotySalda.FKOkresySprawozdawczeRow okres = okresyNarast[i];
							kolOkres.Add(new KolumnyOkresy {
								OkresO = (short)okresO,
								NrKol = funkcja.WzrObrSaldaNrKolWiersza,
								RokMiesiac = new RokMiesiac(okres.Rok, okres.Mies),
								CzyNaliczacMc = true
							});
						}
						break;
				}
			}
			return kolOkres.ToArray();
		}

		/// <summary>
		/// Pobranie okresów dla kolumn zestawienia wg okresu kalendarzowego o operacyjnego o rodzaju okresu dzienny
		/// </summary>
		/// <param name="okresO">okres operacyjny</param>
		/// <param name="parametry">parametry raportu</param>
		/// <param name="ds">zbiór danych raportu</param>
		/// <returns>okresy</returns>
		private KolumnyOkresy[] DajOkresyDlaKolumnZestawieniaOkresKDz(int okresO, ParametryRaportu parametry, DSObrotySalda ds) {
			if (parametry.OkresRodzaj != OkresRodzajEnum.Dzien) {
				throw new InvalidOperationException("Nie można wyznaczyć okresu dla kolumn tą metodą dla okresu innego niz dzien");
			}
			if (parametry.OkresyKolumny == null || parametry.OkresyKolumny.Length != ds.FKObrotySaldaWzorceSzablony.Count) {
				throw new InvalidOperationException("Nie można wyznaczyć okresu dla kolumn, gdyż nie wypelnionio dnia dla wszystkich kolumn zestawienia");
			}
			FKOkresySprawozdawcze.DajWszystkoOkresOSkrot(okresO, ds.FKOkresySprawozdawcze);
			//wyznaczenie okresów
			DSObrotySalda.FKOkresySprawozdawczeRow rozliczeniowy = ds.FKOkresySprawozdawcze.Cast<DSObrotySalda.FKOkresySprawozdawczeRow>().First(o => o.Mies == 0);//ze względu na to że działa to na rozliczeniowym więc będzie zawsze dostema jedna wartość
			//konstruowanie kolumn w zależności od typu funckji
			List<KolumnyOkresy> kolOkres = new List<KolumnyOkresy>();
			foreach (var funkcja in ds.FKObrotySaldaWzorceSzablony) {
				//to jest pobranie najszybsze, bo FKOkresySprawozdawcze jest nie typowane i pierwzsy zawsze okres ma wszystkie składowe, nie ma sensu iterwoac po wszytskim
				FKWartDomObrotyOkresy okresKolumny = parametry.OkresyKolumny.First(o => o.wzrObrSaldaNrKolWiersza.Value == funkcja.WzrObrSaldaNrKolWiersza);
				//w zależności od typu funkcji można wybrać poszczególne okresy
				switch (funkcja.FunObrSaldaSymb) {
					case "BOObrotyWN":
					case "BOObrotyMA":
					case "BOSaldoWN":
					case "BOSaldoMA":
					case "ObrotySaldaBO":
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							RokMiesiac = new RokMiesiac(rozliczeniowy.Rok, 0),//wybrany jest rząd z okres=RokMc, zatem miesiąć wykazujemy miesiącem 0 rozliczeniowym
							CzyNaliczacMc = true
						});
						break;
					case "ObrotyWNMc":
					case "ObrotyMAMc":
					case "SaldoWNMc":
					case "SaldoMAMc":
					case "ObrotySaldaMc":
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							PrzedzialCzasu = new PrzedzialCzasu(okresKolumny.wzrObrSaldaDomDataOd, okresKolumny.wzrObrSaldaDomDataDo),
							CzyNaliczacMc = false
						});
						break;
					case "SaldoWNOkr":
					case "SaldoMAOkr":
					case "ObrotyWNOkr":
					case "ObrotyMAOkr":
					case "ObrotySaldaOkr":
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							PrzedzialCzasu = new PrzedzialCzasu(okresKolumny.wzrObrSaldaDomDataOd, okresKolumny.wzrObrSaldaDomDataDo),
							CzyNaliczacMc = false
						});
						break;
					case "ObrotyNarastWNBezBO":
					case "ObrotyNarastMABezBO":
					case "SaldoNarastWNBezBO":
					case "SaldoNarastMABezBO":
					case "ObrotySaldaNarastBezBO":
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							PrzedzialCzasu = new PrzedzialCzasu(okres.dataOd, okresKolumny.wzrObrSaldaDomDataDo.Value),
							CzyNaliczacMc = false
						});
						break;
					case "ObrotyNarastWNzBO":
					case "ObrotyNarastMAzBO":
					case "SaldoNarastWNzBO":
					case "SaldoNarastMAzBO":
					case "ObrotySaldaNarastZBO":
						//okres 0, rozliczeniowy czyli BO
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							RokMiesiac = new RokMiesiac(rozliczeniowy.Rok, 0),//wybrany jest rząd z okres=RokMc, zatem miesiąć wykazujemy miesiącem 0 rozliczeniowym
							CzyNaliczacMc = true
						});
						//okresy od bieżąco rozliczeniowego roku do wybranego okresu
						kolOkres.Add(new KolumnyOkresy {
							OkresO = (short)okresO,
							NrKol = funkcja.WzrObrSaldaNrKolWiersza,
							PrzedzialCzasu = new PrzedzialCzasu(okres.dataOd, okresKolumny.wzrObrSaldaDomDataDo.Value),
							CzyNaliczacMc = false
						});
						break;
				}
			}
			return kolOkres.ToArray();
		}

		/// <summary>
		/// Pobierz od dane przeglądania obrotów
		/// </summary>
		/// <param name="wyborKontSymbol">wybór konta - symbol definicji</param>
		/// <param name="wyborKontSymbolPrywatny">wybór kont wg prywtanej definicji</param>
		/// <param name="wyborKontWprowadzanyDefinicja"></param>
		/// <param name="syWaluty">filtr dla waluty, null jest symbol PLN</param>
		/// <param name="reporter">raport postępu</param>
		public PrzegladanieObrotow.DSPrzegladanieObrotow DajDanePrzegladanieObrotow(string wyborKontSymbol, bool wyborKontSymbolPrywatny, FKWyborKontDef[] wyborKontWprowadzanyDefinicja, string syWaluty, IRaportPostepu reporter) {
			PrzegladanieObrotow.DSPrzegladanieObrotow ds = new PrzegladanieObrotow.DSPrzegladanieObrotow();
			try {
				int okresO = this.okres.okresO;
				using (IoC.DajObiekt<ITransakcjaBD>()) {
					OkresySprawozdawcze.DSOkresySprawozdawczeSkrot dsOkresySprawozdawczeSkrot = new OkresySprawozdawcze.DSOkresySprawozdawczeSkrot();
					OkresySprawozdawcze.CntrlOkresySprawozdawcze cntrlOkresySprawozdawcze = new OkresySprawozdawcze.CntrlOkresySprawozdawcze(upr, this.okres);
					cntrlOkresySprawozdawcze.DajOkresySkrot(okresO, dsOkresySprawozdawczeSkrot);

					// Progress counts one step per reporting period.
					RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, dsOkresySprawozdawczeSkrot.FKOkresySprawozdawcze.Count);

					//wybranie kont do zestawienia bez sald
					CntrlZarzadzanieRaportami cntrlWyborKont = new CntrlZarzadzanieRaportami(upr, okres);
					bool wyborKontSymbolB = !string.IsNullOrEmpty(wyborKontSymbol);
					bool wyborkontWprowadzanyDefinicjaB = wyborKontWprowadzanyDefinicja != null && wyborKontWprowadzanyDefinicja.Length > 0;
					bool czyWyborKont = wyborKontSymbolB || wyborkontWprowadzanyDefinicjaB;
					if (czyWyborKont) {
						cntrlWyborKont.WyborKontTworzTabeleTymczasowa();
						if (wyborKontSymbolB) {
							cntrlWyborKont.DajKontaWgDefinicjiDoTabeliTymczasowej(okresO, wyborKontSymbol, wyborKontSymbolPrywatny ? upr.Login : "");
						} else {
							cntrlWyborKont.DajKontaWgDefinicjiDoTabeliTymczasowej(okresO, wyborKontWprowadzanyDefinicja);
						}
					}

					decimal sumaObrotyWN = 0;
					decimal sumaObrotyMA = 0;
					foreach (DSOkresySprawozdawczeSkrot.FKOkresySprawozdawczeRow okresSprawozdawczy in dsOkresySprawozdawczeSkrot.FKOkresySprawozdawcze) {
						//pobranie obrotów dla wybranych kont do zestawienia lub bez wyboru kont
						Pomocnicze.ObrotyWalutaKontoOkres[] listaDzienneObroty = FKDekrety.DajObrotyDlaKontaWOkresieWgDekretow(okresO, new RokMiesiac(okresSprawozdawczy.Rok, okresSprawozdawczy.Mies), czyWyborKont, false
							, new string[0]
						);
						decimal obrotyWaluta_WN = 0;
						decimal obrotyWaluta_MA = 0;
						for (int iObroty = 0; iObroty < listaDzienneObroty.Length; iObroty++) {
							Pomocnicze.ObrotyWalutaKontoOkres obroty = listaDzienneObroty[iObroty];
							// A null currency symbol selects PLN amounts. Any other symbol sums
							// original-currency amounts of that currency only.
							if (obroty.SyWal == syWaluty) {
								if (syWaluty == null) {
									obrotyWaluta_WN += obroty.ObrotyWN;
									obrotyWaluta_MA += obroty.ObrotyMA;
								} else {
									obrotyWaluta_WN += obroty.ObrotyWalWN;
									obrotyWaluta_MA += obroty.ObrotyWalMA;
								}
							}
						}
						sumaObrotyWN += obrotyWaluta_WN;
						sumaObrotyMA += obrotyWaluta_MA;
						decimal zestawienie = obrotyWaluta_WN - obrotyWaluta_MA;
						decimal sumaZestawienie = sumaObrotyWN - sumaObrotyMA;
						int nrKol = ds.PrzegladanieObrotow.Count;
						string opis = ObsDokFunkcje.FUNOkresyOperatoraOpis(okresSprawozdawczy.Mies);
						ds.PrzegladanieObrotow.AddPrzegladanieObrotowRow(nrKol, opis, obrotyWaluta_WN, obrotyWaluta_MA, zestawienie, sumaZestawienie, false);
						RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
					}
					//wiersz podsumownia z podsumowaniem
					int nrKolWiersza = 100;
					string opisPodsumowania = "Ogółem";
					decimal zestawienie_ = sumaObrotyWN - sumaObrotyMA;
					ds.PrzegladanieObrotow.AddPrzegladanieObrotowRow(nrKolWiersza, opisPodsumowania, sumaObrotyWN, sumaObrotyMA, zestawienie_, zestawienie_, true);

					if (czyWyborKont) {
						cntrlWyborKont.WyborKontUsunTabeleTymczasowa();
					}
				}
			} catch (AnulujException) {
				reporter.AnulowaniePrzetworzone = true;
			}
			return ds;
		}

		/// <summary>
		/// Nalicznie kwot do zestawienia obrotów i sald - dla okresu rozliczeniowego miesięcznego
		/// </summary>
		/// <param name="okresO">okres operacyjny</param>
		/// <param name="parametry">parametry raportu</param>
		/// <param name="kolumnyOkresy">okresy dla kolumn zestawienia</param>
		/// <param name="konta">konta do zestawienia</param>
		private void NaliczenieObrotowDoZestawieniaOkresMc(int okresO, ParametryRaportu parametry, KolumnyOkresy[] kolumnyOkresy, KontaDoZestObrotySalda[] konta) {
			//wykonanie naliczania obrotów dla miesiąca wraz z wykorystaniem tabeli kont i dekretów
			using (IoC.DajObiekt<ITransakcjaBD>()) {
				// Column periods are grouped by year and month, so each month's turnovers are read
				// once and added to every column that needs them.
				var miesiaceDoNaliczenia = kolumnyOkresy.Where(kolOkres => kolOkres.CzyNaliczacMc)
					.GroupBy(kolOkres => kolOkres.RokMiesiac)
					.Select(grupa => new { RokMiesiac = grupa.Key, Kolumny = grupa.Select(gko => gko.NrKol).OrderBy(k => k).ToArray() });

				OkresySprawozdawcze.DSOkresySprawozdawczeSkrot dsOkresySprawozdawczeSkrot = new OkresySprawozdawcze.DSOkresySprawozdawczeSkrot();
				OkresySprawozdawcze.CntrlOkresySprawozdawcze cntrlOkresySprawozdawcze = new OkresySprawozdawcze.CntrlOkresySprawozdawcze(upr, okres);
				cntrlOkresySprawozdawcze.DajOkresySkrot(okresO, dsOkresySprawozdawczeSkrot);

				//wybranie kont do zestawienia bez sald
				CntrlZarzadzanieRaportami cntrlWyborKont = new CntrlZarzadzanieRaportami(upr, okres);
				bool czyWyborKont = CzyWyborKont(parametry);
				bool czyWyborDok = CzyWyborDok(parametry);
				if (czyWyborKont) {
					cntrlWyborKont.WyborKontTworzTabeleTymczasowa();
					if (parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji) {
						cntrlWyborKont.DajKontaWgDefinicjiDoTabeliTymczasowej(okresO, parametry.WyborKontSymbol, parametry.WyborKontSymbolPrywatny ? upr.Login : "");
					} else {
						cntrlWyborKont.DajKontaWgDefinicjiDoTabeliTymczasowej(okresO, parametry.WyborKontWprowadzanyDefinicja);
					}
				}
				//wyznacz dekrety, jeżeli wybrano konta lub dekrety
				if (czyWyborDok) {
					cntrlWyborKont.WyborDokumentowTworzTabeleTymczasowa();
					if (parametry.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji) {
						cntrlWyborKont.DajDokumentyWgDefinicjiDoTabeliTymczasowej(okresO, parametry.WyborDokSymbol, parametry.WyborDokSymbolPrywatny, false);
					} else {
						cntrlWyborKont.DajDokumentyWgDefinicjiDoTabeliTymczasowej(okresO, parametry.WyborDokWprowadzanyDefinicja, false);
					}
				}

				string[] stryStatusy = parametry.StatusDokumentow.Select(s => s.DajKod()).ToArray();
				string[] statusyNieznieZatwierdzone;
				if (!czyWyborDok) {
					// Without a document selection only the unbalanced, balanced and approved
					// statuses are read from decrees in closed months. Booked amounts for those
					// months come from the turnover table.
					statusyNieznieZatwierdzone = parametry.StatusDokumentow.Intersect(new[] { StatusDokumentowEnum.ZbilansowanyNiezatwierdzony, StatusDokumentowEnum.ZbilansowanyZatwierdzony, StatusDokumentowEnum.Niezbilansowany }).Select(s => s.DajKod()).ToArray();
				} else {
					statusyNieznieZatwierdzone = stryStatusy;
				}
				KontaDoZestObrotySaldaComparerWgKonta porownywacz = new KontaDoZestObrotySaldaComparerWgKonta();
				KontaDoZestObrotySalda kontoPorow = new KontaDoZestObrotySalda();
				kontoPorow.DaneKonta = new XTPKOpisSkrot();
				foreach (var obroty in miesiaceDoNaliczenia) {
					//trzeba sprawdzić, czy dany okres to nie jest dzienny, po statusie
					var status = dsOkresySprawozdawczeSkrot.FKOkresySprawozdawcze.FindByRokMies(obroty.RokMiesiac.Rok, obroty.RokMiesiac.Miesiac);
					Pomocnicze.ObrotyWalutaKontoOkres[] obrotyDzienne = new Pomocnicze.ObrotyWalutaKontoOkres[0];
					//sprawdza czy obroty zawierają się w okresie dziennym i uwzględnia je
					if (!czyWyborDok && status != null && status.Status == "ZK") {
						if (parametry.StatusDokumentow.Contains(StatusDokumentowEnum.Zaksiegowany) || parametry.StatusDokumentow.Contains(StatusDokumentowEnum.ZaksiegowanyMcZamkniety)) {
							if (!czyWyborKont) {
								obrotyDzienne = FKTPKObroty.DajObrotyGrupaWgOkresuIKonta(okresO, obroty.RokMiesiac.Rok, obroty.RokMiesiac.Miesiac);
							} else //czyWyborKont
							  {
								obrotyDzienne = FKTPKObroty.DajObrotyGrupaWgOkresuIKontaZWyboremKont(okresO, obroty.RokMiesiac.Rok, obroty.RokMiesiac.Miesiac);
							}
						}
					}
					//sprawdzenie czy obroty miesięczne są wymaganymi statusami okresu
					if (czyWyborDok || statusyNieznieZatwierdzone.Length > 0 || status == null || status.Status != "ZK") {
						string[] statusyBazowe;
						if (czyWyborDok || status == null || status.Status != "ZK") {
							statusyBazowe = stryStatusy;
						} else {
							statusyBazowe = statusyNieznieZatwierdzone;
						}
						//dodanie obrotów miesięcznych
						var obrotyMiesieczne = FKDekrety.DajObrotyDlaKontaWOkresieWgDekretow(okresO, obroty.RokMiesiac, czyWyborKont, czyWyborDok, statusyBazowe);
						//sprawdzenie czy istnieją obroty z naliczonych dziennych
						if (obrotyDzienne != null && obrotyDzienne.Length > 0) {
							Pomocnicze.ObrotyWalutaKontoOkres[] obrotyMiesieczneObrotyDzienne = new Pomocnicze.ObrotyWalutaKontoOkres[obrotyDzienne.Length + obrotyMiesieczne.Length];
							System.Array.Copy(obrotyDzienne, obrotyMiesieczneObrotyDzienne, obrotyDzienne.Length);
							System.Array.Copy(obrotyMiesieczne, 0, obrotyMiesieczneObrotyDzienne, obrotyDzienne.Length, obrotyMiesieczne.Length);
							obrotyDzienne = obrotyMiesieczneObrotyDzienne;
						} else {
							obrotyDzienne = obrotyMiesieczne;
						}
					}
					//suma, którą wykonujemy jest do weryfikcji poprawności danych z drugiej tabeli.
					decimal sumaWNWaluta = obrotyDzienne.Sum(o => o.ObrotyWN);
					decimal sumaMAWaluta = obrotyDzienne.Sum(o => o.ObrotyMA);
					foreach (Pomocnicze.ObrotyWalutaKontoOkres obroty_ in obrotyDzienne) {
						kontoPorow.DaneKonta.Konto = obroty_.Konto;
						// Turnovers for accounts outside the report are dropped. BinarySearch
						// requires konta to be sorted with KontaDoZestObrotySaldaComparerWgKonta.
						int indexKon = Array.BinarySearch(konta, kontoPorow, porownywacz);
						if (indexKon >= 0) {
							//znaleziono konto, które należy do zestawienia
							KontaDoZestObrotySalda kontoObrotySald = konta[indexKon];
							var kolNrs = obroty.Kolumny;
							foreach (var kol in kolNrs) {
								//dodanie kwot z obrotow do kont obrotów / sald
								KwotyDoZestObrotySalda kwotaKonto = kontoObrotySald.Kwoty.FirstOrDefault(k => k.NrKolWiersza == kol);
								if (kwotaKonto == null) {
									kwotaKonto = new KwotyDoZestObrotySalda {
										NrKolWiersza = kol
									};
									kontoObrotySald.Kwoty.Add(kwotaKonto);
								}
								// A null currency symbol means PLN turnover. Otherwise the amount
								// goes to the currency sub-entry, both in PLN and in the original
								// currency.
								if (obroty_.SyWal == null) {
									//PLN
									kwotaKonto.ObrotyWN += obroty_.ObrotyWN;
									kwotaKonto.ObrotyMA += obroty_.ObrotyMA;
								} else {
									//waluta
									KwotyDoZestObrotySaldaWaluta kwotaKontoWaluta = kwotaKonto.KwotyWaluta.FirstOrDefault(kw => kw.SyWaluty == obroty_.SyWal);
									if (kwotaKontoWaluta == null) {
										kwotaKontoWaluta = new KwotyDoZestObrotySaldaWaluta {
											SyWaluty = obroty_.SyWal
										};
										kwotaKonto.KwotyWaluta.Add(kwotaKontoWaluta);
									}
									kwotaKontoWaluta.ObrotyWN += obroty_.ObrotyWN;
									kwotaKontoWaluta.ObrotyMA += obroty_.ObrotyMA;
									kwotaKontoWaluta.ObrotyWNWal += obroty_.ObrotyWalWN;
									kwotaKontoWaluta.ObrotyMAWal += obroty_.ObrotyWalMA;
								}
							}
						}
					}
				}
				// The temporary tables are removed only on the normal path. An exception leaves
				// the cleanup to the enclosing transaction.
				if (czyWyborKont) {
					cntrlWyborKont.WyborKontUsunTabeleTymczasowa();
				}
				if (czyWyborDok) {
					cntrlWyborKont.WyborDokumentowUsunTabeleTymczasowa();
				}
			}
		}

		/// <summary>
		/// Pobranie dekretów, które występują w danych obrotach i saldach.
		/// </summary>
		/// <param name="okresO">Okres Księgowy</param>
		/// <param name="parametry">Parametry do zestawienia</param>
		/// <param name="dsDekrety">Output dataset dla wstawienia dekretów</param>
		public void DajDekretyDoZestawieniaObrotowWgParametrow(int okresO, ParametryRaportu parametry, DSFKDekrety dsDekrety) {
			//wybranie kont do zestawienia bez sald
			CntrlZarzadzanieRaportami cntrlWyborKont = new CntrlZarzadzanieRaportami(upr, okres);
			bool czyWyborKont = CzyWyborKont(parametry);
			bool czyWyborDok = CzyWyborDok(parametry);

			using (IoC.DajObiekt<ITransakcjaBD>()) {
				// The same column periods as in the report are rebuilt, so the decrees returned
				// match the report's monthly columns. Date-range columns are not included.
				OkresRaportuEnum wzorzecOkresRaportu = OkresRaportuEnumParser.Parse(DajWzorzecPrezentacji(okresO, parametry.WzorzecPrezentacji, parametry.WzorzecPrezentacjiPrywatny).wzrObrSaldaJakOkres.Value);
				DSObrotySalda dsObrotySalda = new DSObrotySalda();
				DajFunkcjeDlaWzorcaPrezentacji(okresO, parametry.WzorzecPrezentacji, parametry.WzorzecPrezentacjiPrywatny, dsObrotySalda.FKObrotySaldaWzorceSzablony);
				KolumnyOkresy[] kolumnyOkresy = DajOkresyDlaKolumnZestawienia(okresO, parametry, wzorzecOkresRaportu, dsObrotySalda);
				var miesiaceDoNaliczenia = kolumnyOkresy.Where(kolOkres => kolOkres.CzyNaliczacMc)
					.GroupBy(kolOkres => kolOkres.RokMiesiac)
					.Select(grupa => new { RokMiesiac = grupa.Key, Kolumny = grupa.Select(gko => gko.NrKol).OrderBy(k => k).ToArray() });

				if (czyWyborKont) {
					cntrlWyborKont.WyborKontTworzTabeleTymczasowa();
					if (parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji) {
						cntrlWyborKont.DajKontaWgDefinicjiDoTabeliTymczasowej(okresO, parametry.WyborKontSymbol, parametry.WyborKontSymbolPrywatny ? upr.Login : "");
					} else {
						cntrlWyborKont.DajKontaWgDefinicjiDoTabeliTymczasowej(okresO, parametry.WyborKontWprowadzanyDefinicja);
					}
				}
				if (czyWyborDok) {
					cntrlWyborKont.WyborDokumentowTworzTabeleTymczasowa();
					if (parametry.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji) {
						cntrlWyborKont.DajDokumentyWgDefinicjiDoTabeliTymczasowej(okresO, parametry.WyborDokSymbol, parametry.WyborDokSymbolPrywatny, false);
					} else {
						cntrlWyborKont.DajDokumentyWgDefinicjiDoTabeliTymczasowej(okresO, parametry.WyborDokWprowadzanyDefinicja, false);
					}
				}

				string[] statusyDok = parametry.StatusDokumentow.Select(status => status.DajKod()).ToArray();

				foreach (var obroty in miesiaceDoNaliczenia) {
					//naliczenie obrotów miesięcznych
					FKDekrety.DajDekretyWOkresieWyborKontWyborDok(okresO, obroty.RokMiesiac, czyWyborKont, czyWyborDok, dsDekrety, statusyDok);
				}
				if (czyWyborKont) {
					cntrlWyborKont.WyborKontUsunTabeleTymczasowa();
				}
				if (czyWyborDok) {
					cntrlWyborKont.WyborDokumentowUsunTabeleTymczasowa();
				}
			}
		}

		/// <summary>
		/// Sumowanie dekretów do kont w okresie dla kolumn o nrach wybranych
		/// </summary>
		/// <param name="konta"></param>
		/// <param name="kolumnyOkresu">numery kolumn z podanego okresu</param>
		/// <param name="dekretyWOkresie"></param>
		private void SumujDekretyDoKontWOkresie(KontaDoZestObrotySalda[] konta, short[] kolumnyOkresu, DSFKDekrety.FKDekrety_KwotyRow[] dekretyWOkresie) {
			// The controller is only used for its booking helper.
			CntrlOkresySprawozdawcze cntrlOkresySprawozdawcze = new CntrlOkresySprawozdawcze(upr, okres);
			//naliczenie obrotów
			var dsTpkObroty = new DSFKTPKObroty();
			foreach (DSFKDekrety.FKDekrety_KwotyRow dekretWOkresie in dekretyWOkresie) {
				//WYmagane jet by w obiekcie danych okresem był 0, 0, do korekt lat, bo inaczej suma wyjdze nie tam gdzie trzeba
				var rok = dekretWOkresie.Rok;
				var mies = dekretWOkresie.Mies;
				// Rok and Mies are zeroed for the duration of the booking call.
				// NaliczenieObrotowKontaIWaluta then files every decree into one row per account
				// instead of one row per year and month. Without this, corrections from earlier
				// years would be summed under a different period key. The original values are put
				// back right after both sides are booked, so the caller's rows come back
				// unchanged.
				dekretWOkresie.Rok = 0;
				dekretWOkresie.Mies = 0;
				if (!dekretWOkresie.IsKontoWNNull()) {
					cntrlOkresySprawozdawcze.NaliczenieObrotowKontaIWaluta(dekretWOkresie, dsTpkObroty, Pomocnicze.StronaEnum.WN);
				}
				if (!dekretWOkresie.IsKontoMANull()) {
					cntrlOkresySprawozdawcze.NaliczenieObrotowKontaIWaluta(dekretWOkresie, dsTpkObroty, Pomocnicze.StronaEnum.MA);
				}
				// Restores the decree's real year and month once both WN and MA turnovers have
				// been added to dsTpkObroty.
				dekretWOkresie.Rok = rok;
				dekretWOkresie.Mies = mies;
			}
			var porownywacz = new KontaDoZestObrotySaldaComparerWgKonta();
			var kontoPorow = new KontaDoZestObrotySalda();
			kontoPorow.DaneKonta = new XTPKOpisSkrot();
			foreach (DSFKTPKObroty.FKTPKObrotyRow tpkObroty in dsTpkObroty.FKTPKObroty) {
				kontoPorow.DaneKonta.Konto = tpkObroty.Konto;
				int indexKon = Array.BinarySearch(konta, kontoPorow, porownywacz);
				if (indexKon >= 0) {
					//znaleziono konto, które należy do zestawienia
					KontaDoZestObrotySalda kontoObrotySald = konta[indexKon];
					var kolNrs = kolumnyOkresu;
					foreach (var kol in kolNrs) {
						//dodanie kwot z obrotow do kont obrotów / sald
						KwotyDoZestObrotySalda kwotaKonto = kontoObrotySald.Kwoty.FirstOrDefault(k => k.NrKolWiersza == kol);
						if (kwotaKonto == null) {
							kwotaKonto = new KwotyDoZestObrotySalda {
								NrKolWiersza = kol
							};
							kontoObrotySald.Kwoty.Add(kwotaKonto);
						}
						kwotaKonto.ObrotyWN += tpkObroty.ObrotyWN;
						kwotaKonto.ObrotyMA += tpkObroty.ObrotyMA;
						// Currency turnovers are child rows of the account row and are added per
						// currency symbol.
						DSFKTPKObroty.FKTPKObrotyWalutaRow[] obrotyWaluty = tpkObroty.GetFKTPKObrotyWalutaRows();
						for (int iObroty = 0; iObroty < obrotyWaluty.Length; iObroty++) {
							DSFKTPKObroty.FKTPKObrotyWalutaRow obrotyWal = obrotyWaluty[iObroty];
							//waluta
							KwotyDoZestObrotySaldaWaluta kwotaKontoWaluta = kwotaKonto.KwotyWaluta.FirstOrDefault(kw => kw.SyWaluty == obrotyWal.SyWaluty);
							if (kwotaKontoWaluta == null) {
								kwotaKontoWaluta = new KwotyDoZestObrotySaldaWaluta {
									SyWaluty = obrotyWal.SyWaluty
								};
								kwotaKonto.KwotyWaluta.Add(kwotaKontoWaluta);
							}
							kwotaKontoWaluta.ObrotyWN += obrotyWal.ObrotyWN;
							kwotaKontoWaluta.ObrotyMA += obrotyWal.ObrotyMA;
							kwotaKontoWaluta.ObrotyWNWal += obrotyWal.ObrotyWalWN;
							kwotaKontoWaluta.ObrotyMAWal += obrotyWal.ObrotyWalMA;
						}
					}
				}
			}
		}

		/// <summary>
		/// Nalicznie kwot do zestawienia obrotów i sald - dla okresu rozliczeniowego dziennego
		/// </summary>
		/// <param name="okresO">okres operacyjny</param>
		/// <param name="parametry">parametry raportu</param>
		/// <param name="kolumnyOkresy">okresy dla kolumn zestawienia</param>
		/// <param name="konta">konta do zestawienia</param>
		private void NaliczenieObrotowDoZestawieniaOkresDz(int okresO, ParametryRaportu parametry, KolumnyOkresy[] kolumnyOkresy, KontaDoZestObrotySalda[] konta) {
			//wykonanie naliczania obrotów miesięcznych
			NaliczenieObrotowDoZestawieniaOkresMc(okresO, parametry, kolumnyOkresy, konta);
			//wykonanie naliczania obrotów dziennych
			var dniNaliczenia = kolumnyOkresy.Where(kolOkres => !kolOkres.CzyNaliczacMc)
				.GroupBy(kolOkres => kolOkres.PrzedzialCzasu)
				.Select(grupa => new { PrzedzialCzasu = grupa.Key, Kolumny = grupa.Select(gko => gko.NrKol).OrderBy(k => k).ToArray() });

			//wybranie kont do zestawienia bez sald
			CntrlZarzadzanieRaportami cntrlWyborKont = new CntrlZarzadzanieRaportami(upr, okres);
			// The document selection is loaded into memory here, because daily decrees are
			// filtered in code rather than through a temporary table.
			DSWybDok dsWybranychDekretow = null;
			bool czyWyborDok = CzyWyborDok(parametry);
			if (czyWyborDok) {
				dsWybranychDekretow = new DSWybDok();
				if (parametry.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji) {
					cntrlWyborKont.DajDokumentyWgDefinicji(okresO, parametry.WyborDokSymbol, parametry.WyborDokSymbolPrywatny, false, dsWybranychDekretow.WyborDok);
				} else {
					cntrlWyborKont.DajDokumentyWgDefinicji(okresO, parametry.WyborDokWprowadzanyDefinicja, false, dsWybranychDekretow.WyborDok);
				}
			}

			bool czyWyborKont = CzyWyborKont(parametry);
			using (IoC.DajObiekt<ITransakcjaBD>()) {
				if (czyWyborKont) {
					cntrlWyborKont.WyborKontTworzTabeleTymczasowa();
					if (parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji) {
						cntrlWyborKont.DajKontaWgDefinicjiDoTabeliTymczasowej(okresO, parametry.WyborKontSymbol, parametry.WyborKontSymbolPrywatny ? upr.Login : "");
					} else {
						cntrlWyborKont.DajKontaWgDefinicjiDoTabeliTymczasowej(okresO, parametry.WyborKontWprowadzanyDefinicja);
					}
				}
				var statusyDok = parametry.StatusDokumentow.Select(status => status.DajKod()).ToArray();
				foreach (var dzienne in dniNaliczenia) {
					//naliczenie obrotów dziennych
					DSFKDekrety dsDekrety = new DSFKDekrety();
					if (czyWyborKont) {
						// Daily turnovers are always read by booking date.
						FKDekrety.DajKwotyDekretowWyborKont(okresO, null, null, true, dzienne.PrzedzialCzasu, RodzajDatRozrEnum.WgDatyKsiegowej, null, dsDekrety.FKDekrety_Kwoty, statusyDok);
					} else {
						FKDekrety.DajKwotyDekretow(okresO, null, true, dzienne.PrzedzialCzasu, RodzajDatRozrEnum.WgDatyKsiegowej, (string)null, (string)null, dsDekrety.FKDekrety_Kwoty, statusyDok);
					}
					//uzgodnienie z wybranymi dokumentami
					if (czyWyborDok) {
						// Rows are removed from the end so that the indexes still to be visited
						// stay valid.
						for (int iDekrety = dsDekrety.FKDekrety_Kwoty.Count - 1; iDekrety >= 0; iDekrety--) {
							DSFKDekrety.FKDekrety_KwotyRow dekagr = dsDekrety.FKDekrety_Kwoty[iDekrety];
							// A decree is kept only when its document is in the selected set,
							// matched by period, year, month and document number.
							if (dsWybranychDekretow.WyborDok.FindByOkresORokMiesDowodNr(dekagr.OkresO, dekagr.Rok, dekagr.Mies, dekagr.DowodNr) == null) {
								dsDekrety.FKDekrety_Kwoty.RemoveFKDekrety_KwotyRow(dekagr);
							}
						}
					}
					SumujDekretyDoKontWOkresie(konta, dzienne.Kolumny, dsDekrety.FKDekrety_Kwoty.ToArray());
				}
				if (czyWyborKont) {
					cntrlWyborKont.WyborKontUsunTabeleTymczasowa();
				}
			}
		}

		/// <summary> propaguje wartości do kont wyższego rzędu</summary>
		/// <param name="konta">konta zwrócone przez rozwinięcie</param>
		/// <param name="znakiKonta"></param>
		private void PropagujWartosciDoKontWyzszegoRzedu(KontaDoZestObrotySalda[] konta, XInfra.ZnakiSpecjalneKonta znakiKonta) {
			Stack<KontaDoZestObrotySalda> kontaStack = new Stack<KontaDoZestObrotySalda>();
			int maxPoziom = 0;
			if (konta.Length > 0) {
				// Despite its name, maxPoziom holds the smallest level found among the accounts.
				// Every account deeper than that level passes its amounts up to its parent. For
				// levels 0, 1 and 2, accounts at levels 1 and 2 are rolled up and level 0 only
				// receives sums.
				maxPoziom = konta.Select(k => k.DaneKonta.Poziom).Min();
			}
			//wyczyszczenie kwot kont nieksięgowalnych
			for (int iKol = konta.Length - 1; iKol >= 0; iKol--) {
				KontaDoZestObrotySalda konto = konta[iKol];
				if (!konto.DaneKonta.Ksiegowalny) {
					konto.Kwoty.Clear();
				}
			}

			// The walk runs bottom-up over an array where children follow their parent. A parent's
			// running total is kept on the stack and is complete by the time the walk reaches the
			// parent row.
			for (int iKol = konta.Length - 1; iKol >= 0; iKol--) {
				KontaDoZestObrotySalda konto = konta[iKol];
				if (!konto.DaneKonta.Ksiegowalny && kontaStack.Count > 0) {
					KontaDoZestObrotySalda kontaRoot = kontaStack.Peek();
					//jezeli dopisany ostatni w stos dotyczy wiersza nad nim, wpchnięto do liczenia sum wartości z niego jeżeli jest root konta
					if (kontaRoot.WyborKontoPrezentacja == konto.WyborKontoPrezentacja) {
						kontaStack.Pop();//zdjęto ten ostatni dla któego trewba naliczyć obrot, bo jego dzieci zostały przesunięte
										 //przeniosienie sum do analityki ze stosu
						konto.Kwoty.AddRange(kontaRoot.Kwoty);
					}
				}
				if (konto.DaneKonta.Poziom > maxPoziom) {
					//dodanie elementu root o poziom wyżej lub dostosowanie sumowania jezeli jest to root dodany wcześniej
					string rootTPK = XTPKOpis.DajKontoNadrzedne(konto.WyborKontoPrezentacja, znakiKonta);
					KontaDoZestObrotySalda root = null;
					//jezeli root został dodany już do stosu to trzeba go wykorzystać niezależnie od poziomu
					if (kontaStack.Count > 0) {
						root = kontaStack.Peek();
					}
					// A new aggregate is pushed only when the top of the stack is not already this
					// row's parent. Consecutive siblings therefore add into one shared aggregate.
					if (root == null || root.WyborKontoPrezentacja != rootTPK) {
						root = new KontaDoZestObrotySalda();
						root.WyborKontoPrezentacja = rootTPK;
						kontaStack.Push(root);
					}
					// Only turnovers (PLN and per currency) are summed upward. Balances and report
					// amounts are computed later, by WykonajNaliczenieFunkcji.
					foreach (KwotyDoZestObrotySalda kwota in konto.Kwoty) {
						KwotyDoZestObrotySalda kwotaRoota = root.Kwoty.FirstOrDefault(k => k.NrKolWiersza == kwota.NrKolWiersza);
						if (kwotaRoota == null) {
							kwotaRoota = new KwotyDoZestObrotySalda {
								NrKolWiersza = kwota.NrKolWiersza
							};
							root.Kwoty.Add(kwotaRoota);
						}
						kwotaRoota.ObrotyWN += kwota.ObrotyWN;
						kwotaRoota.ObrotyMA += kwota.ObrotyMA;
						foreach (KwotyDoZestObrotySaldaWaluta kwotaWaluta in kwota.KwotyWaluta) {
							KwotyDoZestObrotySaldaWaluta kwotaWalRoota = kwotaRoota.KwotyWaluta.FirstOrDefault(kw => kw.SyWaluty == kwotaWaluta.SyWaluty);
							if (kwotaWalRoota == null) {
								kwotaWalRoota = new KwotyDoZestObrotySaldaWaluta {
									SyWaluty = kwotaWaluta.SyWaluty
								};
								kwotaRoota.KwotyWaluta.Add(kwotaWalRoota);
							}
							kwotaWalRoota.ObrotyWN += kwotaWaluta.ObrotyWN;
							kwotaWalRoota.ObrotyMA += kwotaWaluta.ObrotyMA;
							kwotaWalRoota.ObrotyWNWal += kwotaWaluta.ObrotyWNWal;
							kwotaWalRoota.ObrotyMAWal += kwotaWaluta.ObrotyMAWal;
						}
					}
				}
			}
		}

		/// <summary>
		/// Sprawdzenie czy w parametrach wybrano konta do zestawienia
		/// </summary>
		/// <param name="parametry">parametry raportu</param>
		/// <returns>true jeżeli wybrano konta</returns>
		private bool CzyWyborKont(ParametryRaportu parametry) {
			bool czyWybor = false;
			if (parametry.WyborKontMetoda.HasValue) {
				if ((parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji && !string.IsNullOrEmpty(parametry.WyborKontSymbol))
					|| (parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.Wprowadzany && parametry.WyborKontWprowadzanyDefinicja != null && parametry.WyborKontWprowadzanyDefinicja.Length > 0)) {
					czyWybor = true;
				}
			}
			return czyWybor;
		}

		/// <summary>
		/// Sprawdzenie czy w parametrach wybrano dokumenty do zestawienia
		/// </summary>
		/// <param name="parametry">parametry raportu</param>
		/// <returns>true jeżeli wybrano dokumenty</returns>
		private bool CzyWyborDok(ParametryRaportu parametry) {
			bool czyWybor = false;
			if (parametry.WyborDokMetoda.HasValue) {
				if ((parametry.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji && !string.IsNullOrEmpty(parametry.WyborDokSymbol))
					|| (parametry.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.Wprowadzany && parametry.WyborDokWprowadzanyDefinicja != null && parametry.WyborDokWprowadzanyDefinicja.Length > 0)) {
					czyWybor = true;
				}
			}
			return czyWybor;
		}

		/// <summary>
		/// Wykonanie naliczenia funkcji dla kont wg wzorca prezentacji z parametrów raportu
		/// </summary>
		/// <param name="parametry">parametry raportu</param>
		/// <param name="konta">konta do naliczenia</param>
		private void WykonajNaliczenieFunkcji(ParametryRaportu parametry, KontaDoZestObrotySalda[] konta) {
			DSObrotySalda dsObrotySalda = new DSObrotySalda();
			DajFunkcjeDlaWzorcaPrezentacji(okres.okresO, parametry.WzorzecPrezentacji, parametry.WzorzecPrezentacjiPrywatny, dsObrotySalda.FKObrotySaldaWzorceSzablony);
			WykonajNaliczenieFunkcji(okres.okresO, konta, dsObrotySalda.FKObrotySaldaWzorceSzablony);
		}

		/// <summary>
		/// Wykonanie naliczenia funkcji dla kont, rodzic konta wyznaczany jest z konta nadrzędnego
		/// </summary>
		/// <param name="okresO">okres operacyjny</param>
		/// <param name="konta">konta do naliczenia</param>
		/// <param name="dtFunkcje">funkcje kolumn zestawienia</param>
		private void WykonajNaliczenieFunkcji(int okresO, KontaDoZestObrotySalda[] konta, DSObrotySalda.FKObrotySaldaWzorceSzablonyDataTable dtFunkcje) {
			WykonajNaliczenieFunkcji(okresO, konta, dtFunkcje, null);
		}

		/// <summary>
		/// Wykonanie naliczenia funkcji obrotów i sald dla kont
		/// </summary>
		/// <param name="okresO">okres operacyjny</param>
		/// <param name="konta">konta do naliczenia</param>
		/// <param name="dtFunkcje">funkcje kolumn zestawienia</param>
		/// <param name="dajKluczRodzica">wyznaczenie klucza konta nadrzędnego, null - wg konta nadrzędnego w planie kont</param>
		private void WykonajNaliczenieFunkcji(int okresO, KontaDoZestObrotySalda[] konta, DSObrotySalda.FKObrotySaldaWzorceSzablonyDataTable dtFunkcje, Func<KontaDoZestObrotySalda, string> dajKluczRodzica) {
			Dictionary<short, string> funkcjeKolumn = dtFunkcje.Cast<DSObrotySalda.FKObrotySaldaWzorceSzablonyRow>().ToDictionary(r => r.WzrObrSaldaNrKolWiersza, r => r.FunObrSaldaSymb);
			foreach (KontaDoZestObrotySalda konto in konta) {
				string stronaSalda = konto.DaneKonta.StronaSalda;
				foreach (KwotyDoZestObrotySalda kwota in konto.Kwoty) {
					// Every amount column must exist in the template. A NrKolWiersza that is not
					// in dtFunkcje throws KeyNotFoundException.
					switch (funkcjeKolumn[kwota.NrKolWiersza]) {
						case "BOObrotyWN":
						case "ObrotyWNMc":
						case "ObrotyWNOkr":
						case "ObrotyNarastWNBezBO":
						case "ObrotyNarastWNzBO":
							kwota.KwotaZest1 = kwota.ObrotyWN;
							foreach (KwotyDoZestObrotySaldaWaluta kwotaWaluta in kwota.KwotyWaluta) {
								kwotaWaluta.KwotaZest1 = kwotaWaluta.ObrotyWN;
								kwotaWaluta.KwotaZest1Wal = kwotaWaluta.ObrotyWNWal;
							}
							break;
						case "BOObrotyMA":
						case "ObrotyMAMc":
						case "ObrotyMAOkr":
						case "ObrotyNarastMABezBO":
						case "ObrotyNarastMAzBO":
							kwota.KwotaZest1 = kwota.ObrotyMA;
							foreach (KwotyDoZestObrotySaldaWaluta kwotaWaluta in kwota.KwotyWaluta) {
								kwotaWaluta.KwotaZest1 = kwotaWaluta.ObrotyMA;
								kwotaWaluta.KwotaZest1Wal = kwotaWaluta.ObrotyMAWal;
							}
							break;
						case "SaldoWNOkr":
						case "BOSaldoWN":
						case "SaldoWNMc":
						case "SaldoNarastWNBezBO":
						case "SaldoNarastWNzBO":
							if (stronaSalda == "WN" || stronaSalda == "WM") {
								// For a two-sided "WM" account, a negative balance on this side is
								// shown as 0, because it belongs on the other side. For WN 50 and
								// MA 80, the WN balance is 0 and the MA balance column shows 30.
								bool tylkoDodatnie = stronaSalda == "WM";
								decimal saldo = kwota.ObrotyWN - kwota.ObrotyMA;
								if (tylkoDodatnie) {
									saldo = Math.Max(0, saldo);
								}
								kwota.KwotaZest1 = saldo;
								kwota.PersaldoWN = saldo;
								foreach (KwotyDoZestObrotySaldaWaluta kwotaWaluta in kwota.KwotyWaluta) {
									decimal saldoPln = kwotaWaluta.ObrotyWN - kwotaWaluta.ObrotyMA;
									decimal saldoWal = kwotaWaluta.ObrotyWNWal - kwotaWaluta.ObrotyMAWal;
									if (tylkoDodatnie) {
										saldoPln = Math.Max(0, saldoPln);
										saldoWal = Math.Max(0, saldoWal);
									}
									kwotaWaluta.KwotaZest1 = saldoPln;
									kwotaWaluta.PersaldoWNPln = saldoPln;
									kwotaWaluta.KwotaZest1Wal = saldoWal;
									kwotaWaluta.PersaldoWNWal = saldoWal;
								}
							} else if (stronaSalda == "MA") {
								kwota.KwotaZest1 = 0;
								kwota.PersaldoWN = 0;
								foreach (KwotyDoZestObrotySaldaWaluta kwotaWaluta in kwota.KwotyWaluta) {
									kwotaWaluta.KwotaZest1 = 0;
									kwotaWaluta.PersaldoWNPln = 0;
									kwotaWaluta.KwotaZest1Wal = 0;
									kwotaWaluta.PersaldoWNWal = 0;
								}
							}
							break;
						case "SaldoMAOkr":
						case "BOSaldoMA":
						case "SaldoMAMc":
						case "SaldoNarastMABezBO":
						case "SaldoNarastMAzBO":
							if (stronaSalda == "WN") {
								kwota.KwotaZest1 = 0;
								kwota.PersaldoMA = 0;
								foreach (KwotyDoZestObrotySaldaWaluta kwotaWaluta in kwota.KwotyWaluta) {
									kwotaWaluta.KwotaZest1 = 0;
									kwotaWaluta.PersaldoMAPln = 0;
									kwotaWaluta.KwotaZest1Wal = 0;
									kwotaWaluta.PersaldoMAWal = 0;
								}
							} else if (stronaSalda == "MA" || stronaSalda == "WM") {
								bool tylkoDodatnie = stronaSalda == "WM";
								decimal saldo = kwota.ObrotyMA - kwota.ObrotyWN;
								if (tylkoDodatnie) {
									saldo = Math.Max(0, saldo);
								}
								kwota.KwotaZest1 = saldo;
								kwota.PersaldoMA = saldo;
								foreach (KwotyDoZestObrotySaldaWaluta kwotaWaluta in kwota.KwotyWaluta) {
									decimal saldoPln = kwotaWaluta.ObrotyMA - kwotaWaluta.ObrotyWN;
									decimal saldoWal = kwotaWaluta.ObrotyMAWal - kwotaWaluta.ObrotyWNWal;
									if (tylkoDodatnie) {
										saldoPln = Math.Max(0, saldoPln);
										saldoWal = Math.Max(0, saldoWal);
									}
									kwotaWaluta.KwotaZest1 = saldoPln;
									kwotaWaluta.PersaldoMAPln = saldoPln;
									kwotaWaluta.KwotaZest1Wal = saldoWal;
									kwotaWaluta.PersaldoMAWal = saldoWal;
								}
							}
							break;
						case "ObrotySaldaBO":
						case "ObrotySaldaMc":
						case "ObrotySaldaNarastBezBO":
						case "ObrotySaldaNarastZBO":
						case "ObrotySaldaOkr":
							bool saldoPoStronieWN;
							if (stronaSalda == "WN") {
								saldoPoStronieWN = true;
							} else if (stronaSalda == "MA") {
								saldoPoStronieWN = false;
							} else if (stronaSalda == "WM") {
								// For "WM" the balance goes to WN when WN turnover exceeds MA.
								// Equal turnovers put a zero balance on MA.
								saldoPoStronieWN = kwota.ObrotyMA < kwota.ObrotyWN;
							} else {
								// An unknown balance side leaves the per-side balances unchanged
								// for the combined functions.
								break;
							}
							if (saldoPoStronieWN) {
								kwota.PersaldoWN = kwota.ObrotyWN - kwota.ObrotyMA;
								kwota.PersaldoMA = 0;
								foreach (KwotyDoZestObrotySaldaWaluta kwotaWaluta in kwota.KwotyWaluta) {
									kwotaWaluta.PersaldoWNPln = kwotaWaluta.ObrotyWN - kwotaWaluta.ObrotyMA;
									kwotaWaluta.PersaldoMAPln = 0;
									kwotaWaluta.PersaldoWNWal = kwotaWaluta.ObrotyWNWal - kwotaWaluta.ObrotyMAWal;
									kwotaWaluta.PersaldoMAWal = 0;
								}
							} else {
								kwota.PersaldoWN = 0;
								kwota.PersaldoMA = kwota.ObrotyMA - kwota.ObrotyWN;
								foreach (KwotyDoZestObrotySaldaWaluta kwotaWaluta in kwota.KwotyWaluta) {
									kwotaWaluta.PersaldoWNPln = 0;
									kwotaWaluta.PersaldoMAPln = kwotaWaluta.ObrotyMA - kwotaWaluta.ObrotyWN;
									kwotaWaluta.PersaldoWNWal = 0;
									kwotaWaluta.PersaldoMAWal = kwotaWaluta.ObrotyMAWal - kwotaWaluta.ObrotyWNWal;
								}
							}
							break;
					}
				}
			}

			//salda dwustronne wyliczane są dla wszystkich funkcji poza funkcjami obrotów
			string[] funkcjeObrotow = {
				"BOObrotyWN", "ObrotyWNMc", "ObrotyWNOkr", "ObrotyNarastWNBezBO", "ObrotyNarastWNzBO",
				"BOObrotyMA", "ObrotyMAMc", "ObrotyMAOkr", "ObrotyNarastMABezBO", "ObrotyNarastMAzBO"
			};
			var funkcjeSald = dtFunkcje.Cast<DSObrotySalda.FKObrotySaldaWzorceSzablonyRow>().Where(r => !funkcjeObrotow.Contains(r.FunObrSaldaSymb));
			// If no parent key function is passed, the parent comes from the chart of accounts via
			// KontoTPK.
			if (dajKluczRodzica == null) {
				ZnakiSpecjalneKonta znakiSpecjalneKonta = FKParGlob.DajZnakiSpecjalneKonta(okresO);
				dajKluczRodzica = konto => XTPKOpis.DajKontoNadrzedne(konto.KontoTPK, znakiSpecjalneKonta);
			}
			foreach (DSObrotySalda.FKObrotySaldaWzorceSzablonyRow funkcja in funkcjeSald) {
				short kolumna = funkcja.WzrObrSaldaNrKolWiersza;
				Dictionary<string, Pomocnicze.Obroty> obrotyRodzicow = new Dictionary<string, Pomocnicze.Obroty>();
				// The loop runs from the end so children are seen before their parents. Each child
				// adds its two-sided balance into obrotyRodzicow under the parent key. The parent
				// row then takes that sum and removes it from the dictionary. The array must list
				// children after their parent, otherwise the parent reads an empty total.
				for (int iKonto = konta.Length - 1; iKonto >= 0; iKonto--) {
					KontaDoZestObrotySalda konto = konta[iKonto];
					//salda dwustronne tylko dla kont o saldzie debetowym
					if (konto.DaneKonta.JakieSaldo != "D") {
						continue;
					}
					KwotyDoZestObrotySalda kwota = konto.Kwoty.FirstOrDefault(k => k.NrKolWiersza == kolumna);
					if (kwota == null) {
						continue;
					}
					string kluczRodzica = dajKluczRodzica(konto);
					Pomocnicze.Obroty obrotyDoRodzica;
					// A bookable account's two-sided balance is its own per-side balance. A
					// summary account's two-sided balance is the sum of its children's WN and MA
					// per-side balances kept separately. For children at WN 100 and MA 40, the
					// parent shows WN 100 and MA 40, not a net 60.
					if (konto.DaneKonta.Ksiegowalny) {
						kwota.SaldoDwustronneWN = kwota.PersaldoWN;
						kwota.SaldoDwustronneMA = kwota.PersaldoMA;
						obrotyDoRodzica = new Pomocnicze.Obroty { ObrotyWN = kwota.PersaldoWN, ObrotyMA = kwota.PersaldoMA };
					} else {
						//suma sald kont podrzędnych
						if (obrotyRodzicow.TryGetValue(konto.KontoTPK, out obrotyDoRodzica)) {
							obrotyRodzicow.Remove(konto.KontoTPK);
						} else {
							obrotyDoRodzica = new Pomocnicze.Obroty();
						}
						kwota.SaldoDwustronneWN = obrotyDoRodzica.ObrotyWN;
						kwota.SaldoDwustronneMA = obrotyDoRodzica.ObrotyMA;
					}
					// The side is read from the function symbol. "ObrotySalda..." symbols contain
					// neither WN nor MA, so KwotaZest2 is left unchanged for them.
					if (funkcja.FunObrSaldaSymb.Contains("WN")) {
						kwota.KwotaZest2 = kwota.SaldoDwustronneWN;
					} else if (funkcja.FunObrSaldaSymb.Contains("MA")) {
						kwota.KwotaZest2 = kwota.SaldoDwustronneMA;
					}
					if (kluczRodzica != null) {
						Pomocnicze.Obroty obrotyRodzica;
						if (!obrotyRodzicow.TryGetValue(kluczRodzica, out obrotyRodzica)) {
							obrotyRodzica = new Pomocnicze.Obroty();
							obrotyRodzicow.Add(kluczRodzica, obrotyRodzica);
						}
						obrotyRodzica.ObrotyWN = obrotyRodzica.ObrotyWN + obrotyDoRodzica.ObrotyWN;
						obrotyRodzica.ObrotyMA = obrotyRodzica.ObrotyMA + obrotyDoRodzica.ObrotyMA;
					}
				}
			}
		}

		/// <summary>
		/// Wyliczenie sumy zestawienia
		/// </summary>
		/// <param name="okresO">okres operacyjny</param>
		/// <param name="dane">dane do raportu</param>
		/// <param name="parametry">parametry raportu</param>
		/// <param name="poziomSumowania">poziom zliczania kont</param>
		/// <param name="sumaKontaBilansowe">suma kont bilansowych</param>
		/// <param name="sumaKontaPozabilansowe">suma kont pozabilansowych</param>
		public void WyliczSumeZestawienia(int okresO, KontaDoZestObrotySalda[] dane, ParametryRaportu parametry, PoziomSumowaniaEnum poziomSumowania, out Dictionary<int, SumaZestawienia[]> sumaKontaBilansowe, out Dictionary<int, SumaZestawienia[]> sumaKontaPozabilansowe) {
			sumaKontaBilansowe = new Dictionary<int, SumaZestawienia[]>();
			sumaKontaPozabilansowe = new Dictionary<int, SumaZestawienia[]>();
			if (string.IsNullOrEmpty(parametry.WzorzecPrezentacji)) {
				return;
			}
			DSObrotySalda ds = new DSObrotySalda();
			DajFunkcjeDlaWzorcaPrezentacji(okresO, parametry.WzorzecPrezentacji, parametry.WzorzecPrezentacjiPrywatny, ds.FKObrotySaldaWzorceSzablony);
			XInfra.ZnakiSpecjalneKonta znakiKonta = FKParGlob.DajZnakiSpecjalneKonta(okresO);
			for (int i = 0; i < dane.Length; i++) {
				KontaDoZestObrotySalda konto = dane[i];
				KontaDoZestObrotySalda nastepnyRec = i < dane.Length - 1 ? dane[i + 1] : null;
				bool czyLiczyc = false;
				List<int> poziomy = new List<int> { konto.DaneKonta.Poziom };
				if (parametry.CzyObrotowkaCit) {
					// In a CIT report only bookable accounts are summed, all into level
					// POZIOM_SUMY_CIT. This avoids counting tag totals again.
					czyLiczyc = konto.DaneKonta.Ksiegowalny;
					poziomy = new List<int> { POZIOM_SUMY_CIT };
				} else if (konto.DaneKonta.Poziom >= 0) {
					switch (poziomSumowania) {
						case PoziomSumowaniaEnum.TylkoSyntetyka: {
								czyLiczyc = konto.DaneKonta.Poziom == 0;
								break;
							}
						case PoziomSumowaniaEnum.KazdyPoziom: {
								czyLiczyc = true;
								break;
							}
						case PoziomSumowaniaEnum.SyntetykaIOstatniaAnalityka: {
								if (konto.DaneKonta.Poziom == 0) {
									czyLiczyc = true;
								}
								// A row counts as last analytics when the next row is not its
								// direct child. Its amounts are then also added under the extra
								// level 99, which holds the total of last-level analytics.
								if (nastepnyRec == null || XInfra.XTPKOpis.DajKontoNadrzedne(nastepnyRec.KontoTPK, znakiKonta) != konto.KontoTPK) {
									czyLiczyc = true;
									poziomy.Add(99);
								}
								break;
							}
					}
				}
				//jezeli poprzedni był poziom kont rozliczeniowych to oznacza że trzeba była wykonać sumę dla tych poziomów
				if (czyLiczyc) {
					foreach (var poziom in poziomy) {
						// Off-balance accounts ("P") are totalled separately from all the others.
						if (konto.DaneKonta.TpKonta == "P") {
							NaliczSumeWydawnictwa(parametry, poziom, konto, ds, sumaKontaPozabilansowe);
						}
						else {
							NaliczSumeWydawnictwa(parametry, poziom, konto, ds, sumaKontaBilansowe);
						}
					}
				}
			}

		}


		/// <summary>
		/// Nalicza sumy dla konta
		/// </summary>
		/// <param name="parametry">parametry raportu</param>
		/// <param name="poziom"> lv2 hierarchy</param>
		/// <param name="konto"> konto </param>
		/// <param name="dsObrotySalda">schemat raportu</param>
		/// <param name="sumaWydawnictwa">odwołanie do struktury sum</param>
		public void NaliczSumeWydawnictwa(ParametryRaportu parametry, int poziom, KontaDoZestObrotySalda konto, DSObrotySalda dsObrotySalda, Dictionary<int, SumaZestawienia[]> sumaWydawnictwa) {
			if (!sumaWydawnictwa.ContainsKey(poziom)) {
				// A sum array is created lazily per level, one entry per template column, numbered
				// from 1.
				var sumaPoziomu = new SumaZestawienia[dsObrotySalda.FKObrotySaldaWzorceSzablony.Count];
				for (int i = 0; i < sumaPoziomu.Length; i++) {
					sumaPoziomu[i] = new SumaZestawienia { NrKol = i + 1 };
				}
				sumaWydawnictwa.Add(poziom, sumaPoziomu);
			}
			SumaZestawienia[] suma = sumaWydawnictwa[poziom];
			for (int i = 0; i < suma.Length; i++) {
				// Template column i is assumed to have column number i + 1, in table order. The
				// sums depend on numbering being contiguous from 1.
				KwotyDoZestObrotySalda kwota = konto.Kwoty.FirstOrDefault(k => k.NrKolWiersza == i + 1);
				if (kwota != null) {
					DSObrotySalda.FKObrotySaldaWzorceSzablonyRow szablon = dsObrotySalda.FKObrotySaldaWzorceSzablony[i];
					// With balances by account, debit-marked accounts add their two-sided balance
					// to the first sum. Every other case adds KwotaZest1.
					bool dodajSaldaDebetowe = parametry.Salda == SaldaEnum.TPK && konto.DaneKonta.JakieSaldo == "D" && CzyFunkcjaSald(szablon.FunObrSaldaSymb);
					bool dodajSaldaTPK = parametry.Salda == SaldaEnum.TPKi && CzyFunkcjaSald(szablon.FunObrSaldaSymb);//j.w. tutaj wykazuj efekt przy nieujemnych
					// With TPK balances, the second sum takes KwotaZest1 for non-debit accounts
					// and the two-sided balance for debit accounts.
					bool dodajSaldaTPKNieDebetowe = dodajSaldaTPK && konto.DaneKonta.JakieSaldo != "D";
					var sumaZlicz = suma[i];
					if (dodajSaldaDebetowe) {
						sumaZlicz.SumaKwota1 += kwota.KwotaZest2;
					} else {
						sumaZlicz.SumaKwota1 += kwota.KwotaZest1;
					}
					if (dodajSaldaTPK) {
						if (dodajSaldaTPKNieDebetowe) {
							sumaZlicz.SumaKwota2 += kwota.KwotaZest1;
						} else {
							sumaZlicz.SumaKwota2 += kwota.KwotaZest2;
						}
					}
					foreach (KwotyDoZestObrotySaldaWaluta kwotaWaluta in kwota.KwotyWaluta) {
						SumaZestawieniaWaluta sumaZliczWaluta = sumaZlicz.SumaWaluta.FirstOrDefault(k => k.SyWaluty == kwotaWaluta.SyWaluty);
						if (sumaZliczWaluta == null) {
							sumaZliczWaluta = new SumaZestawieniaWaluta {
								SyWaluty = kwotaWaluta.SyWaluty
							};
							sumaZlicz.SumaWaluta.Add(sumaZliczWaluta);
						}
						if (dodajSaldaDebetowe) {
							sumaZliczWaluta.SumaKwota1Wal += kwotaWaluta.KwotaZest2Wal;
						} else {
							sumaZliczWaluta.SumaKwota1Wal += kwotaWaluta.KwotaZest1Wal;
						}
						if (dodajSaldaTPK) {
							if (dodajSaldaTPKNieDebetowe) {
								sumaZliczWaluta.SumaKwota2Wal += kwotaWaluta.KwotaZest1Wal;
							} else {
								sumaZliczWaluta.SumaKwota2Wal += kwotaWaluta.KwotaZest2Wal;
							}
						}
					}
				}
			}


		}

		/// <summary>
		/// Ustawienie salda dla funkcji rodzica sald na podstawie funkcji dziecka salda
		/// </summary>
		/// <param name="funObrSaldaSymb">funkcja dziecka salda</param>
		/// <returns>funkcja rodzica salda</returns>
		private string DajFunkcjeStronyPrzeciwnejDoSaldaSald(string funObrSaldaSymb) {
			switch (funObrSaldaSymb) {
				case "BOSaldoWN": return "BOSaldoMA";
				case "BOSaldoMA": return "BOSaldoWN";
				case "SaldoWNMc": return "SaldoMAMc";
				case "SaldoMAMc": return "SaldoWNMc";
				case "SaldoWNOkr": return "SaldoMAOkr";
				case "SaldoMAOkr": return "SaldoWNOkr";
				case "SaldoNarastWNBezBO": return "SaldoNarastMABezBO";
				case "SaldoNarastMABezBO": return "SaldoNarastWNBezBO";
				case "SaldoNarastWNzBO": return "SaldoNarastMAzBO";
				case "SaldoNarastMAzBO": return "SaldoNarastWNzBO";
				default: return null;
			}
		}

		/// <summary>
		/// Pobranie informacji czy funkcja jest funkcją wyliczającą saldo
		/// </summary>
		/// <param name="funObrSaldaSymb">funkcja</param>
		/// <returns>true dla fukcji wyliczających saldo, false dla funkcji wyliczajacych obrot</returns>
		public bool CzyFunkcjaSald(string funObrSaldaSymb) {
			// Any symbol containing "Saldo" counts as a balance function, including the combined
			// "ObrotySalda..." ones. Null gives false.
			return funObrSaldaSymb != null && funObrSaldaSymb.Contains("Saldo");
		}

		/// <summary>
		/// Wyliczenie sald SA
		/// </summary>
		/// <param name="dane">dane zestawienia</param>
		/// <param name="dsObrotySalda">DS obrotów i sald</param>
		/// <returns>salda SA</returns>
		public SumaZestawienia[] WyliczSaldoSald(SumaZestawienia[] dane, DSObrotySalda dsObrotySalda, bool pominKolumnyBezSald) {
			SumaZestawienia[] sumySa = new SumaZestawienia[dane.Length];

			for (int i = 0; i < dane.Length; i++) {
				var suma = dane[i];
				var szablon = dsObrotySalda.FKObrotySaldaWzorceSzablony[i];
				bool czyFunkcjaSald = CzyFunkcjaSald(szablon.FunObrSaldaSymb);
				SumaZestawienia saSuma = null;
				//Jeżeli pomijanie kolumn bez sald to Czy jest funkacja sald && pomijanie kolumn bez sald == true
				//Jęszeli włączone i nie ma funkcji salda to false
				if(czyFunkcjaSald || !pominKolumnyBezSald) {
					saSuma = new SumaZestawienia();
					saSuma.NrKol = suma.NrKol;
					saSuma.SumaKwota1 = 0;
					saSuma.SumaKwota2 = 0;
					if(suma.SumaWaluta != null) {
						saSuma.SumaWaluta = new List<SumaZestawieniaWaluta>();
						foreach(var sumaWaluta in suma.SumaWaluta) {
							var saSumaWaluta = new SumaZestawieniaWaluta();
							saSumaWaluta.SyWaluty = sumaWaluta.SyWaluty;
							saSumaWaluta.SumaKwota1Wal = 0;
							saSumaWaluta.SumaKwota2Wal = 0;
							saSuma.SumaWaluta.Add(saSumaWaluta);
						}
					}
				}
				sumySa[i] = saSuma;
				if (czyFunkcjaSald) {
					string funkcjaPrzeciwna = DajFunkcjeStronyPrzeciwnejDoSaldaSald(szablon.FunObrSaldaSymb);
					if (funkcjaPrzeciwna != null) {
						int idxPrzeciwna = dsObrotySalda.FKObrotySaldaWzorceSzablony.FirstIndexOf(fun => fun.FunObrSaldaSymb == funkcjaPrzeciwna);
						// Without an opposite-side column in the template, the SA value stays 0.
						if (idxPrzeciwna >= 0) {
							var sumaPrzeciwna = dane[idxPrzeciwna];
							// The SA value is this side minus the opposite side, and never below
							// 0. For WN 500 and MA 300, SA WN is 200 and SA MA is 0.
							saSuma.SumaKwota1 = Math.Max(0, suma.SumaKwota1 - sumaPrzeciwna.SumaKwota1);
							if (suma.SumaWaluta != null && sumaPrzeciwna.SumaWaluta != null) {
								for (int iSumaWaluta = 0; iSumaWaluta < suma.SumaWaluta.Count; iSumaWaluta++) {
									var sumaWaluta = suma.SumaWaluta[iSumaWaluta];
									var w_sumaWalutaPrzeciwna = sumaPrzeciwna.SumaWaluta.FirstOrDefault(s => s.SyWaluty == sumaWaluta.SyWaluty);
									if(w_sumaWalutaPrzeciwna != null) {
										// Currency entries are matched by symbol. Entries for a
										// currency without a counterpart stay 0.
										saSuma.SumaWaluta[iSumaWaluta].SumaKwota1Wal = Math.Max(0, sumaWaluta.SumaKwota1Wal - w_sumaWalutaPrzeciwna.SumaKwota1Wal);
									}
								}
							}
						}
					}
				}
			}

			return sumySa;
		}

		/// <summary>
		/// Pobranie listy kont TPK wraz z opisem pomijając syntetykę 
		/// </summary>
		/// <param name="okresO">Okres Operacyjny</param>
		/// <returns>Tablicę XTPKOpisSkrot posortowaną po pozem syntetyczności</returns>
		private XTPKOpisSkrot[] DajXTPKOpisWszystkoSkrotStatusNieMinusJedenZCache(int okresO) {
			// The key includes the operating period, so periods do not share entries.
			// MemoryCache.Default is process-wide, so every controller instance sees the same
			// array.
			var cacheKey = $"CntrlObrotySalda|XTPKOpisSkrot|{okresO}";
			var listaXTPKOpis = obrotySaldaCache[cacheKey] as XTPKOpisSkrot[];
			if (listaXTPKOpis == null) {
				listaXTPKOpis = XTPKOpis.DajWszystkoSkrotStatusNieMinusJeden(okresO);
				var itemCache = new System.Runtime.Caching.CacheItem(cacheKey, listaXTPKOpis);
				// A sliding one-minute expiry: the array stays cached while it is read at least
				// once a minute. Changes to the chart of accounts may appear only after it
				// expires.
				var policyCache = new System.Runtime.Caching.CacheItemPolicy { SlidingExpiration = TimeSpan.FromMinutes(1) };
				obrotySaldaCache.Set(itemCache, policyCache);
			}
			return listaXTPKOpis;
		}
	}
}
