-- NFK schematy dekretacji: dane startowe okresu 1 – kwoty do dekretacji, które wykonanie schematów zna
-- (kwota dokumentu z nagłówka raportu kasowego, wyciągu i polecenia księgowania; kwoty faktur sprzedaży i zakupu)
insert into FKKwotyDoDekretacji (OkresO, KwotaKod, RdRejestru, NzKwoty, NzKwotySkrot, CzyPozVat, Blokada, Opis255, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, '10KA(KD)', 'KA', 'Kwota dokumentu kasowego', 'Kwota dok.', false, false, '', 'ADMIN', now(), 'ADMIN', now()),
       (1, '10BA(KD)', 'BA', 'Kwota dokumentu bankowego', 'Kwota dok.', false, false, '', 'ADMIN', now(), 'ADMIN', now()),
       (1, '10PK(KD)', 'PK', 'Kwota polecenia księgowania', 'Kwota dok.', false, false, '', 'ADMIN', now(), 'ADMIN', now()),
       (1, '10SK(B)', 'SK', 'Kwota brutto', 'Brutto', false, false, '', 'ADMIN', now(), 'ADMIN', now()),
       (1, '20SK(VOG)', 'SK', 'Suma VAT', 'VAT', false, false, '', 'ADMIN', now(), 'ADMIN', now()),
       (1, '30SK(V)', 'SK', 'VAT pozycji VAT', 'VAT poz.', true, false, '', 'ADMIN', now(), 'ADMIN', now()),
       (1, '40SK(NOG)', 'SK', 'Suma netto', 'Netto', false, false, '', 'ADMIN', now(), 'ADMIN', now()),
       (1, '50SK(N)', 'SK', 'Netto pozycji VAT', 'Netto poz.', true, false, '', 'ADMIN', now(), 'ADMIN', now()),
       (1, '10ZK(B)', 'ZK', 'Kwota brutto', 'Brutto', false, false, '', 'ADMIN', now(), 'ADMIN', now()),
       (1, '20ZK(VOG)', 'ZK', 'Suma VAT', 'VAT', false, false, '', 'ADMIN', now(), 'ADMIN', now()),
       (1, '30ZK(V)', 'ZK', 'VAT pozycji VAT', 'VAT poz.', true, false, '', 'ADMIN', now(), 'ADMIN', now()),
       (1, '40ZK(NOG)', 'ZK', 'Suma netto', 'Netto', false, false, '', 'ADMIN', now(), 'ADMIN', now()),
       (1, '50ZK(N)', 'ZK', 'Netto pozycji VAT', 'Netto poz.', true, false, '', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
-- parametry, które czyta okno definicji dekretu schematu: długość syntetyki, zakupy opodatkowane i nieopodatkowane
insert into FKParGlob (OkresO, SyParam, Typ, NaParam, SyGrupy, NaGrupy, TekstParam, DodOpisParam, Status, Aktywna, Oper, DataCzas) values
    (1, '02DlSynt', 'T', 'Długość konta syntetycznego', '100TPK', 'Plan kont', '3', '', '', true, 'INFRA', now()),
    (1, '10ZakOpN', 'L', 'Zakupy opodatkowane i nieopodatkowane', '300VAT', 'Ewidencja VAT', 'False', '', '', true, 'INFRA', now()),
    (1, '20%VatOpN', 'T', 'Procent VAT do odliczenia', '300VAT', 'Ewidencja VAT', '100', '', '', true, 'INFRA', now())
on conflict do nothing;
-- definicja konta 201 (ma analityki, nie jest księgowalne) w postaci, jaką przenosi kopia okresu: analityki kolejnego poziomu
-- z planu kont (W), symbol analityki długości 4 jak symbole lokatorów (CZL); z niej okno definicji dekretu dopisuje poziom
-- analityczny konta definiowanego
insert into FKTPKDefinicjaKonta (OkresO, Konto, Poziom, RodzDefAnal, RodzAktWgListy, SySlow, TypSymb, DlSymb, Obraz, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, '201', 0, 'W', null, null, null, 4, '', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
-- konto kosztów 402 z dodatkowymi urządzeniami (DU) ze słownika lokatorów CZL (obiekt ewidencyjny FK): dekret schematu
-- z tym kontem rozpisuje kwotę procentowo na symbole DU wybrane z tego słownika
insert into FKObEw (OkresO, SySlow, Oper, DataCzas) values (1, 'CZL', 'ADMIN', now()) on conflict do nothing;
insert into FKKontaDU (OkresO, Konto, SySlow, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, '402', 'CZL', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
