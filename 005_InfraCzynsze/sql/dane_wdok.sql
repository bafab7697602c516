-- Czynsze (005): księgowanie dopłat do FK. Konto analityk słownika lokatorów CZL pod kontem 201 (z niego plan kont dopisuje
-- konta lokatorów 201-<symbol> z jego cechami, też stroną salda) i schemat dekretacji CZDOT okresu 1: strona MA na koncie lokatora (wzorzec 201-CZL).
insert into XTPKOpis (OkresO, Konto, KontoParent, NzKonta, Poziom, SySlow, TpKonta, Ksiegowalny, Rozrachunkowe, RodzRozrach, StatusDopisaniaInt,
    StronaSalda, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, '201-CZL', '201', 'Lokatorzy', 1, 'CZL', 'B', true, true, 'R', 0, 'WM', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKSchematyWykaz (OkresO, SySchematu, RdRejestru, NzSchematu, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'CZDOT', 'PK', 'Dopłaty do czynszów', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKSchematyDef (OkresO, SySchematu, NrPozycjiKs, NrDekretu, RdRejestru, KontoWN, KontoObrazWN, KontoMA, KontoObrazMA, TrescDekretu,
    OperZaloz, DataCzasZaloz, Oper, DataCzas)
select 1, 'CZDOT', 1, 1, 'PK', '240', '240', '201-CZL', '201-CZL', 'Dotacja do czynszu', 'ADMIN', now(), 'ADMIN', now()
where not exists (select 1 from FKSchematyDef where OkresO = 1 and SySchematu = 'CZDOT');
-- słownik lokatorów to kontrahenci (XSlKth): konta lokatorów biorą nazwę kontrahenta
update XNagObEw set Tabela = 'XSlKth' where SySlow = 'CZL' and Tabela is null;
