-- NFK: dane startowe pierwszego okresu obrachunkowego (okres 1 z 004_InfraXInfra/sql/dane.sql)
-- grupy dokumentów: dowody księgowe i rodzaje pism, które zna okno pozycji pisma (FrmDokumentPozycjaDM)
insert into FKGrupyDok (OkresO, GrupaDok, LpPrezentacji, NzGrupyDok, Komentarz512, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'DOW', 1, 'Dowody księgowe', '', 'ADMIN', now(), 'ADMIN', now()),
       (1, 'NODS', 2, 'Noty odsetkowe', '', 'ADMIN', now(), 'ADMIN', now()),
       (1, 'WEZW', 3, 'Wezwania do zapłaty', '', 'ADMIN', now(), 'ADMIN', now()),
       (1, 'PSALD', 4, 'Potwierdzenia sald', '', 'ADMIN', now(), 'ADMIN', now()),
       (1, 'KOMP', 5, 'Informacje o kompensatach', '', 'ADMIN', now(), 'ADMIN', now()),
       (1, 'INFO', 6, 'Pisma informacyjne', '', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKFormatyNumDok (OkresO, GrupaDok, SyFormatuNum, NzFormatuNum, DlFormatuNum, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'DOW', 'XXXX-99999', 'Symbol rejestru i numer', 15, 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKEtykietyGrupy (GrupaEtykiet, TypGrEtykiet, NzGrupy, OpisGrupy, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values ('KOSZTY', 'P', 'Koszty', '', 'ADMIN', now(), 'ADMIN', now()),
       ('CASDOCH', 'C', 'Dochody (CAS)', '', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKWykazWzorceTPK (SymbolWzorca, NzWzorca, Opis512, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'Wzorzec podstawowy', '', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKWykazProjektyTPK (SymbolProjektu, NzProjektu, Opis512, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'Projekt planu kont', '', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKOpisyDekrety (SyRejestru, OpisTresc, OpisDowod, OpisDekret, OpisDokument, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values ('KA', 'Wypłata z kasy', true, true, false, 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKRejestryRodzaje (OkresO, RdRejestru, NzRodzRej, LpPrezentacji, RdDziennika, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'KA', 'Raporty kasowe', 3, 'K', true, 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into XJezyki (SyJezyka, NzJezyka, Oper, DataCzas)
values ('PL', 'polski', 'ADMIN', now()), ('EN', 'angielski', 'ADMIN', now())
on conflict do nothing;
insert into FKFunKwVat (RokObOd, McObOd, SyFunKwVat, JakiVat, NzFunkcji1, NzFunkcji2, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (extract(year from now()), 1, 'SPK', 'A', 'Sprzedaż krajowa', '', 'ADMIN', now(), 'ADMIN', now()),
       (extract(year from now()), 1, 'ZKS', 'B', 'Zakupy pozostałe', '', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKRejestry (OkresO, RdRejestru, SyRejestru, RdDziennika, NzRejestru, LpRejestru, JakWaluta, CzyDokVat, JakKsDokument,
    JakNumeracja, JakOkresNum, SyFormatuNum, GrupaDok, Opis, CzyAktywny, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'KA', 'KA01', 'K', 'Kasa główna', 1, 'N', false, 'A', 'A', 'R', 'XXXX-99999', 'DOW', '', true, 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKDokumenty (OkresO, SyDokumentu, NzDokumentu, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'KP', 'Kasa przyjmie', 'ADMIN', now(), 'ADMIN', now()), (1, 'KW', 'Kasa wyda', 'ADMIN', now(), 'ADMIN', now()),
       (1, 'FV', 'Faktura VAT', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into FKRejestryDokumenty (OkresO, SyRejestru, SyDokumentu, CzyWpisInstalacyjny, Blokada, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, 'KA01', 'KP', false, false, 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
insert into XNagObEw (SySlow, NzSlow) values ('KONTR', 'Kontrahenci') on conflict do nothing;
insert into FKObEw (OkresO, SySlow, Oper, DataCzas) values (1, 'KONTR', 'ADMIN', now()) on conflict do nothing;
insert into FKParGlob (OkresO, SyParam, Typ, NaParam, SyGrupy, NaGrupy, TekstParam, DodOpisParam, Status, Aktywna, Oper, DataCzas)
values (1, 'VATDATAOBOW', 'T', 'Data obowiązku VAT', '500VAT', 'Parametry VAT', 'D', '', '', true, 'ADMIN', now())
on conflict do nothing;
