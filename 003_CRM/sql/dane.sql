-- 003 CRM: rows the CRM jobs need to start with.
-- Product groups (MARKIZY has no products, so the parameter window leaves it out), products and parameters.
insert into CRMGrupyProduktow (Kod, Nazwa, LpPrezentacji, Oper, DataCzas) values
  ('ROLETY', 'Rolety', 1, 'ADMIN', now()), ('MARKIZY', 'Markizy', 2, 'ADMIN', now())
on conflict do nothing;
insert into CRMProdukty (KodGrupy, KodProduktu, Nazwa, JednMiary, OkresOVat, PozVat, NzPozVat, SWW, WyliczCene, Oper, DataCzas) values
  ('ROLETY', 'R1', 'Roleta dzień-noc', 'szt', -1, '23%', 'Stawka 23%', '', false, 'ADMIN', now()),
  ('ROLETY', 'R2', 'Roleta z ceną wyliczaną', 'szt', -1, '23%', 'Stawka 23%', '', true, 'ADMIN', now())
on conflict do nothing;
insert into CRMProduktyPar (KodGrupy, KodProduktu, Kod, Nazwa, Typ, LpPrezentacji, NazwaJezyk, Precyzja, TypWartosci, Wyrazenie, KodSlownika, DoFaktury, Oper, DataCzas) values
  ('ROLETY', 'R1', 'SZER', 'Szerokość', 'W', 1, '', 0, 'N', '', null, true, 'ADMIN', now()),
  ('ROLETY', 'R1', 'KOLOR', 'Kolor', 'S', 2, '', 0, 'A', '', 'KOLORY', true, 'ADMIN', now())
on conflict do nothing;
insert into CRMProduktyParJez (KodGrupy, KodProduktu, Kod, Jezyk, Nazwa, Oper, DataCzas) values
  ('ROLETY', 'R1', 'SZER', 'EN', 'Width', 'ADMIN', now())
on conflict do nothing;
-- Auxiliary dictionaries: the colours of parameter KOLOR.
insert into CRMWykazSlownikow (KodSlownika, Nazwa, Oper, DataCzas) values ('KOLORY', 'Kolory tkanin', 'ADMIN', now()) on conflict do nothing;
insert into CRMSlowniki (KodSlownika, Kod, Nazwa, Oper, DataCzas) values
  ('KOLORY', 'BIA', 'Biały', 'ADMIN', now()), ('KOLORY', 'SZA', 'Szary', 'ADMIN', now())
on conflict do nothing;
-- Statuses of work orders (GOTOWE: ready to invoice) and a customer dictionary of the CRM with one customer.
insert into CRMStatusyRealizacji (StatusSymbol, Nazwa, Lp, CzyMailPrzyStarcie, CzyFaktura, Oper, DataCzas) values
  ('NOWE', 'Nowe', 1, false, false, 'ADMIN', now()), ('GOTOWE', 'Gotowe do faktury', 2, false, true, 'ADMIN', now())
on conflict do nothing;
insert into XNagObEw (SySlow, NzSlow, Kategoria, Klasa, TypSymb, DlSymbUzyt) values ('KO', 'Klienci CRM', 'K', 'Infra.XInfra.XSlKth', 'A', 7) on conflict do nothing;
insert into XSlKth (SySlow, SyKth, TypKth, SyKraj, NaSkrKth, NaKth1, KodPoczt, Ulica, NrDomu, NrLokalu, IdPocztaMiejsc, IdMiejscowosc,
    PlaciVAT, NIP, NIPKlucz, NIPUE) values
  ('KO', '0000001', 'O', 'PL', 'Nowak Adam', 'Adam Nowak', '00-001', 'Polna', '5', '', 1, 1, false, '', '', '')
on conflict do nothing;
