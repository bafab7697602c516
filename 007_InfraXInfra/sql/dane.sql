-- Dane startowe słowników 007
insert into XWykazWalut (SyWaluty, NaWaluty, Aktywna, Oper, DataCzas) values
    ('PLN', 'Złoty polski', true, 'ADMIN', now()), ('EUR', 'Euro', true, 'ADMIN', now())
on conflict do nothing;
insert into XPanstwa (SyKraj, NaPL, ISO, SyWaluty, CzyUE, Kontynent, WTO, LDC, EFTA, DEV, Oper, DataCzas) values
    ('PL', 'Polska', 616, 'PLN', true, 'EUR', true, false, false, true, 'ADMIN', now())
on conflict do nothing;
insert into XSlWoj (SyWoj, NWojew, KodGus, Oper, DataCzas) values ('14', 'mazowieckie', '14', 'ADMIN', now()) on conflict do nothing;
insert into XSlPow (LpPow, NPowiat, SyWoj, KodGus, Oper, DataCzas) values (1465, 'Warszawa', '14', '1465', 'ADMIN', now()) on conflict do nothing;
insert into XSlGmin (LpGmina, NGmina, LpPow, KodGus, Oper, DataCzas) values (14651, 'Warszawa', 1465, '1465011', 'ADMIN', now()) on conflict do nothing;
insert into XSlMiast (NrMiasta, NMiasta, SyKraj, LpGmina, KodPoczt, Oper, DataCzas) values (1, 'Warszawa', 'PL', 14651, '00-001', 'ADMIN', now()) on conflict do nothing;
insert into XSlUS (NrUS, NazwaSkr, NzUS1, NzUS2, KodEUS, Ulica, NrDomu, KodPoczt, NrMiasta, Oper, DataCzas) values
    ('1471', 'US Warszawa-Śródmieście', 'Urząd Skarbowy Warszawa-Śródmieście', '', '1471', 'Lindleya', '14', '02-013', 1, 'ADMIN', now())
on conflict do nothing;
insert into XSlUSKontaB (NrUS, KodTytuluKonta, NrKonta, Opis, Oper, DataCzas) values
    ('1471', 'PIT', '11101010100165222221000000', 'Podatek dochodowy', 'ADMIN', now())
on conflict do nothing;
insert into XNaszaPoczta (Nazwa, AdresEmail, SerwerSMTP, PortSMTP, Login, PolaczenieSSL, Domyslny, Oper, DataCzas)
select 'Biuro', 'biuro@firma.example', '127.0.0.1', 25, 'biuro', false, true, 'ADMIN', now()
where not exists (select 1 from XNaszaPoczta);
-- Słowniki (obiekty ewidencyjne), na których działają ograniczenia operatorów, dane firmy i zlecenia
insert into XNagObEw (SySlow, NzSlow, Tabela, Kategoria, Klasa, TypSymb, DlSymbUzyt, Oper, DataCzas) values
    ('XFC', 'Dane firmy', 'XFirmaCechy', 'F', 'Infra.XInfra.XFirmaCechy', 'A', 10, 'ADMIN', now()),
    ('XZL', 'Słownik zleceń', 'XSZlec', 'Z', 'Infra.XInfra.XSZlec', 'A', 20, 'ADMIN', now()),
    ('XSZ', 'Zakłady', 'XSZakl', null, null, 'A', 10, 'ADMIN', now()),
    ('XST', 'Stanowiska kosztów', 'XStanKosz', null, null, 'A', 10, 'ADMIN', now()),
    ('XSK', 'Komórki organizacyjne', 'XSKomorki', null, null, 'A', 10, 'ADMIN', now()),
    ('XSS', 'Stanowiska pracy', 'XSStanPracy', null, null, 'A', 10, 'ADMIN', now()),
    ('XSW', 'Systemy wynagradzania', 'XSSysWyn', null, null, 'A', 10, 'ADMIN', now()),
    ('KTH', 'Kontrahenci', 'XSlKth', 'K', 'Infra.XInfra.XSlKth', 'A', 20, 'ADMIN', now()),
    ('OSO', 'Listy osobowe', 'XListyOsob', 'O', null, 'N', 10, 'ADMIN', now()),
    ('SSG', 'Segmenty struktury organizacyjnej', 'XSlowSO', 'S', 'Infra.XInfra.XSlowSO', 'A', 10, 'ADMIN', now()),
    ('XKP', 'Kartoteka osobowa', 'XKOP', null, null, 'N', 10, 'ADMIN', now())
