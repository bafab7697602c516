-- 015 Mandaty: seed rows its jobs need.
insert into XSlMiast (NrMiasta, NMiasta, SyKraj) values (1, 'Warszawa', 'PL') on conflict do nothing;
insert into MDTDluznicy (Symbol, NzSkr, Nz1, Nz2, Nz3, Ulica, NrDomu, NrLokalu, Kod, Poczta, NrMiasta, NIP)
values (1, 'Kowalski Jan', 'Kowalski Jan', '', '', 'Polna', '1', '2', '00-001', 'Warszawa', 1, '12345678901')
on conflict do nothing;
insert into MDTKaucje (Decyzja, DecyzjaZ, DataWplaty, DokumentWplaty, WB, NumerProtokolu, Kwota, KwotaPrzeksiegowania, KwotaPrzeksiegowaniaZ, KwotaPrzeksiegowaniaN, Dluznik, Uwagi, Oper, DataCzas)
values ('1/2026', '', '2026-01-10', 'KP 1/2026', '', 'P/1/2026', 500, 200, 100, 0, 1, '', 'ADMIN', now())
on conflict do nothing;
-- 01MagicWord "True": editable reminders (templates of the document module) are on.
insert into MDTParGlob (SyParam, Typ, NaParam, SyGrupy, NaGrupy, TekstParam, Status, Aktywna, Oper, DataCzas) values
  ('01MagicWord', 'L', 'Edytowalne upomnienia', '010Ogol', 'Ogólne', 'True', '', true, 'ADMIN', now()),
  ('100Odsetki', 'T', 'Rodzaj odsetek', '200Upom', 'Upomnienie', 'U', '', true, 'ADMIN', now())
on conflict do nothing;
-- 10ConStr: the database of the document module (templates, stored documents): this database.
insert into XParGlob (OkresO, SyParam, TekstParam, Oper, DataCzas)
select -1, '10ConStr', 'Host=127.0.0.1;Port=5432;Database=' || current_database() || ';Username=infra;Password=infra', 'ADMIN', now()
where not exists (select 1 from XParGlob where OkresO = -1 and SyParam = '10ConStr');
