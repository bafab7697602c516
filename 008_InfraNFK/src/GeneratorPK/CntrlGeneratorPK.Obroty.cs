using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.PlanKont.ObrotySalda;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Caching;

namespace Infra.NFK.GeneratorPK
{
    public partial class CntrlGeneratorPK
    {
        /// <summary>
        /// Ustal datę obrotów od (przyjęte wszędzie jest, że datę od widzimy, a tutaj ustalamy datę do). Ustalamy na
        /// podstawie parametrów date do cechy.
        /// </summary>
        /// <param name="funkcja">Bazowa funkcja do ustalania obrotów i sald</param>
        private DateTime DajDzienObowOdDlaWskaznikaWgFunkcjiEtykiety(FKEtykietyFunkcjeWyk funkcja)
        {
            // The date is the last day of a month. The order of preference is the end year and
            // month, then the start year and month, then the month of this.okres.dataOd. A year of
            // 0 counts as not set.
            DateTime do_;

            // pobierz parametry funkcji etykiety
            FKEtykietyFunkcjeParam[] parametryFunkcjiEtykiety = this.DajParametryWykazuKwot(funkcja.okresO.Value, funkcja.grupaEtykiet, funkcja.kodFunkcjiEtykiet);

            // Only type 'O' is handled. 'R' and 'V' throw NotImplementedException, and any other
            // type throws ArgumentException.
            switch (funkcja.typFunkcji)
            {
                case 'O':
                    {
                        // ustal parametry prezentacji obrotów i sald na podstawie parametrów funkcji etykiety
                        parametryFunkcjiEtykiety = parametryFunkcjiEtykiety.Where(p => p.typFunkcji.Value == 'O').ToArray();

                        // na podstawie parametrów funkcji etykiety dodaj parametry do zestawienia
                        FKObrotySaldaWzorce wzorzec = new FKObrotySaldaWzorce();
                        ParametryRaportu parametry = DajParametryObrotyISalda(funkcja, parametryFunkcjiEtykiety, wzorzec);

                        FKWartDomObrotyOkresy[] okresy = parametry.OkresyKolumny;

                        // poniekąd sprzeczność ze standardem bo nie mamy dat w sensie dat, ale lat i miesięcy 
                        // ale tutaj wszędzie widzimy datę do i wg tej chcemy ustalić obroty i sałdo ale biblioteka czerpie datę 
                        // od a nie do - znowu pewna sztuczka - dla ukrycia danej sprzeczności pewnych standardów - gdybyśmy 
                        // przyjęli na zawsze standard, tutaj z datą do to by tak nie było.
                        FKWartDomObrotyOkresy okres = okresy[0];

                        // jeżeli jest wybrany rok i miesiąc do to mamy pierwszeństwo na wiersz okresu - bo to pole bezpośrednio jest wypełniane
                        // i wg nas jest to wskazówka sygnalizująca, że okresy wg danych kolumn zostały wyznaczone automatycznie (wg funkcji wykazu
                        // danych - chociaż nie na 100% przesądza do o wartości domyslnej
                        if (okres.wzrObrSaldaOkresDomRokDo.HasValue &&  okres.wzrObrSaldaOkresDomRokDo.Value != 0)
                        {                            
                            // The month is read with .Value whenever the year is set. A null month
                            // with a set year throws InvalidOperationException.
                            if (okres.wzrObrSaldaOkresDomMcDo.Value != 0)
                            {
                                do_ = new RokMiesiac(okres.wzrObrSaldaOkresDomRokDo.Value,
                                    okres.wzrObrSaldaOkresDomMcDo.Value).KoniecMiesiaca;
                            }
                            else
                            {
                                // A month of 0 alone falls back to the month of this.okres.dataOd,
                                // while the given year is ignored.
                                do_ = new RokMiesiac(this.okres.dataOd).KoniecMiesiaca;
                            }
                        }
                        else if (okres.wzrObrSaldaOkresDomRokOd.HasValue && okres.wzrObrSaldaOkresDomRokOd.Value != 0)
                        {
                            if (okres.wzrObrSaldaOkresDomMcOd.Value != 0)
                            {
                                do_ = new RokMiesiac(okres.wzrObrSaldaOkresDomRokOd.Value,
                                    okres.wzrObrSaldaOkresDomMcOd.Value).KoniecMiesiaca;
                            }
                            else
                            {
                                do_ = new RokMiesiac(this.okres.dataOd).KoniecMiesiaca;
                            }
                        }
                        else
                        {
                            do_ = new RokMiesiac(this.okres.dataOd).KoniecMiesiaca;
                        }
                        break;

                    }
                case 'R':
                    throw new NotImplementedException("Ta funkcjonalność nie została jeszcze oprogramowana");
                case 'V':
                    throw new NotImplementedException("Ta funkcjonalność nie została jeszcze oprogramowana");
                default:
                    throw new ArgumentException("Nieznany typ funkcji etykiet: " + funkcja.typFunkcji.Value);
            }
            return do_;
        }

