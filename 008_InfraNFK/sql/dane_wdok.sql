-- Dowody księgowe: plan kont okresu 1 (kasa, bank, rozrachunki z odbiorcami i dostawcami, pozostałe rozrachunki,
-- koszty, przychody; 201 ma analityki - konta odbiorców, np. 201-CZL - więc nie jest księgowalne: dekretuje się na jego
-- analitykach, a zestawienia sumują je w nim), otwarte okresy sprawozdawcze (bilans otwarcia i miesiące roku okresu 1), rejestr poleceń
-- księgowania PK01 (numeracja miesięczna PK01-00001), rejestry, do których ADMIN wprowadza dowody.
insert into XTPKOpis (OkresO, Konto, KontoParent, NzKonta, Poziom, TpKonta, Ksiegowalny, Rozrachunkowe, StatusDopisaniaInt, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, '100', null, 'Kasa', 0, 'B', true, false, 0, 'ADMIN', now(), 'ADMIN', now()),
       (1, '130', null, 'Rachunek bankowy', 0, 'B', true, false, 0, 'ADMIN', now(), 'ADMIN', now()),
       (1, '201', null, 'Rozrachunki z odbiorcami', 0, 'B', false, true, 0, 'ADMIN', now(), 'ADMIN', now()),
       (1, '202', null, 'Rozrachunki z dostawcami', 0, 'B', true, true, 0, 'ADMIN', now(), 'ADMIN', now()),
       (1, '240', null, 'Pozostałe rozrachunki', 0, 'B', true, true, 0, 'ADMIN', now(), 'ADMIN', now()),
       (1, '401', null, 'Zużycie materiałów i energii', 0, 'W', true, false, 0, 'ADMIN', now(), 'ADMIN', now()),
       (1, '402', null, 'Usługi obce', 0, 'W', true, false, 0, 'ADMIN', now(), 'ADMIN', now()),
       (1, '700', null, 'Przychody ze sprzedaży', 0, 'W', true, false, 0, 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
update XTPKOpis set RodzRozrach = 'R' where OkresO = 1 and Rozrachunkowe;
-- strona salda: WM (saldo po stronie Wn albo Ma, jak wychodzi), bilans i obroty pokazują salda kont
update XTPKOpis set StronaSalda = 'WM' where OkresO = 1 and StronaSalda is null and Konto in ('100', '130', '201', '202', '240', '401', '402', '700');
insert into FKOkresySprawozdawcze (OkresO, Rok, Mies, SymbolModulu, Status, CzyPonowneOtwarcie, Blokada, OperOtw, DataOtw, Oper, DataCzas)
select o.OkresO, extract(year from o.DataOd), m, 'NFK', 'O', false, false, 'ADMIN', now(), 'ADMIN', now()
from XOkresy o cross join generate_series(0, 12) m
where o.OkresO = 1
on conflict do nothing;
insert into FKRejestryRodzaje (OkresO, RdRejestru, NzRodzRej, LpPrezentacji, RdDziennika, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'PK', 'Polecenia księgowania', 2, 'O', true, 'INFRA', now(), 'INFRA', now())
on conflict do nothing;
insert into FKRejestry (OkresO, RdRejestru, SyRejestru, RdDziennika, NzRejestru, LpRejestru, JakWaluta, CzyDokVat, JakKsDokument,
    JakNumeracja, JakOkresNum, SyFormatuNum, GrupaDok, Opis, CzyAktywny, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'PK', 'PK01', 'O', 'Polecenia księgowania', 2, 'N', false, 'A', 'A', 'M', 'XXXX-99999', 'DOW', '', true, 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKDokumenty (OkresO, SyDokumentu, NzDokumentu, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'PK', 'Polecenie księgowania', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKRejestryDokumenty (OkresO, SyRejestru, SyDokumentu, CzyWpisInstalacyjny, Blokada, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'PK01', 'PK', false, false, 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKZarzadzanieDowOperKlucze (OkresO, OperDef, SymbolAkcji, SyRejestru, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'ADMIN', '20ZDOW(WPRD)', 'PK01', 'ADMIN', now(), 'ADMIN', now()),
       (1, 'ADMIN', '20ZDOW(WPRD)', 'KA01', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
-- Wartości domyślne wprowadzania dekretów okresu 1 (okno dekretu czyta je bez sprawdzenia, czy są): data dokumentu z daty
-- operacji (100) albo sporządzenia (101) dowodu, treść dekretu z treści dowodu (102) - wyłączone.
insert into FKZarzadzanieDowGlob (OkresO, SymbolAkcji, SyGrupa, SyFunkcja, OpisAkcja1, EdycjaGlob, EdycjaIndyw, Aktywny, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, '100WDOM(D)', 'WDOM', 'D', 'Data dokumentu dekretu = data operacji dowodu', true, true, false, 'ADMIN', now(), 'ADMIN', now()),
       (1, '101WDOM(D)', 'WDOM', 'D', 'Data dokumentu dekretu = data sporządzenia dowodu', true, true, false, 'ADMIN', now(), 'ADMIN', now()),
       (1, '102WDOM(D)', 'WDOM', 'D', 'Treść dekretu = treść dowodu', true, true, false, 'ADMIN', now(), 'ADMIN', now()),
-- data obowiązku podatkowego przychodu na koncie z podatkiem (czytane bez sprawdzenia): data operacji (200), sporządzenia (210),
-- wcześniejsza (220) albo późniejsza (230) z nich - wyłączone, datę wpisuje użytkownik
       (1, '200WDOM(D)', 'WDOM', 'D', 'Data obowiązku podatkowego przychodu = data operacji dowodu', true, true, false, 'ADMIN', now(), 'ADMIN', now()),
       (1, '210WDOM(D)', 'WDOM', 'D', 'Data obowiązku podatkowego przychodu = data sporządzenia dowodu', true, true, false, 'ADMIN', now(), 'ADMIN', now()),
       (1, '220WDOM(D)', 'WDOM', 'D', 'Data obowiązku podatkowego przychodu = wcześniejsza z dat dowodu', true, true, false, 'ADMIN', now(), 'ADMIN', now()),
       (1, '230WDOM(D)', 'WDOM', 'D', 'Data obowiązku podatkowego przychodu = późniejsza z dat dowodu', true, true, false, 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
-- rodzaj konta: wynikowe (W) dla kont kosztów i przychodów (JPK_KR, generator PK czytają RdKonta)
update XTPKOpis set RdKonta = 'W' where OkresO = 1 and RdKonta is null and Konto in ('401', '402', '700');
-- Rejestr sprzedaży krajowej SP01 (rodzaj SK, złotowy A: okno dokumentu "Sprzedaż krajowa"; jeden dokument VAT na dowód A),
-- dokumenty VAT należnego (S) w rejestrze VAT SP01 z funkcją kwalifikacji SPK; faktury FV; ADMIN wprowadza do niego dowody.
insert into FKRejestryRodzaje (OkresO, RdRejestru, NzRodzRej, LpPrezentacji, RdDziennika, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'SK', 'Sprzedaż krajowa', 5, 'S', false, 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKRejestry (OkresO, RdRejestru, SyRejestru, RdDziennika, NzRejestru, LpRejestru, JakWaluta, CzyDokVat, JakKsDokument,
    JakNumeracja, JakOkresNum, SyFormatuNum, GrupaDok, Opis, CzyAktywny, JakieDokVat, SyRejestruVat, SyFunKwVat, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'SK', 'SP01', 'S', 'Sprzedaż krajowa', 3, 'A', true, 'A', 'A', 'M', 'XXXX-99999', 'DOW', '', true, 'S', 'SP01', 'SPK',
    'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKRejestryDokumenty (OkresO, SyRejestru, SyDokumentu, CzyWpisInstalacyjny, Blokada, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'SP01', 'FV', false, false, 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKZarzadzanieDowOperKlucze (OkresO, OperDef, SymbolAkcji, SyRejestru, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'ADMIN', '20ZDOW(WPRD)', 'SP01', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