on conflict do nothing;
-- Drugi operator (hasło: operator), dla którego definiuje się ograniczenia
insert into XUzytkownicy (Login, Opis, Haslo, Aktywny)
values ('OPERATOR', 'Operator księgowy', encode(sha256(convert_to('OPERATOR:operator', 'UTF8')), 'hex'), true)
on conflict do nothing;
-- Jedna firma: aktywny podmiot słownika XFC w każdym okresie
insert into XFirmaCechy (OkresO, SySlow, SyPodm, Aktywny, NaSkrFirmy, NaFirmy1, NIP, REGON, SyFormyPraw, OpisFirmy2, Ulica, NrDomu, KodPoczt, IdMiejscowosc, Oper, DataCzas)
select o.OkresO, 'XFC', '01', true, 'Firma Sp. z o.o.', 'Firma Spółka z ograniczoną odpowiedzialnością', '5261040828', '012345678', 'SPZOO', '1471',
       'Prosta', '1', '00-001', 1, 'ADMIN', now()
from XOkresy o
on conflict do nothing;
insert into XFirmaCechyKoresp (OkresO, SySlow, SyPodm, NrKol, Domyslny, NaAdresata, Ulica, NrDomu, KodPoczt, Miejscowosc, Oper, DataCzas)
select o.OkresO, 'XFC', '01', 1, true, 'Firma Sp. z o.o.', 'Prosta', '1', '00-001', 'Warszawa', 'ADMIN', now()
from XOkresy o
on conflict do nothing;
-- Słownik pomocniczy modułu fakturowania
insert into XSlowPom (Modul, Kod, Nazwa, Oper, DataCzas) values ('FAKT', 'JM', 'Jednostki miary', 'ADMIN', now()) on conflict do nothing;
insert into XSlowPomPozycje (Modul, KodSlownika, Kod, Nazwa, Oper, DataCzas) values
    ('FAKT', 'JM', 'szt', 'sztuka', 'ADMIN', now()), ('FAKT', 'JM', 'kg', 'kilogram', 'ADMIN', now())
on conflict do nothing;
-- Grupy dokumentów obcych okresu 1: słowniki kontrahentów zakupu (system 1) i sprzedaży (system 2)
insert into XIDokObceGrupy (OkresO, GrupaDokRodzSystemu, PodgrupaNrSystemu, OdDnia, SySlowKth, Opis, Oper, DataCzas) values
    (1, 'K', '1', '2000-01-01', 'KTH', 'Faktury zakupu', 'ADMIN', now()),
    (1, 'K', '2', '2000-01-01', 'KTH', 'Faktury sprzedaży', 'ADMIN', now())
on conflict do nothing;
-- Stanowiska kosztów i zlecenie z wykonawcą w każdym okresie
insert into XStanKosz (OkresO, SyStan, NzStan, Oper, DataCzas)
select o.OkresO, s.SyStan, s.NzStan, 'ADMIN', now() from XOkresy o cross join (values ('K01', 'Wydział produkcji'), ('K02', 'Magazyn')) s(SyStan, NzStan)
on conflict do nothing;
insert into XSZlec (OkresO, SyZlec, NzZlec, Opis, DzOtw, Oper, DataCzas)
select o.OkresO, 'Z/1', 'Remont hali', '', o.DataOd, 'ADMIN', now() from XOkresy o
on conflict do nothing;
insert into XSZlecWyk (OkresO, SyZlec, SyStan, DzOtw, Oper, DataCzas)
select o.OkresO, 'Z/1', 'K01', o.DataOd, 'ADMIN', now() from XOkresy o
on conflict do nothing;