        /// <summary>
        /// Ustal obroty i salda zgodnie z przekazaną definicją etykiety wskaźnika - zwracana jest lista, w której
        /// z całą pewnością pole will jest ustalone.
        /// </summary>
        /// <param name="funkcja">Bazowa funkcja do ustalania obrotów i sald</param>
        public KontaDoZestObrotySalda[] UstalObrotyWgFunkcji(FKEtykietyFunkcjeWyk funkcja, out DSFKDekrety dsDekrety)
        {
            KontaDoZestObrotySalda[] kontaDoZestawienia;

            // This key is the same one UstalObrotyWgFunkcji builds. Whichever of the two methods
            // runs first for a given period, group and function code fills the entry, and the
            // other method reads that entry back for as long as it lives.
            string cacheKey = "ETFUN|" + funkcja.okresO.Value + "|" + funkcja.grupaEtykiet + "|" + funkcja.kodFunkcjiEtykiet;

            object[] wspolneObrotySaldaDekrety = this.schematGenPKCache[cacheKey] as object[];
            if (wspolneObrotySaldaDekrety == null)
            {
                dsDekrety = new DSFKDekrety();

                CntrlZarzadzanieRaportami cntrlZarzadzaniePrezentacja = new CntrlZarzadzanieRaportami(this.upr, this.okres);
                CntrlObrotySalda cntrlObrotySalda = new CntrlObrotySalda(this.upr, this.okres);

                // pobierz parametry funkcji etykiety
                FKEtykietyFunkcjeParam[] parametryFunkcjiEtykiety = this.DajParametryWykazuKwot(funkcja.okresO.Value, funkcja.grupaEtykiet, funkcja.kodFunkcjiEtykiet);

                // ustal parametry prezentacji obrotów i sald na podstawie parametrów funkcji etykiety
                parametryFunkcjiEtykiety = parametryFunkcjiEtykiety.Where(p => p.typFunkcji.Value == 'O').ToArray();

                using (IoC.DajObiekt<ITransakcjaBD>())
                {
                    // zbuduj wzorzec prezentacji bibliotecznej
                    FKObrotySaldaWzorce wzorzec = new FKObrotySaldaWzorce(
                        funkcja.okresO, // okres
                        this.upr.Login, // operator, 
                        funkcja.kodFunkcjiEtykiet, // symbol wzorca
                        'K', // jednorazowy na potrzeby raportu
                        RodzajRaportuEnumRozszerzenia.DajKod(RodzajRaportuEnum.Kolumny)[0], // kolumnowy jako bazowy
                        OkresRaportuEnumRozszerzenia.DajKod(OkresRaportuEnum.DlaKolumnyWiersza)[0], // okres kolumny wiersza jako bazowy
                        "", // wzorzec wzorcy
                        "", // wzorzec kolumn wiersza
                        false, // roznica corr
                        this.upr.Login, // kto utworzył
                        DateTime.Now, // kiedy utworzył
                        this.upr.Login, // kto modyfikował
                        DateTime.Now // kiedy modyfikował
                        );

                    // A single template at position 1 carries the turnover or balance function,
                    // WNMA and similar, taken from the label function.
                    FKObrotySaldaWzorceSzablony[] szablony = new[]
                    {
                        // WNMA zależnie od parametru funkcji etykiety
                        new FKObrotySaldaWzorceSzablony(wzorzec.okresO, wzorzec.oper, wzorzec.wzrObrSaldaSymb, 
                            1, funkcja.funkcjaObrotySalda, this.upr.Login, DateTime.Now, this.upr.Login, DateTime.Now)
                    };

                    // dodaj wzorzec prezentacji bibliotecznej
                    cntrlZarzadzaniePrezentacja.DopiszWzorzecWydrukow(wzorzec, szablony);

                    // pobierz parametry raportu do biblioteki
                    ParametryRaportu parametry = this.DajParametryObrotyISalda(funkcja, parametryFunkcjiEtykiety, wzorzec);

                    // pobierz dekrety
                    cntrlObrotySalda.DajDekretyDoZestawieniaObrotowWgParametrow(funkcja.okresO.Value, parametry, dsDekrety);

                    // nalicz kwoty na podstawie uzyskanych dekretów
                    kontaDoZestawienia = cntrlObrotySalda.NaliczKwotyZestObrotySalda(funkcja.okresO.Value, parametry, dsDekrety);
                    // filtruj dane, np. usuń konta zerowe jeżeli użytkownik zaznaczył takie ustawienie - chociaż w tym miejscu raczej nie
                    // powinno być takich kont ale wolimy zostawić ewentualność (pewnie nie przetestowaną) ewentualnego schematu generowania 
                    // wg wskaźnika lub funkcji etykiety, który by domagał się takiego filtrowania - nie należy usuwać
                    kontaDoZestawienia = cntrlObrotySalda.FiltrujDaneDoZostawienia(funkcja.okresO.Value, parametry, kontaDoZestawienia);
                }

                CacheItem newItem = new CacheItem(cacheKey, new object[] {kontaDoZestawienia, dsDekrety});
                CacheItemPolicy cip = new CacheItemPolicy();
                cip.SlidingExpiration = TimeSpan.FromSeconds(30);
                this.schematGenPKCache.Set(newItem, cip);
            }
            else
            {
                kontaDoZestawienia = wspolneObrotySaldaDekrety[0] as KontaDoZestObrotySalda[];
                dsDekrety = wspolneObrotySaldaDekrety[1] as DSFKDekrety;
            }
            return kontaDoZestawienia;
        }

