-- Dane startowe list płac i ZUS (006): składniki wynagrodzenia i składek, klucze podstaw, definicje składek tytułów ubezpieczenia
-- i słownik składek (umowa o pracę 011000, umowa zlecenia 041100), zawody
insert into XSlSkPl (SySlowSkPl, KodSkl, NazwaSkr, TypSkPl, RodzMiEw) values
    ('W', 'WYNZAS', 'Wynagrodzenie zasadnicze', 'W', 'W'), ('W', 'WYNZLE', 'Wynagrodzenie z umowy zlecenia', 'W', 'W'),
    ('S', 'SEU', 'Składka emerytalna ubezpieczonego', 'S', 'W'), ('S', 'SEP', 'Składka emerytalna płatnika', 'S', 'W'),
    ('S', 'SRU', 'Składka rentowa ubezpieczonego', 'S', 'W'), ('S', 'SRP', 'Składka rentowa płatnika', 'S', 'W'),
    ('S', 'SCU', 'Składka chorobowa', 'S', 'W'), ('S', 'SWP', 'Składka wypadkowa', 'S', 'W'), ('S', 'SZU', 'Składka zdrowotna', 'S', 'W'),
    ('S', 'SFP', 'Fundusz Pracy', 'S', 'W'), ('S', 'SFG', 'FGŚP', 'S', 'W')
on conflict do nothing;
insert into KPOpisKlZal (KodKlucza, KodSkl) values ('ZUS', 'WYNZAS'), ('ZUS', 'WYNZLE'), ('ZDR', 'WYNZAS'), ('ZDR', 'WYNZLE') on conflict do nothing;
insert into KPSlTytUZUSDef (KodUbZUS, TypSkladki, DataOd, KluczPodstawy, KodSklUbezp, KodSklPlatnik) values
    ('300000', 'OE', '2000-01-01', 'ZUS', 'SEU', 'SEP'), ('300000', 'OR', '2000-01-01', 'ZUS', 'SRU', 'SRP'), ('300000', 'OC', '2000-01-01', 'ZUS', 'SCU', ''),
    ('300000', 'OW', '2000-01-01', 'ZUS', '', 'SWP'), ('300000', 'OZ', '2000-01-01', 'ZDR', 'SZU', ''), ('300000', 'O1', '2000-01-01', 'ZUS', '', 'SFP'),
    ('300000', 'O2', '2000-01-01', 'ZUS', '', 'SFG')
on conflict do nothing;
insert into KPSlSklZUS (KodUbZUS, StatusUb, TypSkladki, DataZmiany, ObowUbezp, ObowPlatnik) values
    ('011000', '0', 'OE', '2000-01-01', 'O', 'O'), ('011000', '0', 'OR', '2000-01-01', 'O', 'O'), ('011000', '0', 'OC', '2000-01-01', 'O', 'N'),
    ('011000', '0', 'OW', '2000-01-01', 'N', 'O'), ('011000', '0', 'OZ', '2000-01-01', 'O', 'N'), ('011000', '0', 'O1', '2000-01-01', 'N', 'O'),
    ('011000', '0', 'O2', '2000-01-01', 'N', 'O'),
    ('041100', '0', 'OE', '2000-01-01', 'O', 'O'), ('041100', '0', 'OR', '2000-01-01', 'O', 'O'), ('041100', '0', 'OC', '2000-01-01', 'D', 'N'),
    ('041100', '0', 'OW', '2000-01-01', 'N', 'O'), ('041100', '0', 'OZ', '2000-01-01', 'O', 'N'), ('041100', '0', 'O1', '2000-01-01', 'N', 'O'),
    ('041100', '0', 'O2', '2000-01-01', 'N', 'O')
on conflict do nothing;
insert into KPSlRozne (SymbSlow, Kod, Nazwa, KodGUS) values ('101', 'PL', 'polskie', ''), ('103', '1', 'Specjalista', '251401') on conflict do nothing;
-- Parametry etapu 10 list płac: pożyczki (ProgPS 'T' - naliczać), składnik dni ekwiwalentu za urlop (pusty - bez ekwiwalentu)
insert into KPParGlob (OkresO, SyParam, TekstParam, Oper, DataCzas) values (0, 'ProgPS', 'N', 'ADMIN', now()), (0, 'GFSDNI_EKU', '', 'ADMIN', now())
on conflict do nothing;
-- Zestawienie składek do DRA, warianty według list płac: składnik wynagrodzenia ze składką na Fundusz Emerytur Pomostowych
-- (pusty - bez FEP)
insert into KPParGlob (OkresO, SyParam, TekstParam, Oper, DataCzas) values (0, 'GFKZUSFEP', '', 'ADMIN', now())
on conflict do nothing;
