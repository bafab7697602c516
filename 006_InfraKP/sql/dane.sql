-- Dane startowe 006 (kadry i płace): pracownik z umową o pracę, słownik absencji
insert into XKOP (SySlow, NrEwid, Nazwisko, Imie1, PESEL, DataUrodz, Plec)
values ('XKP', 1, 'Kowalski', 'Jan', '80010112345', '1980-01-01', 'M'),
       ('XKP', 2, 'Nowak', 'Anna', '85050554321', '1985-05-05', 'K')
on conflict do nothing;
insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, KodUmowy, DataUmowyOd, DataUmowyDo, DataZakoncz, Oper, DataCzas)
values (1, '1', 'UP/1', 'P', '01', date_trunc('year', now()) - interval '2 year', null, null, 'ADMIN', now()),
       (2, '1', 'UP/2', 'P', '02', date_trunc('year', now()) - interval '1 year', date_trunc('year', now()) + interval '1 year' - interval '1 day', null, 'ADMIN', now())
on conflict do nothing;
insert into XSlSkPl (SySlowSkPl, KodSkl, NazwaSkr, TypSkPl)
values ('A', 'UW', 'Urlop wypoczynkowy', 'W'), ('A', 'UZ', 'Urlop na żądanie', 'W'), ('A', 'ZC', 'Zwolnienie chorobowe', 'C')
on conflict do nothing;
insert into KPSlUmowy (TypUmowy, Kod, Nazwa, LimitIlosc)
values ('1', '01', 'Umowa na czas nieokreślony', 0), ('1', '02', 'Umowa na czas określony', 3)
on conflict do nothing;
-- adres serwera e-usługi (wnioski urlopowe, poczta do pracowników): stand-in stubs/EUslugi na domyślnym porcie
insert into KPParGlob (OkresO, SyParam, TekstParam, Oper, DataCzas) values (0, 'EUSLUGI_ADRES', 'http://127.0.0.1:8766/', 'ADMIN', now())
on conflict do nothing;
