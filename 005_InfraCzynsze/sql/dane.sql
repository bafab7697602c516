-- Czynsze (005): dane startowe modułu: formy własności, grupy składników, składniki z cennikami, miasto z ulicami,
-- dwa budynki z trzema lokalami i ich lokatorami, naliczenia styczniowe bieżącego roku
insert into CZFormyWlasnosci (KodFormy, NazwaFormy, Oper, DataCzas) values
    ('N', 'Najem', 'ADMIN', now()), ('W', 'Własność', 'ADMIN', now()), ('S', 'Spółdzielcze', 'ADMIN', now())
on conflict do nothing;
insert into CZGrupySkladnikow (TypGrupy, GrupaSkladnikow, NzGrupy, Oper, DataCzas) values
    ('K', 'EKS', 'Eksploatacja', 'ADMIN', now()), ('K', 'MED', 'Media', 'ADMIN', now()),
    ('F', 'CZF', 'Czynsz na fakturze', 'ADMIN', now()), ('Z', 'ZAW', 'Zawiadomienie o opłatach', 'ADMIN', now())
on conflict do nothing;
-- jednostka naliczenia: M - od m² powierzchni, O - od osoby, L - od lokalu
insert into CZSkladniki (KodSkladnika, NazwaSkladnika, NrCennika, JednostkaNaliczenia, ProcVat, GrupaOplatDoFaktury,
    GrupaOplatDoKosztow, GrupaOplatDoZawiad, Oper, DataCzas) values
    ('CZ', 'Czynsz', 1, 'M', 8, 'CZF', 'EKS', 'ZAW', 'ADMIN', now()),
    ('CO', 'Centralne ogrzewanie', 1, 'M', 8, '', 'MED', 'ZAW', 'ADMIN', now()),
    ('WO', 'Woda i ścieki', 2, 'O', 8, 'CZF', 'MED', '', 'ADMIN', now()),
    ('SM', 'Wywóz nieczystości', 2, 'O', 8, '', '', '', 'ADMIN', now())
on conflict do nothing;
-- cennik 1 podstawowy (bez budynku) z ceną czynszu budynku B02; cennik 2 od osoby
insert into CZCennikiBudynki (NrCennika, KodBudynku, KodSkladnika, DataCeny, Cena, Oper, DataCzas) values
    (1, '', 'CZ', '2020-01-01', 5.00, 'ADMIN', now()), (1, '', 'CO', '2020-01-01', 3.00, 'ADMIN', now()),
    (1, 'B02', 'CZ', '2020-01-01', 6.00, 'ADMIN', now()),
    (2, '', 'WO', '2020-01-01', 20.00, 'ADMIN', now()), (2, '', 'SM', '2020-01-01', 30.00, 'ADMIN', now())
on conflict do nothing;

insert into XSlMiast (NrMiasta, NMiasta, SyKraj) values (501, 'Czynszowo', 'PL') on conflict do nothing;
insert into CZSlUlic (NrMiasta, KodUlicy, Ulica) values (501, 1, 'Lipowa'), (501, 2, 'Klonowa') on conflict do nothing;
insert into CZBudynki (KodBudynku, KodMiasta, KodUlicy, NazwaBudynku) values
    ('B01', 501, 1, 'Lipowa 1'), ('B02', 501, 2, 'Klonowa 5')
on conflict do nothing;
insert into CZLokale (KodBudynku, NrDomu, NrLokalu, Powierzchnia, LiczbaOsob) values
    ('B01', '1', '1', 50.00, 2), ('B01', '1', '2', 40.00, 1), ('B02', '5', '1', 60.00, 3)
on conflict do nothing;

insert into XNagObEw (SySlow, NzSlow, Kategoria, Klasa, TypSymb, DlSymbUzyt) values ('CZL', 'Lokatorzy', 'K', 'Infra.XInfra.XSlKth', 'A', 4) on conflict do nothing;
insert into XSlKth (SySlow, SyKth, TypKth, NaSkrKth) values
    ('CZL', 'L001', 'F', 'Nowak Anna'), ('CZL', 'L002', 'F', 'Wiśniewski Piotr'), ('CZL', 'L003', 'F', 'Zając Ewa')
on conflict do nothing;
-- płatnik zbiorczy faktur korekt naliczeń
insert into XSlKth (SySlow, SyKth, TypKth, NaSkrKth) values ('CZL', 'L000', 'P', 'Wspólnota Mieszkaniowa Lipowa') on conflict do nothing;
insert into CZParGlob (SyParam, NaParam, WartoscParam) values
    ('FAREJNIEFIRMA', 'Rejestr faktur korekt naliczeń', 'CZK'), ('FASPOSZAPFAK', 'Sposób zapłaty faktur korekt', 'P'),
    ('CZSYSLOWKTH', 'Słownik kontrahentów płatnika zbiorczego', 'CZL'), ('CZSYKTHZBIORCZY', 'Symbol płatnika zbiorczego', 'L000')