        public KontaDoZestObrotySalda[] UstalObrotyWgFunkcjiZWalutami(FKEtykietyFunkcjeWyk funkcja, out DSFKDekrety dsDekrety)
        {
            KontaDoZestObrotySalda[] kontaDoZestawienia;

            string cacheKey = "ETFUN|" + funkcja.okresO.Value + "|" + funkcja.grupaEtykiet + "|" + funkcja.kodFunkcjiEtykiet;

            // The cached entry is an object[] with the account totals at index 0 and the postings
            // dataset at index 1. Both the write and the read below depend on that order.
            object[] wspolneObrotySaldaDekrety = this.schematGenPKCache[cacheKey] as object[];
            if (wspolneObrotySaldaDekrety == null)
            {
                dsDekrety = new DSFKDekrety();

                CntrlZarzadzanieRaportami cntrlZarzadzaniePrezentacja = new CntrlZarzadzanieRaportami(this.upr, this.okres);
                CntrlObrotySalda cntrlObrotySalda = new CntrlObrotySalda(this.upr, this.okres);

                // pobierz parametry funkcji etykiety
                FKEtykietyFunkcjeParam[] parametryFunkcjiEtykiety = this.DajParametryWykazuKwot(funkcja.okresO.Value, funkcja.grupaEtykiet, funkcja.kodFunkcjiEtykiet);

                // ustal parametry prezentacji obrotów i sald na podstawie parametrów funkcji etykiety
                parametryFunkcjiEtykiety = parametryFunkcjiEtykiety.Where(p => p.typFunkcji.Value == 'O').ToArray();

                using (IoC.DajObiekt<ITransakcjaBD>())
                {
                    // zbuduj wzorzec prezentacji bibliotecznej
                    FKObrotySaldaWzorce wzorzec = new FKObrotySaldaWzorce(
                        funkcja.okresO, // okres
                        this.upr.Login, // operator, 
                        funkcja.kodFunkcjiEtykiet, // symbol wzorca
                        'K', // jednorazowy na potrzeby raportu
                        RodzajRaportuEnumRozszerzenia.DajKod(RodzajRaportuEnum.Kolumny)[0], // kolumnowy jako bazowy
                        OkresRaportuEnumRozszerzenia.DajKod(OkresRaportuEnum.DlaKolumnyWiersza)[0], // okres kolumny wiersza jako bazowy
                        "", // wzorzec wzorcy
                        "", // wzorzec kolumn wiersza
                        false, // roznica corr
                        this.upr.Login, // kto utworzył
                        DateTime.Now, // kiedy utworzył
                        this.upr.Login, // kto modyfikował
                        DateTime.Now // kiedy modyfikował
                        );

                    FKObrotySaldaWzorceSzablony[] szablony = new[]
                    {
                        // WNMA zależnie od parametru funkcji etykiety
                        new FKObrotySaldaWzorceSzablony(wzorzec.okresO, wzorzec.oper, wzorzec.wzrObrSaldaSymb, 
                            1, funkcja.funkcjaObrotySalda, this.upr.Login, DateTime.Now, this.upr.Login, DateTime.Now)
                    };

                    // dodaj wzorzec prezentacji bibliotecznej
                    cntrlZarzadzaniePrezentacja.DopiszWzorzecWydrukow(wzorzec, szablony);

                    // pobierz parametry raportu do biblioteki
                    ParametryRaportu parametry = this.DajParametryObrotyISalda(funkcja, parametryFunkcjiEtykiety, wzorzec);

                    // pobierz dekrety
                    cntrlObrotySalda.DajDekretyDoZestawieniaObrotowWgParametrow(funkcja.okresO.Value, parametry, dsDekrety);

                    // Postings are grouped by currency. A posting with no currency symbol goes
                    // under the "BRAK_WALUTY" key, so each currency and the no-currency case get
                    // their own dataset.
                    Dictionary<string, DSFKDekrety> rozbite = new Dictionary<string, DSFKDekrety>();
                    foreach (DSFKDekrety.FKDekrety_KwotyRow kwota in dsDekrety.FKDekrety_Kwoty)
                    {
                        // The debit side of a row with a debit account, grouped by the debit
                        // currency symbol.
                        if (!kwota.IsKontoWNNull())
                        {
                            string waluta = kwota.IsSyWalWNNull() ? "BRAK_WALUTY":kwota.SyWalWN;
                            DSFKDekrety ds;
                            if (!rozbite.TryGetValue(waluta, out ds))
                            {
                                ds = new DSFKDekrety();
                                rozbite.Add(waluta, ds);
                            }

                            DSFKDekrety.FKDekrety_KwotyRow kopia = ds.FKDekrety_Kwoty.NewFKDekrety_KwotyRow();
                            Infra.Bazy.Narzedzia.KopiujWiersz(kwota, kopia);

                            // The copy is marked with position 0, and its credit account, amount
                            // and currency fields are cleared. The copy then carries one side
                            // only.
                            kopia.RDekretyNrPozycjiRozr = 0;

                            kopia.SetKontoMANull();
                            kopia.DekretKwotaMA = 0;
                            kopia.SetSyWalMANull();
                            kopia.SetDekretKwotaWalMANull();
                            
                            ds.FKDekrety_Kwoty.AddFKDekrety_KwotyRow(kopia);
                        }

                        if (!kwota.IsKontoMANull())
                        {
                            string waluta = kwota.IsSyWalMANull() ? "BRAK_WALUTY" : kwota.SyWalMA;
                            DSFKDekrety ds;
                            if (!rozbite.TryGetValue(waluta, out ds))
                            {
                                ds = new DSFKDekrety();
                                rozbite.Add(waluta, ds);
                            }

                            DSFKDekrety.FKDekrety_KwotyRow kopia = ds.FKDekrety_Kwoty.NewFKDekrety_KwotyRow();
                            Infra.Bazy.Narzedzia.KopiujWiersz(kwota, kopia);

                            // Here the copy is marked with position 1 and its debit fields are
                            // cleared, the mirror of the debit-side copy.
                            kopia.RDekretyNrPozycjiRozr = 1;

                            kopia.SetKontoWNNull();
                            kopia.DekretKwotaWN = 0;
                            kopia.SetSyWalWNNull();
                            kopia.SetDekretKwotaWalWNNull();

                            ds.FKDekrety_Kwoty.AddFKDekrety_KwotyRow(kopia);
                        }
                    }

                    List<KontaDoZestObrotySalda> listaKont = new List<KontaDoZestObrotySalda>();
                    // Results for every currency group are appended into one list. The returned
                    // array can therefore hold the same account once per group.
                    foreach (string waluta in rozbite.Keys)
                    {
                        // nalicz kwoty na podstawie uzyskanych dekretów
                        KontaDoZestObrotySalda[] konta = cntrlObrotySalda.NaliczKwotyZestObrotySalda(funkcja.okresO.Value, parametry, rozbite[waluta]);
                        // filtruj dane, np. usuń konta zerowe jeżeli użytkownik zaznaczył takie ustawienie - chociaż w tym miejscu raczej nie
                        // powinno być takich kont ale wolimy zostawić ewentualność (pewnie nie przetestowaną) ewentualnego schematu generowania 
                        // wg wskaźnika lub funkcji etykiety, który by domagał się takiego filtrowania - nie należy usuwać
                        konta = cntrlObrotySalda.FiltrujDaneDoZostawienia(funkcja.okresO.Value, parametry, konta);

                        listaKont.AddRange(konta);
                    }

                    kontaDoZestawienia = listaKont.ToArray();
                }

                CacheItem newItem = new CacheItem(cacheKey, new object[] { kontaDoZestawienia, dsDekrety });
                CacheItemPolicy cip = new CacheItemPolicy();
                // The expiration is sliding, so the entry lives as long as it is read again within
                // 30 seconds. Repeated calls from one scheme run then reuse the same totals and
                // postings instead of recomputing them.
                cip.SlidingExpiration = TimeSpan.FromSeconds(30);
                this.schematGenPKCache.Set(newItem, cip);
            }
            else
            {
                kontaDoZestawienia = wspolneObrotySaldaDekrety[0] as KontaDoZestObrotySalda[];
                dsDekrety = wspolneObrotySaldaDekrety[1] as DSFKDekrety;
            }
            return kontaDoZestawienia;
        }

