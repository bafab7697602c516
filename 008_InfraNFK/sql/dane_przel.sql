-- NFK przelewy: parametry modułu INFRA HOMEBANK okresu 1 (te, które czyta dysponowanie przelewów)
insert into HBParGlob (OkresO, SyParam, Typ, NaParam, SyGrupy, NaGrupy, TekstParam, DodOpisParam, TabelaListaWartosci, Status, Aktywna, Oper, DataCzas) values
    (1, 'Dir_HB_TXT', 'T', 'Katalog plików przelewów', '01PLIKI', 'Pliki przelewów', '', '', '', '', true, 'INFRA', now()),
    (1, '02NazwaPliku', 'L', 'Nazwa pliku z datą i godziną', '01PLIKI', 'Pliki przelewów', 'True', '', '', '', true, 'INFRA', now()),
    (1, '04SystemZrodlowy', 'T', 'System źródłowy w pliku', '01PLIKI', 'Pliki przelewów', 'INFRA', '', '', '', true, 'INFRA', now()),
    (1, '75KumulujPrzyWysylce', 'L', 'Kumuluj przelewy do jednego odbiorcy', '02PRZELEWY', 'Przelewy', 'False', '', '', '', true, 'INFRA', now()),
    (1, '010TytulPrzelewu', 'L', 'Tytuł przelewu z numeru dokumentu', '02PRZELEWY', 'Przelewy', 'False', '', '', '', true, 'INFRA', now()),
    (1, '010SplitPayment', 'L', 'Podzielona płatność (split payment)', '02PRZELEWY', 'Przelewy', 'False', '', '', '', true, 'INFRA', now()),
    (1, '010WyborKth', 'L', 'Wybór kontrahenta przy dyspozycji', '02PRZELEWY', 'Przelewy', 'False', '', '', '', true, 'INFRA', now()),
    (1, '001CzyKlasyfBudz', 'L', 'Klasyfikacja budżetowa przelewów', '03KLASYF', 'Klasyfikacja budżetowa', 'False', '', '', '', true, 'INFRA', now())
on conflict do nothing;
-- Rachunek bankowy firmy (podmiot 01), z którego dysponuje się przelewami: główny, plik przelewów pain.001 (HBPAIN001)
insert into XKontaBankowe (SySlow, SyKlucz, SyKraj, NrBanku, NrKonta, KodTytuluKonta, KontoIBAN, SyWaluty, CzyGlowne, HBProgram, Aktywny, SyPodm, Oper, DataCzas)
values ('XFC', '01', 'PL', '10201026', '12102010260000010200000000', null, true, 'PLN', true, 'HBPAIN001', true, '01', 'INFRA', now())
on conflict do nothing;
