-- NFK rozrachunki: dane startowe okresu 1 – rodzaje transakcji rozrachunkowych (jak dane instalacyjne),
-- domyślna reguła rozrachunków kont (NrWyjatku 0) i scenariusze automatycznego uzgadniania
insert into FKRozrachTran (OkresO, SyRozrachTran, NzRozrachTran, RozrachTran, RozrachZaplata, DniDoZaplaty, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'NA', 'Należność', 'N', false, 14, true, 'ADMIN', now(), 'ADMIN', now()),
       (1, 'ZO', 'Zobowiązanie', 'Z', false, 14, true, 'ADMIN', now(), 'ADMIN', now()),
       (1, 'ZR', 'Zapłata rachunku', 'R', true, 0, true, 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKRozrachunkiCechy (OkresO, NrWyjatku, Konto, AlgRoz, MetRoz, AutoRoz, AutoRozJak, Analityka, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 0, '', 'Termin', 'FIFO', true, 'Auto', '', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKRozrachunkiScenariusze (OkresO, NrScenariusza, Scenariusz, RozrachTranFK1, RozrachTranFK2, ZnakRozl, Opis)
values (1, 1, 'dekret', 'W', 'W', 'NIEDOTYCZY', 'Rozliczenie w ramach dekretu'),
       (1, 2, 'pozks', 'W', 'W', 'NIEDOTYCZY', 'Rozliczenie w ramach pozycji księgowej'),
       (1, 3, 'korDok', 'N', 'N', 'ZMNIEJSZ', 'Korekta należności'),
       (1, 4, 'korDok', 'Z', 'Z', 'ZMNIEJSZ', 'Korekta zobowiązania'),
       (1, 5, 'zaplata', 'N', 'R', 'NIEDOTYCZY', 'Zapłata należności'),
       (1, 6, 'zaplata', 'Z', 'R', 'NIEDOTYCZY', 'Zapłata zobowiązania'),
       (1, 7, 'kompensata', 'N', 'Z', 'NIEDOTYCZY', 'Należność z zobowiązaniem'),
       (1, 8, 'rkurs', 'W', 'W', 'NIEDOTYCZY', 'Różnice kursowe')
on conflict do nothing;

-- Numeracja dowodów generowanych (dowód kompensaty): numer wg numeracji rejestru (20JakOkN: M - w miesiącu), nadawany od razu (40KiedyNum: A)
insert into FKParGlob (OkresO, SyParam, Typ, NaParam, SyGrupy, NaGrupy, TekstParam, DodOpisParam, Status, Aktywna, Oper, DataCzas) values
    (1, '20JakOkN', 'T', 'Jak okresowo numerować dowody', '200DOW', 'Dowody', 'M', '', '', true, 'INFRA', now()),
    (1, '40KiedyNum', 'T', 'Kiedy nadawać numer dowodu', '200DOW', 'Dowody', 'A', '', '', true, 'INFRA', now())
on conflict do nothing;

-- Funkcja raportów "Kartoteka rozrachunków" (parametry okna i wzorce wydruków są jej przypisane)
insert into FKWartDomyslneFun (OkresO, WDomSymbFun, WDomNzFun, UprawnienieFun, WDomGrupa, Oper, DataCzas) values
    (1, 'FK-Rozrachunki-01', 'Kartoteka rozrachunków', '', 'FK-Rozrachunki', 'INFRA', now())
on conflict do nothing;
-- jej parametry domyślne: rodzaj dat (pusty: wg daty księgowej), stan na dzień (pusty: dziś), wzorzec selekcji, zakres okresu
-- (pusty: okres obrachunkowy), statusy dokumentów, wybory (wprowadzane), statusy rozliczenia (puste: wszystkie), poziom kont
insert into FKWartDomyslnePar (OkresO, WDomSymbFun, WDomOperator, WDomSymbPar, WDomWartPar, WDomNzPar, WDomOpisPar, Oper, DataCzas) values
    (1, 'FK-Rozrachunki-01', '', '200Rozr01', '', 'Rodzaj dat', '', 'INFRA', now()),
    (1, 'FK-Rozrachunki-01', '', '210Rozr01', '', 'Stan na dzień', '', 'INFRA', now()),
    (1, 'FK-Rozrachunki-01', '', '220Rozr01', '', 'Wzorzec selekcji', '', 'INFRA', now()),
    (1, 'FK-Rozrachunki-01', '', '230Rozr01', '', 'Zakres okresu', '', 'INFRA', now()),
    (1, 'FK-Rozrachunki-01', '', '300Rozr01', 'BK|Z|BZ|B|N', 'Statusy dokumentów', '', 'INFRA', now()),
    (1, 'FK-Rozrachunki-01', '', '310Rozr01', '', 'Wybór dokumentów', '', 'INFRA', now()),
    (1, 'FK-Rozrachunki-01', '', '320Rozr01', '', 'Wybór kont', '', 'INFRA', now()),
    (1, 'FK-Rozrachunki-01', '', '330Rozr01', '', 'Obiekty ewidencyjne', '', 'INFRA', now()),
    (1, 'FK-Rozrachunki-01', '', '400Rozr01', '', 'Statusy rozliczenia', '', 'INFRA', now()),
    (1, 'FK-Rozrachunki-01', '', '600Rozr01', 'Do|9', 'Poziom kont', '', 'INFRA', now())
on conflict do nothing;

-- Kartoteka rozrachunków: funkcje (kolumny) wzorców jej zakładek (rodzaje RAP_FAKTUR - dekrety rozliczane, RAP_ZAPLAT -
-- rozliczające, KSIEGOWO, RAPORT) o numerach, które wypełnia CntrlKartotekiRozr; wzorce z nich składa okno wzorców (F3 na
-- "Wzorzec kartoteki"); IloscZnakow: szerokość kolumny na wydruku w znakach
insert into FKRozrachunkiFunkcje (WzrRozrRodz, NrFunkcji, RozrFunFunkcjaNz, RozrFunNzRaport1, RozrFunNzRaport2, TypKol, IloscZnakow, CzyKluczSumy, CzySumowana, CzyUporzadkowanie) values
    ('RAP_FAKTUR', 30, 'Numer dowodu', 'Nr', 'dowodu', 'T', 20, false, false, true),
    ('RAP_FAKTUR', 40, 'Data sporządzenia dowodu', 'Data', 'sporządzenia', 'D', 12, false, false, true),
    ('RAP_FAKTUR', 90, 'Konto', 'Konto', '', 'T', 20, true, false, true),
    ('RAP_FAKTUR', 110, 'Kontrahent', 'Kontrahent', '', 'T', 20, false, false, true),
    ('RAP_FAKTUR', 120, 'Nazwa kontrahenta', 'Nazwa', 'kontrahenta', 'T', 40, false, false, true),
    ('RAP_FAKTUR', 170, 'Termin zapłaty', 'Termin', 'zapłaty', 'D', 12, false, false, true),
    ('RAP_FAKTUR', 180, 'Numer dokumentu', 'Nr', 'dokumentu', 'T', 20, false, false, true),
    ('RAP_FAKTUR', 200, 'Kwota dekretu PLN', 'Kwota', 'PLN', 'N', 12, false, true, true),
    ('RAP_FAKTUR', 210, 'Saldo PLN', 'Saldo', 'PLN', 'N', 12, false, true, true),
    ('RAP_FAKTUR', 220, 'Rozliczono PLN', 'Rozliczono', 'PLN', 'N', 12, false, true, true),
    ('RAP_FAKTUR', 480, 'Treść dekretu', 'Treść', '', 'T', 40, false, false, true),
    ('RAP_ZAPLAT', 30, 'Numer dowodu', 'Nr', 'dowodu', 'T', 20, false, false, true),
    ('RAP_ZAPLAT', 40, 'Data sporządzenia dowodu', 'Data', 'sporządzenia', 'D', 12, false, false, true),
    ('RAP_ZAPLAT', 90, 'Konto', 'Konto', '', 'T', 20, true, false, true),
    ('RAP_ZAPLAT', 110, 'Kontrahent', 'Kontrahent', '', 'T', 20, false, false, true),
    ('RAP_ZAPLAT', 120, 'Nazwa kontrahenta', 'Nazwa', 'kontrahenta', 'T', 40, false, false, true),
    ('RAP_ZAPLAT', 170, 'Termin zapłaty', 'Termin', 'zapłaty', 'D', 12, false, false, true),
    ('RAP_ZAPLAT', 180, 'Numer dokumentu', 'Nr', 'dokumentu', 'T', 20, false, false, true),
    ('RAP_ZAPLAT', 200, 'Kwota dekretu PLN', 'Kwota', 'PLN', 'N', 12, false, true, true),
    ('RAP_ZAPLAT', 210, 'Saldo PLN', 'Saldo', 'PLN', 'N', 12, false, true, true),
    ('RAP_ZAPLAT', 220, 'Rozliczono PLN', 'Rozliczono', 'PLN', 'N', 12, false, true, true),
    ('RAP_ZAPLAT', 480, 'Treść dekretu', 'Treść', '', 'T', 40, false, false, true),
    ('KSIEGOWO', 30, 'Numer dowodu', 'Nr', 'dowodu', 'T', 20, false, false, true),
    ('KSIEGOWO', 40, 'Data sporządzenia dowodu', 'Data', 'sporządzenia', 'D', 12, false, false, true),
    ('KSIEGOWO', 90, 'Konto', 'Konto', '', 'T', 20, true, false, true),
    ('KSIEGOWO', 110, 'Kontrahent', 'Kontrahent', '', 'T', 20, false, false, true),
    ('KSIEGOWO', 120, 'Nazwa kontrahenta', 'Nazwa', 'kontrahenta', 'T', 40, false, false, true),
    ('KSIEGOWO', 170, 'Termin zapłaty', 'Termin', 'zapłaty', 'D', 12, false, false, true),
    ('KSIEGOWO', 180, 'Numer dokumentu', 'Nr', 'dokumentu', 'T', 20, false, false, true),
    ('KSIEGOWO', 200, 'Kwota dekretu PLN', 'Kwota', 'PLN', 'N', 12, false, true, true),
    ('KSIEGOWO', 210, 'Saldo PLN', 'Saldo', 'PLN', 'N', 12, false, true, true),
    ('KSIEGOWO', 220, 'Rozliczono PLN', 'Rozliczono', 'PLN', 'N', 12, false, true, true),
    ('KSIEGOWO', 480, 'Treść dekretu', 'Treść', '', 'T', 40, false, false, true),
    ('RAPORT', 30, 'Numer dowodu', 'Nr', 'dowodu', 'T', 20, false, false, true),
    ('RAPORT', 40, 'Data sporządzenia dowodu', 'Data', 'sporządzenia', 'D', 12, false, false, true),
    ('RAPORT', 90, 'Konto', 'Konto', '', 'T', 20, true, false, true),
    ('RAPORT', 110, 'Kontrahent', 'Kontrahent', '', 'T', 20, false, false, true),
    ('RAPORT', 120, 'Nazwa kontrahenta', 'Nazwa', 'kontrahenta', 'T', 40, false, false, true),
    ('RAPORT', 170, 'Termin zapłaty', 'Termin', 'zapłaty', 'D', 12, false, false, true),
    ('RAPORT', 180, 'Numer dokumentu', 'Nr', 'dokumentu', 'T', 20, false, false, true),
    ('RAPORT', 200, 'Kwota dekretu PLN', 'Kwota', 'PLN', 'N', 12, false, true, true),
    ('RAPORT', 210, 'Saldo PLN', 'Saldo', 'PLN', 'N', 12, false, true, true),
    ('RAPORT', 220, 'Rozliczono PLN', 'Rozliczono', 'PLN', 'N', 12, false, true, true),
    ('RAPORT', 480, 'Treść dekretu', 'Treść', '', 'T', 40, false, false, true)
on conflict do nothing;

-- funkcje stron i waluty (obroty i salda WN/MA w PLN i w walucie, symbol waluty), które kartoteka i jej wydruk czytają
-- w tabeli zakładki (sumy kartoteki, salda wydruku zakładki "Dekrety księgowo")
insert into FKRozrachunkiFunkcje (WzrRozrRodz, NrFunkcji, RozrFunFunkcjaNz, RozrFunNzRaport1, RozrFunNzRaport2, TypKol, IloscZnakow, CzyKluczSumy, CzySumowana, CzyUporzadkowanie) values
    ('RAP_FAKTUR', 230, 'Kwota dekretu PLN WN', 'Kwota PLN', 'WN', 'N', 12, false, true, true),
    ('RAP_FAKTUR', 240, 'Saldo PLN WN', 'Saldo PLN', 'WN', 'N', 12, false, true, true),
    ('RAP_FAKTUR', 260, 'Kwota dekretu PLN MA', 'Kwota PLN', 'MA', 'N', 12, false, true, true),
    ('RAP_FAKTUR', 270, 'Saldo PLN MA', 'Saldo PLN', 'MA', 'N', 12, false, true, true),
    ('RAP_FAKTUR', 290, 'Waluta rozliczenia', 'Waluta', '', 'T', 5, false, false, true),
    ('RAP_FAKTUR', 330, 'Kwota dekretu waluta WN', 'Kwota wal.', 'WN', 'N', 12, false, true, true),
    ('RAP_FAKTUR', 340, 'Saldo waluta WN', 'Saldo wal.', 'WN', 'N', 12, false, true, true),
    ('RAP_FAKTUR', 360, 'Kwota dekretu waluta MA', 'Kwota wal.', 'MA', 'N', 12, false, true, true),
    ('RAP_FAKTUR', 370, 'Saldo waluta MA', 'Saldo wal.', 'MA', 'N', 12, false, true, true),
    ('RAP_ZAPLAT', 230, 'Kwota dekretu PLN WN', 'Kwota PLN', 'WN', 'N', 12, false, true, true),
    ('RAP_ZAPLAT', 240, 'Saldo PLN WN', 'Saldo PLN', 'WN', 'N', 12, false, true, true),
    ('RAP_ZAPLAT', 260, 'Kwota dekretu PLN MA', 'Kwota PLN', 'MA', 'N', 12, false, true, true),
    ('RAP_ZAPLAT', 270, 'Saldo PLN MA', 'Saldo PLN', 'MA', 'N', 12, false, true, true),
    ('RAP_ZAPLAT', 290, 'Waluta rozliczenia', 'Waluta', '', 'T', 5, false, false, true),
    ('RAP_ZAPLAT', 330, 'Kwota dekretu waluta WN', 'Kwota wal.', 'WN', 'N', 12, false, true, true),
    ('RAP_ZAPLAT', 340, 'Saldo waluta WN', 'Saldo wal.', 'WN', 'N', 12, false, true, true),
    ('RAP_ZAPLAT', 360, 'Kwota dekretu waluta MA', 'Kwota wal.', 'MA', 'N', 12, false, true, true),
    ('RAP_ZAPLAT', 370, 'Saldo waluta MA', 'Saldo wal.', 'MA', 'N', 12, false, true, true),
    ('KSIEGOWO', 230, 'Kwota dekretu PLN WN', 'Kwota PLN', 'WN', 'N', 12, false, true, true),
    ('KSIEGOWO', 240, 'Saldo PLN WN', 'Saldo PLN', 'WN', 'N', 12, false, true, true),
    ('KSIEGOWO', 260, 'Kwota dekretu PLN MA', 'Kwota PLN', 'MA', 'N', 12, false, true, true),
    ('KSIEGOWO', 270, 'Saldo PLN MA', 'Saldo PLN', 'MA', 'N', 12, false, true, true),
    ('KSIEGOWO', 290, 'Waluta rozliczenia', 'Waluta', '', 'T', 5, false, false, true),
    ('KSIEGOWO', 330, 'Kwota dekretu waluta WN', 'Kwota wal.', 'WN', 'N', 12, false, true, true),
    ('KSIEGOWO', 340, 'Saldo waluta WN', 'Saldo wal.', 'WN', 'N', 12, false, true, true),
    ('KSIEGOWO', 360, 'Kwota dekretu waluta MA', 'Kwota wal.', 'MA', 'N', 12, false, true, true),
    ('KSIEGOWO', 370, 'Saldo waluta MA', 'Saldo wal.', 'MA', 'N', 12, false, true, true),
    ('RAPORT', 230, 'Kwota dekretu PLN WN', 'Kwota PLN', 'WN', 'N', 12, false, true, true),
    ('RAPORT', 240, 'Saldo PLN WN', 'Saldo PLN', 'WN', 'N', 12, false, true, true),
    ('RAPORT', 260, 'Kwota dekretu PLN MA', 'Kwota PLN', 'MA', 'N', 12, false, true, true),
    ('RAPORT', 270, 'Saldo PLN MA', 'Saldo PLN', 'MA', 'N', 12, false, true, true),
    ('RAPORT', 290, 'Waluta rozliczenia', 'Waluta', '', 'T', 5, false, false, true),
    ('RAPORT', 330, 'Kwota dekretu waluta WN', 'Kwota wal.', 'WN', 'N', 12, false, true, true),
    ('RAPORT', 340, 'Saldo waluta WN', 'Saldo wal.', 'WN', 'N', 12, false, true, true),
    ('RAPORT', 360, 'Kwota dekretu waluta MA', 'Kwota wal.', 'MA', 'N', 12, false, true, true),
    ('RAPORT', 370, 'Saldo waluta MA', 'Saldo wal.', 'MA', 'N', 12, false, true, true)
on conflict do nothing;

-- Różnice kursowe: konta przychodów (750) i kosztów (751) finansowych, na które są księgowane różnice dodatnie i ujemne
-- (parametry globalne grupy "Rozrachunki"; bez 615/635 bilansowe idą na te same konta)
insert into XTPKOpis (OkresO, Konto, KontoParent, NzKonta, Poziom, TpKonta, Ksiegowalny, Rozrachunkowe, StatusDopisaniaInt, StronaSalda, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, '750', null, 'Przychody finansowe', 0, 'W', true, false, 0, 'WM', 'ADMIN', now(), 'ADMIN', now()),
       (1, '751', null, 'Koszty finansowe', 0, 'W', true, false, 0, 'WM', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKParGlob (OkresO, SyParam, Typ, NaParam, SyGrupy, NaGrupy, TekstParam, DodOpisParam, Status, Aktywna, Oper, DataCzas) values
    (1, '610|DodatnieRoznKursowe', 'T', 'Konto dodatnich różnic kursowych', '500ROZR', 'Rozrachunki', '750', '', '', true, 'INFRA', now()),
    (1, '630|UjemneRoznKursowe', 'T', 'Konto ujemnych różnic kursowych', '500ROZR', 'Rozrachunki', '751', '', '', true, 'INFRA', now())
on conflict do nothing;

-- Wiekowanie rozrachunków (funkcja raportów FK-Rozrachunki-02; też "Wpływy i wydatki", "Nierozrachowane i przeterminowane
-- należności w okresach"): funkcje (kolumny) rodzaju WIEKOWANIE o numerach, które czyta CntrlWiekowanieRozrachunkow
-- (N: kwota/liczba, D: data, T: tekst); klucze sum (wg nich są wiersze sum), sumowane, do uporządkowania
insert into FKRozrachunkiFunkcje (WzrRozrRodz, NrFunkcji, RozrFunFunkcjaNz, RozrFunNzRaport1, RozrFunNzRaport2, TypKol, CzyKluczSumy, CzySumowana, CzyUporzadkowanie) values
    ('WIEKOWANIE', 70, 'Rozrachunek', 'Rozrachunek', '', 'T', false, false, true),
    ('WIEKOWANIE', 80, 'Rodzaj transakcji rozrachunkowej', 'Rodzaj', 'transakcji', 'T', false, false, true),
    ('WIEKOWANIE', 110, 'Kontrahent', 'Kontrahent', '', 'T', true, false, true),
    ('WIEKOWANIE', 111, 'Analityka kontrahenta', 'Analityka', '', 'T', true, false, true),
    ('WIEKOWANIE', 120, 'Nazwa kontrahenta', 'Nazwa', 'kontrahenta', 'T', true, false, true),
    ('WIEKOWANIE', 121, 'Pełna nazwa kontrahenta', 'Pełna nazwa', 'kontrahenta', 'T', true, false, true),
    ('WIEKOWANIE', 122, 'Kontrahent i nazwa', 'Kontrahent', '', 'T', true, false, true),
    ('WIEKOWANIE', 123, 'Analityka i nazwa kontrahenta', 'Kontrahent', '', 'T', true, false, true),
    ('WIEKOWANIE', 125, 'NIP kontrahenta', 'NIP', '', 'T', false, false, true),
    ('WIEKOWANIE', 129, 'Adres kontrahenta', 'Adres', '', 'T', false, false, false),
    ('WIEKOWANIE', 130, 'Kredyt kupiecki należności', 'Kredyt', 'należności', 'N', false, false, false),
    ('WIEKOWANIE', 140, 'Dni kredytu należności', 'Dni kredytu', 'należności', 'N', false, false, false),
    ('WIEKOWANIE', 150, 'Kredyt kupiecki zobowiązań', 'Kredyt', 'zobowiązań', 'N', false, false, false),
    ('WIEKOWANIE', 160, 'Dni kredytu zobowiązań', 'Dni kredytu', 'zobowiązań', 'N', false, false, false),
    ('WIEKOWANIE', 290, 'Waluta rozliczenia', 'Waluta', '', 'T', true, false, true),
    ('WIEKOWANIE', 301, 'Należności - kwota dokumentów', 'Należności', 'kwota', 'N', false, true, false),
    ('WIEKOWANIE', 310, 'Należności - saldo', 'Należności', 'saldo', 'N', false, true, false),
    ('WIEKOWANIE', 311, 'Należności - liczba nierozliczonych', 'Należności', 'liczba', 'N', false, true, false),
    ('WIEKOWANIE', 315, 'Należności przeterminowane', 'Należności', 'przeterminowane', 'N', false, true, false),
    ('WIEKOWANIE', 316, 'Liczba należności przeterminowanych', 'Liczba', 'przeterminowanych', 'N', false, true, false),
    ('WIEKOWANIE', 317, '% należności przeterminowanych', '% należności', 'przeterminowanych', 'N', false, false, false),
    ('WIEKOWANIE', 320, 'Należności przeterminowane w przedziałach', 'Przeterminowane', '', 'N', false, true, false),
    ('WIEKOWANIE', 321, 'Liczba należności przeterminowanych w przedziałach', 'Liczba', 'przeterminowanych', 'N', false, true, false),
    ('WIEKOWANIE', 322, '% przedziału przeterminowanych wobec należności', '% wobec', 'należności', 'N', false, false, false),
    ('WIEKOWANIE', 323, '% przedziału wobec przeterminowanych należności', '% wobec', 'przeterminowanych', 'N', false, false, false),
    ('WIEKOWANIE', 325, 'Należności w terminie', 'Należności', 'w terminie', 'N', false, true, false),
    ('WIEKOWANIE', 326, 'Liczba należności w terminie', 'Liczba', 'w terminie', 'N', false, true, false),
    ('WIEKOWANIE', 327, '% należności w terminie', '% należności', 'w terminie', 'N', false, false, false),
    ('WIEKOWANIE', 330, 'Należności w terminie w przedziałach', 'W terminie', '', 'N', false, true, false),
    ('WIEKOWANIE', 331, 'Liczba należności w terminie w przedziałach', 'Liczba', 'w terminie', 'N', false, true, false),
    ('WIEKOWANIE', 332, '% przedziału w terminie wobec należności', '% wobec', 'należności', 'N', false, false, false),
    ('WIEKOWANIE', 333, '% przedziału wobec należności w terminie', '% wobec', 'w terminie', 'N', false, false, false),
    ('WIEKOWANIE', 340, 'Należności ponad kredyt kupiecki', 'Ponad', 'kredyt', 'N', false, false, false),
    ('WIEKOWANIE', 345, 'Zapłaty nierozliczone (należności)', 'Zapłaty', 'nierozliczone', 'N', false, true, false),
    ('WIEKOWANIE', 350, 'Należności po odjęciu nierozliczonych zapłat', 'Należności', 'po zapłatach', 'N', false, true, false),
    ('WIEKOWANIE', 401, 'Zobowiązania - kwota dokumentów', 'Zobowiązania', 'kwota', 'N', false, true, false),
    ('WIEKOWANIE', 410, 'Zobowiązania - saldo', 'Zobowiązania', 'saldo', 'N', false, true, false),
    ('WIEKOWANIE', 411, 'Zobowiązania - liczba nierozliczonych', 'Zobowiązania', 'liczba', 'N', false, true, false),
    ('WIEKOWANIE', 415, 'Zobowiązania przeterminowane', 'Zobowiązania', 'przeterminowane', 'N', false, true, false),
    ('WIEKOWANIE', 416, 'Liczba zobowiązań przeterminowanych', 'Liczba', 'przeterminowanych', 'N', false, true, false),
    ('WIEKOWANIE', 417, '% zobowiązań przeterminowanych', '% zobowiązań', 'przeterminowanych', 'N', false, false, false),
    ('WIEKOWANIE', 420, 'Zobowiązania przeterminowane w przedziałach', 'Przeterminowane', '', 'N', false, true, false),
    ('WIEKOWANIE', 421, 'Liczba zobowiązań przeterminowanych w przedziałach', 'Liczba', 'przeterminowanych', 'N', false, true, false),
    ('WIEKOWANIE', 422, '% przedziału przeterminowanych wobec zobowiązań', '% wobec', 'zobowiązań', 'N', false, false, false),
    ('WIEKOWANIE', 423, '% przedziału wobec przeterminowanych zobowiązań', '% wobec', 'przeterminowanych', 'N', false, false, false),
    ('WIEKOWANIE', 425, 'Zobowiązania w terminie', 'Zobowiązania', 'w terminie', 'N', false, true, false),
    ('WIEKOWANIE', 426, 'Liczba zobowiązań w terminie', 'Liczba', 'w terminie', 'N', false, true, false),
    ('WIEKOWANIE', 427, '% zobowiązań w terminie', '% zobowiązań', 'w terminie', 'N', false, false, false),
    ('WIEKOWANIE', 430, 'Zobowiązania w terminie w przedziałach', 'W terminie', '', 'N', false, true, false),
    ('WIEKOWANIE', 431, 'Liczba zobowiązań w terminie w przedziałach', 'Liczba', 'w terminie', 'N', false, true, false),
    ('WIEKOWANIE', 432, '% przedziału w terminie wobec zobowiązań', '% wobec', 'zobowiązań', 'N', false, false, false),
    ('WIEKOWANIE', 433, '% przedziału wobec zobowiązań w terminie', '% wobec', 'w terminie', 'N', false, false, false),
    ('WIEKOWANIE', 440, 'Zobowiązania ponad kredyt kupiecki', 'Ponad', 'kredyt', 'N', false, false, false),
    ('WIEKOWANIE', 445, 'Zapłaty nierozliczone (zobowiązania)', 'Zapłaty', 'nierozliczone', 'N', false, true, false),
    ('WIEKOWANIE', 450, 'Zobowiązania po odjęciu nierozliczonych zapłat', 'Zobowiązania', 'po zapłatach', 'N', false, true, false),
    ('WIEKOWANIE', 510, 'Saldo Wn', 'Saldo', 'Wn', 'N', false, true, false),
    ('WIEKOWANIE', 511, 'Saldo Ma', 'Saldo', 'Ma', 'N', false, true, false),
    ('WIEKOWANIE', 520, 'Saldo Wn przeterminowane', 'Saldo Wn', 'przeterminowane', 'N', false, true, false),
    ('WIEKOWANIE', 521, 'Saldo Ma przeterminowane', 'Saldo Ma', 'przeterminowane', 'N', false, true, false),
    ('WIEKOWANIE', 550, 'Nadwyżka salda Wn', 'Nadwyżka', 'Wn', 'N', false, false, false),
    ('WIEKOWANIE', 551, 'Nadwyżka salda Ma', 'Nadwyżka', 'Ma', 'N', false, false, false),
    ('WIEKOWANIE', 700, 'Konto', 'Konto', '', 'T', true, false, true),
    ('WIEKOWANIE', 710, 'Konto nadrzędne', 'Konto', 'nadrzędne', 'T', true, false, true),
    ('WIEKOWANIE', 720, 'Nazwa konta nadrzędnego', 'Nazwa konta', 'nadrzędnego', 'T', false, false, true),
    ('WIEKOWANIE', 800, 'Numer dowodu', 'Dowód', '', 'T', false, false, true),
    ('WIEKOWANIE', 810, 'Rejestr', 'Rejestr', '', 'T', false, false, true),
    ('WIEKOWANIE', 820, 'Status dowodu', 'Status', '', 'T', false, false, false),
    ('WIEKOWANIE', 830, 'Data sporządzenia dowodu', 'Data', 'sporządzenia', 'D', false, false, true),
    ('WIEKOWANIE', 840, 'Data operacji', 'Data', 'operacji', 'D', false, false, true),
    ('WIEKOWANIE', 850, 'Data księgowania', 'Data', 'księgowania', 'D', false, false, true),
    ('WIEKOWANIE', 900, 'Numer dokumentu', 'Dokument', '', 'T', false, false, true),
    ('WIEKOWANIE', 901, 'Numer KSeF', 'Numer KSeF', '', 'T', false, false, false),
    ('WIEKOWANIE', 910, 'Numer pary', 'Para', '', 'T', false, false, false),
    ('WIEKOWANIE', 920, 'Treść', 'Treść', '', 'T', false, false, false),
    ('WIEKOWANIE', 930, 'Data wystawienia dokumentu', 'Data', 'wystawienia', 'D', false, false, true),
    ('WIEKOWANIE', 940, 'Termin płatności', 'Termin', 'płatności', 'D', false, false, true),
    ('WIEKOWANIE', 945, 'Dni po terminie', 'Dni po', 'terminie', 'N', false, false, false),
    ('WIEKOWANIE', 950, 'Data zapłaty', 'Data', 'zapłaty', 'D', false, false, true),
    ('WIEKOWANIE', 960, 'Dni do zapłaty', 'Dni do', 'zapłaty', 'N', false, false, false),
    ('WIEKOWANIE', 990, 'Data sporządzenia wydruku', 'Data', 'wydruku', 'D', false, false, false),
    ('WIEKOWANIE', 999, 'Miejsce na podpis', 'Podpis', '', 'T', false, false, false)
on conflict do nothing;
insert into FKWartDomyslneFun (OkresO, WDomSymbFun, WDomNzFun, UprawnienieFun, WDomGrupa, Oper, DataCzas) values
    (1, 'FK-Rozrachunki-02', 'Wiekowanie rozrachunków', '', 'FK-Rozrachunki', 'INFRA', now())
on conflict do nothing;
-- wzorzec wiekowania (wspólny): kontrahent, nazwa, saldo należności, przeterminowane w przedziałach, w terminie, zobowiązania
insert into FKRozrachunkiWzorce (OkresO, Operat, WzrRozrSymb, WzrRozrRodz, WzrRozrNazwa, WzrRozrOpis, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, '', 'WIEK-KTH', 'WIEKOWANIE', 'Wiekowanie wg kontrahentów', 'Należności i zobowiązania kontrahentów w przedziałach wieku', true, 'INFRA', now(), 'INFRA', now())
on conflict do nothing;
insert into FKRozrachunkiWzorceSzablony (OkresO, Operat, WzrRozrSymb, WzrRozrRodz, NrKolWyd, NrWierszaWyd, NrFunkcji, OperZaloz, DataCzasZaloz, Oper, DataCzas) values
    (1, '', 'WIEK-KTH', 'WIEKOWANIE', 1, 1, 110, 'INFRA', now(), 'INFRA', now()),
    (1, '', 'WIEK-KTH', 'WIEKOWANIE', 2, 1, 120, 'INFRA', now(), 'INFRA', now()),
    (1, '', 'WIEK-KTH', 'WIEKOWANIE', 3, 1, 310, 'INFRA', now(), 'INFRA', now()),
    (1, '', 'WIEK-KTH', 'WIEKOWANIE', 4, 1, 320, 'INFRA', now(), 'INFRA', now()),
    (1, '', 'WIEK-KTH', 'WIEKOWANIE', 5, 1, 330, 'INFRA', now(), 'INFRA', now()),
    (1, '', 'WIEK-KTH', 'WIEKOWANIE', 6, 1, 410, 'INFRA', now(), 'INFRA', now())
on conflict do nothing;