        private void UstalPodstObroty(FKGeneratorPKDef pkDef, DSSchematyGenPKWykonanie ds)
        {
            FKEtykietyFunkcjeWyk etFunkcja = FKEtykietyFunkcjeWyk.DajObiekt(pkDef.okresOEtykiety, pkDef.grupaEtykiet, pkDef.kodFunkcjiEtykiet);
            // Only turnover and balance functions can feed base rows. Any other type is rejected
            // before any data is read.
            if (etFunkcja.typFunkcji.Value != 'O')
                throw new ArgumentException("Wskazana definicja korzysta z funkcji o innym typie niż obroty i salda", "pkDef");

            ZnakiSpecjalneKonta znaki = FKParGlob.DajZnakiSpecjalneKonta(pkDef.okresOEtykiety.Value);
            DefinicjaPlanuKont defPlanuKont = new DefinicjaPlanuKont(pkDef.okresOEtykiety.Value, znaki);

            DSFKDekrety dsDekrety;
            // The currency-split variant is used here. Base rows can then carry a currency symbol,
            // and postings are later matched by account and currency together.
            KontaDoZestObrotySalda[] obrotyDoPodst = UstalObrotyWgFunkcjiZWalutami(etFunkcja, out dsDekrety);

            // The dataset may already hold base rows from earlier scheme entries. Only rows added
            // after this count are sorted and linked below, and earlier rows are left alone.
            int ileZnanoDotychczas = ds.Podstawa.Count;

            // przygotuj dane podstawy do tabeli DSSchematyGenPKWykonanie.PodstawaRow
            foreach (KontaDoZestObrotySalda kontoObroty in obrotyDoPodst)
            {
                if (kontoObroty.DaneKonta.Ksiegowalny)
                {
                    // Only the first amount column is read. DajParametryObrotyISalda always sets
                    // exactly one period column.
                    if (kontoObroty.Kwoty.Count == 0)
                        continue;

                    decimal kwotaZest1 = kontoObroty.Kwoty[0].KwotaZest1;
                    decimal? kwotaZestWal = null;
                    string syWaluty = null;
                    bool rkursowa = false;
                    // On a currency account only the first currency amount is taken. A turnover
                    // spread over several currencies is not summed here.
                    if (kontoObroty.DaneKonta.Walutowe)
                    {
                        // jeżeli jest to konto walutowe to przyjmij tylko wartość jednej waluty - suma kwot w BK by nie pasowała po wprowadzeniu kont walutowych
                        // w trakcie roku - jako rozwiązanie użytkownicy mogą stworzyć komponenty dla różnych walut i korzystać z wskaźnika w definicji operacyjnej
                        // permanentne rozwiązanie to uwzględnianie we wszyskich funkcjach kont walutowych - tu trzeba by poprawiać także inne funkcje która prezentują
                        // dane na ekranie liczby, etc...

                        syWaluty = kontoObroty.Kwoty[0].KwotyWaluta?.FirstOrDefault()?.SyWaluty;
                        kwotaZestWal = kontoObroty.Kwoty[0].KwotyWaluta?.FirstOrDefault()?.KwotaZest1Wal;
                        // If a currency account has no currency entry, the row is flagged as an
                        // exchange-rate row with a null currency symbol.
                        rkursowa = syWaluty == null;
                    }

                    // Zero amounts produce no base row. Neither does a currency account whose
                    // currency amount is missing or zero.
                    if (kwotaZest1 == 0)
                        continue;
                    if (kontoObroty.DaneKonta.Walutowe && (kwotaZestWal ?? 0) == 0)
                        continue;

                    string[] podzieloneKonta = defPlanuKont.DajSlownikiKontaNaWszystkichPoziomach(kontoObroty.KontoTPK);

                    // ostatni dla nieslownika
                    string[] analityki = XTPKOpis.Split(kontoObroty.KontoTPK, znaki, false);
                    // This finds the index of the first level that has a dictionary symbol. The
                    // account prefix before that level becomes KontoDoOstPozNieslownikowego. For
                    // example, with segments 201, A, B and a dictionary at index 1, the prefix is
                    // "201". With no dictionary level at all, the full account is used.
                    int poziomNieslow = podzieloneKonta.FirstIndexOf(s => !String.IsNullOrEmpty(s));
                    string ostSlown;
                    if (poziomNieslow >= 0)
                    {
                        ostSlown = String.Join(znaki.ZnakRozdzielajacy.ToString(), analityki.Take(poziomNieslow));
                    }
                    else
                    {
                        ostSlown = kontoObroty.KontoTPK;
                    }

                   // dodano także informację o nr pozycji KS DekretNr z uwagi na pasek postępu - wiele wykonań tego schematu w przeciągu jednej transakcji
                   // wg nr pozycji KS DekretNr można nadać podwykonaniu specyficzne zadanie

                    DSSchematyGenPKWykonanie.PodstawaRow wierszPodstawy = ds.Podstawa.NewPodstawaRow();
                    // The ID is taken as the row count before the add, so IDs run 0, 1, 2 and so
                    // on. They stay unique across scheme entries that share this dataset.
                    wierszPodstawy.IdPodstawy = ds.Podstawa.Count;
                    wierszPodstawy.Konto = kontoObroty.KontoTPK;
                    wierszPodstawy.KontoDoOstPozNieslownikowego = ostSlown;
                    wierszPodstawy.Kwota = kwotaZest1;
                    wierszPodstawy.OkresOSchematu = pkDef.okresO.Value;
                    wierszPodstawy.PKSymbol = pkDef.pKSymbol;
                    wierszPodstawy.NrPozycjiKsSchematu = pkDef.nrPozycjiKs.Value;
                    wierszPodstawy.NrDekretuSchematu = pkDef.nrDekretu.Value;
                    wierszPodstawy.Kolejnosc = pkDef.kolejnosc.Value;
                    wierszPodstawy.OkresOEtykiety = pkDef.okresOEtykiety.Value;

                    wierszPodstawy.GrupaEtykiet = pkDef.grupaEtykiet;
                    wierszPodstawy.KodFunkcjiEtykiet = pkDef.kodFunkcjiEtykiet;

                    wierszPodstawy.SyWal = syWaluty;
                    // RKursowa and SyWal come from the currency check above. For a non-currency
                    // account they stay false and null.
                    wierszPodstawy.RKursowa = rkursowa;
                    if (kwotaZestWal != null)
                        wierszPodstawy.KwotaWal = kwotaZestWal.Value;

                    ds.Podstawa.AddPodstawaRow(wierszPodstawy);

                    // symbole słownikowe
                    for (int i = 0; i < podzieloneKonta.Length; i++)
                    {
                        string symb = podzieloneKonta[i];
                        if (String.IsNullOrEmpty(symb))
                            continue;

                        string analKomp = analityki[i];

                        // konto przedrostkowe (wcześniejsze)
                        string konto = String.Join(znaki.ZnakRozdzielajacy.ToString(), analityki.Take(i));

                        // konto następne - przyjmij że konto w bazie jest poprawne 
                        XTPKOpisSkrot nastepne = defPlanuKont.DajKontoDefinicyjneNastepnegoPoziomu(konto);
                        // If the next-level definition ends with the closing sign, the stored
                        // segment is wrapped in one enclosing character on each side. Those two
                        // characters are cut off, so a 5-character segment leaves its 3 inner
                        // characters.
                        if (nastepne.Konto[nastepne.Konto.Length - 1] == znaki.ZnakZamykajacy)
                        {
                            analKomp = analKomp.Substring(1, analKomp.Length - 2);
                        }

                        // wstaw
                        DSSchematyGenPKWykonanie.PodstawaSymboleRow wierszSym = ds.PodstawaSymbole.NewPodstawaSymboleRow();
                        wierszSym.IdPodstawy = wierszPodstawy.IdPodstawy;
                        wierszSym.SySlow = symb;
                        wierszSym.OkresOEtykiety = pkDef.okresOEtykiety.Value;
                        wierszSym.Analityka = analKomp;
                        ds.PodstawaSymbole.AddPodstawaSymboleRow(wierszSym);                        
                    }                    
                }
            }

            // wydziel wiersze i posortuj (na razie szybko się odbywa sortowanie wierszy w samym DataSet-cie ale tymczasowo zrobimy
            // odseperowany zbiór wierszy bo będziemy stosować dodatkowe metody dotyczące wyszukiwań itp.)

            // sortuj wierszWier
            DSSchematyGenPKWykonanie.PodstawaRow[] wierszeDoSortu = new DSSchematyGenPKWykonanie.PodstawaRow[ds.Podstawa.Count - ileZnanoDotychczas];
            // The new rows are copied out into a separate array so they can be sorted without
            // reordering the DataTable.
            for (int i = 0; i < wierszeDoSortu.Length; i++)
            {
                wierszeDoSortu[i] = ds.Podstawa[i + ileZnanoDotychczas];
            }

            // The same comparer must be used for both the sort and BinarySearch. Searching with a
            // different ordering would miss rows that are present.
            System.Collections.Generic.IComparer<DSSchematyGenPKWykonanie.PodstawaRow> comparer = new PodstawaRow_KontoWalutaComparer();
            Array.Sort(wierszeDoSortu, comparer);

            // wiersz do którego będziemy przypisywać
            DSSchematyGenPKWykonanie dsPomoc = new DSSchematyGenPKWykonanie();
            // The probe row is created from a separate dataset and is never added. It only carries
            // the account and currency used as the search key.
            DSSchematyGenPKWykonanie.PodstawaRow wierszPodstDoPasowania = dsPomoc.Podstawa.NewPodstawaRow();

            // przejdź po dekretach i przypasuj 
            int i2 = 0;
            // Each posting is matched by account and currency against the new base rows, once for
            // the debit side and once for the credit side. A side with no matching base row, for
            // example one skipped because of a zero amount, gets no link.
            foreach (DSFKDekrety.FKDekrety_KwotyRow dekret in dsDekrety.FKDekrety_Kwoty)
            {
                if (!dekret.IsKontoWNNull())
                {
                    wierszPodstDoPasowania.Konto = dekret.KontoWN;
                    wierszPodstDoPasowania.SyWal = dekret.IsSyWalWNNull() ? null : dekret.SyWalWN;
                    // If several base rows share the same account and currency, BinarySearch
                    // returns one of them and only that row receives the link.
                    int idx = Array.BinarySearch(wierszeDoSortu, wierszPodstDoPasowania, comparer);
                    if (idx >= 0)
                    {
                        DSSchematyGenPKWykonanie.PodstawaRow wierszPodstZnaleziony = wierszeDoSortu[idx];
                        DSSchematyGenPKWykonanie.PowiazPodstDekretRow powiazanie = ds.PowiazPodstDekret.NewPowiazPodstDekretRow();

                        powiazanie.IdPodstawy = wierszPodstZnaleziony.IdPodstawy;
                        // Lp is one running counter across both sides of all postings. It numbers
                        // the links of this call starting from 0.
                        powiazanie.Lp = i2;
                        powiazanie.Kwota = dekret.DekretKwotaWN;
                        powiazanie.OkresO = dekret.OkresO;
                        powiazanie.Rok = dekret.Rok;
                        powiazanie.Mies = dekret.Mies;
                        powiazanie.DowodNr = dekret.DowodNr;
                        powiazanie.NrPozycjiKs = dekret.NrPozycjiKs;
                        powiazanie.NrDekretu = dekret.NrDekretu;
                        // The currency is taken from the probe, so a null posting currency gives a
                        // null link currency. This matches how base rows were keyed.
                        powiazanie.SyWal = wierszPodstDoPasowania.SyWal;

                        if(!dekret.IsDekretKwotaWalWNNull())
                            powiazanie.KwotaWal = dekret.DekretKwotaWalWN;

                        ds.PowiazPodstDekret.AddPowiazPodstDekretRow(powiazanie);

                        i2++;                        
                    }
                }
                if (!dekret.IsKontoMANull())
                {
                    wierszPodstDoPasowania.Konto = dekret.KontoMA;
                    wierszPodstDoPasowania.SyWal = dekret.IsSyWalMANull() ? null : dekret.SyWalMA;
                    int idx = Array.BinarySearch(wierszeDoSortu, wierszPodstDoPasowania, comparer);
                    if (idx >= 0)
                    {
                        DSSchematyGenPKWykonanie.PodstawaRow wierszPodstZnaleziony = wierszeDoSortu[idx];
                        DSSchematyGenPKWykonanie.PowiazPodstDekretRow powiazanie = ds.PowiazPodstDekret.NewPowiazPodstDekretRow();

                        powiazanie.IdPodstawy = wierszPodstZnaleziony.IdPodstawy;
                        powiazanie.Lp = i2;
                        powiazanie.Kwota = dekret.DekretKwotaMA;
                        powiazanie.OkresO = dekret.OkresO;
                        powiazanie.Rok = dekret.Rok;
                        powiazanie.Mies = dekret.Mies;
                        powiazanie.DowodNr = dekret.DowodNr;
                        powiazanie.NrPozycjiKs = dekret.NrPozycjiKs;
                        powiazanie.NrDekretu = dekret.NrDekretu;
                        powiazanie.SyWal = wierszPodstDoPasowania.SyWal;

                        if (!dekret.IsDekretKwotaWalMANull())
                            powiazanie.KwotaWal = dekret.DekretKwotaWalMA;

                        ds.PowiazPodstDekret.AddPowiazPodstDekretRow(powiazanie);

                        i2++;
                    }
                }
            }
        }

