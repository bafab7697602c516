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
-- Parameters of the CRM (CRMParGlob) that its jobs read. STATUSSPRTERMWYS: statuses ('|'-separated) at which a changed
-- work order of an order is checked for other work orders with the same realization date (none); STATUSZAFAKT: status
-- given to invoiced work orders (none: kept); REJSP*: the invoice register proposed for PLN, EU and export work orders;
-- ZAMTERMIN: days from an order's date to its deadline; ZLECGRUPAREALIZUJE: contractor group of the sales people (none);
-- CZYEMAT: N; USLUGI: false (the work orders list shows the contractor's group as "Realizuje").
insert into CRMParGlob (SyParam, NaParam, WartoscParam, Oper, DataCzas) values
  ('STATUSSPRTERMWYS', 'Statusy zleceń ze sprawdzeniem terminu realizacji', '', 'ADMIN', now()),
  ('STATUSZAFAKT', 'Status zlecenia po wystawieniu faktury', '', 'ADMIN', now()),
  ('REJSPKRAJ', 'Rejestr faktur sprzedaży krajowej', 'SADM', 'ADMIN', now()),
  ('REJSPUE', 'Rejestr faktur sprzedaży do UE', 'SADM', 'ADMIN', now()),
  ('REJSPEX', 'Rejestr faktur sprzedaży eksportowej', 'SADM', 'ADMIN', now()),
  ('ZAMTERMIN', 'Termin realizacji zamówienia (dni)', '14', 'ADMIN', now()),
  ('ZLECGRUPAREALIZUJE', 'Grupa kontrahentów realizujących zlecenia', '', 'ADMIN', now()),
  ('CZYEMAT', 'Współpraca z EMAT (T/N)', 'N', 'ADMIN', now()),
  ('USLUGI', 'Zlecenia usług', 'false', 'ADMIN', now())
on conflict do nothing;