on conflict do nothing;
insert into FARejFakt (RejestrFaktur, Nazwa, FormatNumeruFaktury, ZnakRozdzielenia, SposobNumeracji, RejWalut, RejKorekt, RejSprzedazy, Oper, DataCzas)
values ('CZK', 'Czynsze - korekty naliczeń', 'NMR', '/', 'M', false, false, true, 'ADMIN', now())
on conflict do nothing;
-- z modułu faktur: miejsce wystawienia, sposób zapłaty, stawki VAT okresu 1 (te same wiersze, gdy już są)
insert into FAParGlob (SyParam, NaParam, WartoscParam, LpPrezentacji, Oper, DataCzas)
values ('MIEJSCEFAK', 'Miejsce wystawienia faktury', 'Warszawa', 4, 'ADMIN', now()) on conflict do nothing;
insert into XSposobyZaplaty (SymbolZaplaty, Nazwa, CzyTermin) values ('P', 'Przelew', true) on conflict do nothing;
insert into XTabVat (OkresO, PozVat, ProcVat) values (1, '23%', 23), (1, '8%', 8) on conflict do nothing;
insert into CZLokatorzy (KodBudynku, NrDomu, NrLokalu, LpLokatora, NajemcaSySlow, NajemcaSyKth, NrUmowy, KodFormy, DataOd, Oper, DataCzas) values
    ('B01', '1', '1', 1, 'CZL', 'L001', 'U/1', 'N', '2020-01-01', 'ADMIN', now()),
    ('B01', '1', '2', 1, 'CZL', 'L002', 'U/2', 'W', '2020-01-01', 'ADMIN', now()),
    ('B02', '5', '1', 1, 'CZL', 'L003', 'U/3', 'N', '2020-01-01', 'ADMIN', now())
on conflict do nothing;

-- naliczenia za styczeń bieżącego roku: ilość z lokalu (m² albo osoby) razy cena cennika budynku lub podstawowego
insert into CZNaliczeniaMc (Rok, Mc, KodBudynku, NrDomu, NrLokalu, LpLokatora, KodSkladnika, NrDowodu, RodzajDokumentu,
    CzyDokumentKorekty, CzyPozKorygowana, DataWystawienia, TerminZap, OdDnia, DoDnia, Ilosc, CenaNetto, CenaBrutto,
    WartoscNetto, WartoscVat, WartoscBrutto, ProcVat, PozVat, KodObliczen, McKorygowany, RokKorygowany, NrDowKoryg,
    RodzajNaleznosci, RodzajPoboru, SySlowPlatnika, SyKthPlatnika, SyRejestru, Oper, DataCzas)
select r.Rok, 1, l.KodBudynku, l.NrDomu, l.NrLokalu, l.LpLokatora, s.KodSkladnika, '', 'N', false, false,
    make_date(r.Rok, 1, 1), make_date(r.Rok, 1, 10), make_date(r.Rok, 1, 1), make_date(r.Rok, 1, 31),
    q.Ilosc, c.Cena, round(c.Cena * 1.08, 2), round(c.Cena * q.Ilosc, 2), round(round(c.Cena * q.Ilosc, 2) * 0.08, 2),
    round(c.Cena * q.Ilosc, 2) + round(round(c.Cena * q.Ilosc, 2) * 0.08, 2), s.ProcVat, '8%', 'A', 0, 0, '', '', '',
    l.NajemcaSySlow, l.NajemcaSyKth, '', 'ADMIN', now()
from CZLokatorzy l
join CZLokale k on k.KodBudynku = l.KodBudynku and k.NrDomu = l.NrDomu and k.NrLokalu = l.NrLokalu
cross join CZSkladniki s
cross join (select extract(year from now())::int as Rok) r
cross join lateral (select case s.JednostkaNaliczenia when 'M' then k.Powierzchnia when 'O' then k.LiczbaOsob else 1 end as Ilosc) q
join lateral (select b.Cena from CZCennikiBudynki b where b.NrCennika = s.NrCennika and b.KodSkladnika = s.KodSkladnika
    and b.KodBudynku in (l.KodBudynku, '') order by b.KodBudynku desc, b.DataCeny desc limit 1) c on true
where s.KodSkladnika in ('CZ', 'CO', 'WO', 'SM')
on conflict do nothing;