        /// <summary>
        /// Na podstawie parametrów w funkcji etykiet
        /// </summary>
        private ParametryRaportu DajParametryObrotyISalda(FKEtykietyFunkcjeWyk funkcja, FKEtykietyFunkcjeParam[] parametryFunkcji, FKObrotySaldaWzorce wzorzec)
        {
            // zbuduj parametry raportu wskazując, że wzorce mają być stosowane prywatne
            CntrlZarzadzanieRaportami cntrlZarzadzaniePrezentacja = new CntrlZarzadzanieRaportami(this.upr, this.okres);

            // dodaj obsługę parametrów wykazu kwot
            FKWartDomyslnePar[] parametryFunkcjiEtykiety = parametryFunkcji.Select(par => new FKWartDomyslnePar(
                        par.okresO, // okres 
                        par.kodFunkcjiEtykiet, // kod funkcji
                        this.upr.Login, // operator
                        par.symbParam, // symbol parametru
                        par.wartParam, // wartość parametru
                        "", // opis
                        "", // wzorzec
                        this.upr.Login, // kto utworzył
                        DateTime.Now // kiedy utworzył
                        )).ToArray();

            ParametryRaportu parametry = cntrlZarzadzaniePrezentacja.DajParametryRaportu(parametryFunkcjiEtykiety);

            // The one-off template built by the caller is used as a private template.
            parametry.WzorzecPrezentacji = wzorzec.wzrObrSaldaSymb;
            parametry.WzorzecPrezentacjiPrywatny = true;

            if (!String.IsNullOrEmpty(funkcja.wyborKontSymbDef))
            {
                parametry.WyborKontMetoda = WyborKontMetodaEnum.WgDefinicji;
                parametry.WyborKontSymbol = funkcja.wyborKontSymbDef;
                // The account selection definition is treated as private only when an operator is
                // set on the function. The same rule applies to the document selection below.
                parametry.WyborKontSymbolPrywatny = !String.IsNullOrEmpty(funkcja.wyborKontOperator);
            }
            if (!String.IsNullOrEmpty(funkcja.wyborDokSymbDef))
            {
                parametry.WyborDokMetoda = WyborDokumentowMetodaEnum.WgDefinicji;
                parametry.WyborDokSymbol = funkcja.wyborDokSymbDef;
                parametry.WyborDokSymbolPrywatny = !String.IsNullOrEmpty(funkcja.wyborDokOperator);
            }

            parametry.PoziomKontRodzaj = PoziomKontEnum.KontaDoPoziomu;
            // Setting level 99 together with KontaDoPoziomu takes accounts down to their deepest
            // level, which is needed for the dictionary split above.
            parametry.PoziomKontPoziom = 99;
            parametry.RodzajKont = new RodzajKontEnum[1];
            parametry.Rozrachunkowe = RozrachunkoweEnum.NiezdefiniowanyWybor;
            // Accounts whose values are all zero are dropped by the library filter.
            parametry.BezZerowychKont = BezZerowychKontEnum.BezKontZWszystkimiWartosciamiZerowymi;
            parametry.BezZerowychOkresow = BezZerowychOkresowEnum.NiezdefiniowanyWybor;
            
            // uwga wzorzec nie może mieć pól wypełnionych NULL! trzeba je wypełnić zerem!
            FKWartDomObrotyOkresy okres = new FKWartDomObrotyOkresy(
                        funkcja.okresO, // okres
                        wzorzec.operator_, // operator
                        wzorzec.wzrObrSaldaSymb, // symbol wzorca
                        1, // od wartości jeden
                        funkcja.funkcjaObrotySalda, // WNMA itp.
                        0, // od roku
                        0, // od miesiąca
                        0, // do roku
                        0, // do miesiąca
                        null, // od daty
                        null, // do daty
                        this.upr.Login, // kto utworzył
                        DateTime.Now, // kiedy utworzył
                        this.upr.Login, // kto modyfikował
                        DateTime.Now // kiedy modyfikował
                        );

            // parametr 1 wejściowy wyznacza: 20EwObr01 - datę od obrotów
            FKEtykietyFunkcjeParam par1 = parametryFunkcji.FirstOrDefault(p => p.symbParam == "20EwObr01");
            if (par1 != null)
            {
                // The parameter "20EwObr01" sets the start year and month. If it is absent or its
                // value yields no month, the zeros stay.
                RokMiesiac? okresOd = DajOkresZWartosciDomyslnejObrSalda(par1.wartParam);
                if (okresOd != null)
                {
                    okres.wzrObrSaldaOkresDomRokOd = okresOd.Value.Rok;
                    okres.wzrObrSaldaOkresDomMcOd = okresOd.Value.Miesiac;
                }
            }

            // parametr 2 wejściowy wyznacza: 21EwObr01 - datę do obrotów
            FKEtykietyFunkcjeParam par2 = parametryFunkcji.FirstOrDefault(p => p.symbParam == "21EwObr01");
            if (par2 != null)
            {
                // The parameter "21EwObr01" sets the end year and month the same way.
                // DajDzienObowOdDlaWskaznikaWgFunkcjiEtykiety prefers this end value over the start
                // value.
                RokMiesiac? okresDo = DajOkresZWartosciDomyslnejObrSalda(par2.wartParam);
                if (okresDo != null)
                {
                    okres.wzrObrSaldaOkresDomRokDo = okresDo.Value.Rok;
                    okres.wzrObrSaldaOkresDomMcDo = okresDo.Value.Miesiac;
                }
            }

            // Exactly one period column is set. Callers read okresy[0] and Kwoty[0] and rely on
            // that.
            parametry.OkresyKolumny = new[] { okres };

            return parametry;
        }

