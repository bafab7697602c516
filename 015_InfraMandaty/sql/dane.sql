-- 015 Mandaty: seed rows its jobs need.
insert into XSlMiast (NrMiasta, NMiasta, SyKraj) select 1, 'Warszawa', 'PL' where not exists (select 1 from XSlMiast where NrMiasta = 1);
insert into MDTDluznicy (Symbol, NzSkr, Nz1, Nz2, Nz3, Ulica, NrDomu, NrLokalu, Kod, Poczta, NrMiasta, NIP, SyAnal, RodzPlat)
values (1, 'Kowalski Jan', 'Kowalski Jan', '', '', 'Polna', '1', '2', '00-001', 'Warszawa', 1, '12345678901', '0001', '0')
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
-- Rates of interest (kind U) and one decision of each kind to issue reminders for.
insert into XSlOdsetek (RodzajStawek, DataOd, Stawka) select r, d::timestamp, st from (values ('U', '2023-01-01', 11.25), ('U', '2025-06-01', 10.25)) v(r, d, st)
where not exists (select 1 from XSlOdsetek x where x.RodzajStawek = v.r and x.DataOd = v.d::timestamp);
insert into MDTDecyzjeW (NrDec, NrPorz, Dluznik, DataWystawienia, DataOtrzymania, TerminPlatnosci, KwotaDecyzji, NrKonta, WskOdsetki, Oper, DataCzas)
values ('W/1/2026', '1', 1, '2026-01-05', '2026-01-12', '2026-01-26', 500, '11 2222 3333 4444 5555 6666 7777', true, 'ADMIN', now())
on conflict do nothing;
insert into MDTDecyzjeWITD (NrDec, NrPorz, Dluznik, DataWystawienia, DataOtrzymania, TerminPlatnosci, KwotaDecyzji, NrKonta, WskOdsetki, Oper, DataCzas)
values ('WITD/1/2026', '1', 1, '2026-01-05', '2026-01-12', '2026-01-26', 1000, '11 2222 3333 4444 5555 6666 7777', true, 'ADMIN', now())
on conflict do nothing;
-- Reminder parameters (W: no suffix, WITD: suffix _), as their printouts read them.
insert into MDTParGlob (SyParam, Typ, NaParam, SyGrupy, NaGrupy, TekstParam, Status, Aktywna, Oper, DataCzas)
select k || case i when 2 then '_' else '' end, 'T', n, '200Upom', 'Upomnienie', t, '', true, 'ADMIN', now()
from (values ('05NumDec', 'Numeracja decyzji WITD', 'False'), ('10Wierz1', 'Wierzyciel - linia 1', 'Wojewódzki Inspektorat'),
             ('20Wierz2', 'Wierzyciel - linia 2', 'Transportu Drogowego'), ('10NumWITD', 'Numer WITD', '14'),
             ('20NumTel', 'Numer telefonu', '22 000 00 00'), ('50OstrzUp', 'Ostrzeżenie', 'W przypadku niewpłacenia należności we wskazanym terminie zostanie wszczęte postępowanie egzekucyjne.'),
             ('60OstrzUpO', 'Ostrzeżenie odsetkowe', 'W przypadku niewpłacenia należności wraz z odsetkami we wskazanym terminie zostanie wszczęte postępowanie egzekucyjne.'),
             ('30Tresc', 'Treść upomnienia', 'Wzywa się do zapłaty należności.'), ('40BankUpom', 'Konto do wpłat', '11 2222 3333 4444 5555 6666 7777'),
             ('50TermPlatUp', 'Termin płatności upomnienia', '7 dni')) p(k, n, t)
cross join (values (1), (2)) x(i)
where not exists (select 1 from MDTParGlob g where g.SyParam = k || case i when 2 then '_' else '' end);
-- Payment terms in days: decision, foreign debtor, after the GITD ruling (domestic/foreign), after the court ruling (domestic/foreign).
insert into MDTParGlob (SyParam, Typ, NaParam, SyGrupy, NaGrupy, TekstParam, Status, Aktywna, Oper, DataCzas)
select k, 'N', n, '100Dec', 'Decyzje', t, '', true, 'ADMIN', now()
from (values ('10TermPlatDec', 'Termin płatności decyzji', '14'), ('20TermPlatZagr', 'Termin płatności - dłużnik zagraniczny', '30'),
             ('30TermPlatGITD', 'Termin płatności po rozstrzygnięciu GITD', '14'), ('60TermPlatGZ', 'Termin płatności po rozstrzygnięciu GITD - zagraniczny', '30'),
             ('40TermPlatSad', 'Termin płatności po wyroku sądu', '14'), ('70TermPlatSZ', 'Termin płatności po wyroku sądu - zagraniczny', '30')) p(k, n, t)
where not exists (select 1 from MDTParGlob g where g.SyParam = p.k);
