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