        /// <summary>
        /// Dekoduj parametry wartości do obrotów i sald z wartości jaka występuje w GeneratorPK i FKEtykietyFunkcjeParam
        /// </summary>
        private RokMiesiac? DajOkresZWartosciDomyslnejObrSalda(String wartosc)
        {
            RokMiesiac? do_ = null;
            char znakRozdz = '|';
            char znakRozdzRoku = '/';

            // The expected format is "kind|year/month". Only the monthly kind is accepted, and any
            // other kind throws ArgumentException.
            String[] parametryTablicy = wartosc.Split(znakRozdz);
            if (OkresRodzajEnumParser.Parse(parametryTablicy[0]) != OkresRodzajEnum.Miesiac)
                throw new ArgumentException("Błędny okres - tylko okres miesięczny jest obsługiwany w przeksięgowaniach: " + wartosc);

            // A missing or empty second part gives null, and the caller then keeps the zeros.
            if (parametryTablicy.Length > 1 && !String.IsNullOrEmpty(parametryTablicy[1]))
            {
                String[] rokIMiesiac = parametryTablicy[1].Split(znakRozdzRoku);
                // Only FormatException is caught and turned into null. A value without "/" fails
                // on rokIMiesiac[1] with IndexOutOfRangeException, which propagates.
                try
                {
                    int r = int.Parse(rokIMiesiac[0]);
                    int m = int.Parse(rokIMiesiac[1]);

                    do_ = new RokMiesiac(m, r);
                }
                catch (FormatException)
                {
                }
            }
            return do_;
        }
    }

}
